/*
 * Keeps the camera at a fixed offset from the object tagged Player. FocusOnPlayer finds that
 * object, places the camera according to mode and stores the offset, and Update then adds that
 * offset to the player's position every frame.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private Vector3 offset;

    private GameObject Player;

    public int mode;

    // Start is called before the first frame update
    void Start()
    {


    }
    public float Distance = 10;

    // Update is called once per frame
    void Update()
    {
        if (Player != null)
        {
            transform.position = Player.transform.position + offset;
        }
    }


    private void OnEnable()
    {
        Initialize();
    }

    private void Initialize()
    {


    }

    internal void FocusOnPlayer()
    {

        Player = GameObject.FindGameObjectWithTag("Player");

        float y = 0, z = 0;


        if (mode == 1)
        {
            // Mode 1 puts the camera 25 up and 25 back in z; a player at (3,0,10) gives a camera
            // at (3,25,-15) and an offset of (0,25,-25).
            y = 25; z = -25;
            transform.position = new Vector3(Player.transform.position.x, y, z + Player.transform.position.z);
        }
        else if (mode == 2)
        {
            y = transform.position.y; z = transform.position.z;

            if (Player != null)
            {
                transform.position = new Vector3(Player.transform.position.x,y, z + Player.transform.position.z);
            }

        }


        offset = transform.position - Player.transform.position;

    }
}
