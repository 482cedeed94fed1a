using UnityEngine;

/// <summary>
/// Spins around y at a constant rate in degrees per second; isClock reverses the direction.
/// </summary>
public class Rotate : MonoBehaviour
{
    // Start is called before the first frame update

    public float rotation = 5.0f;
    public bool isClock = false;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (isClock == false)
        {
            transform.Rotate(0, rotation * Time.deltaTime, 0);
        }
        else
        {
            transform.Rotate(0, (-1 * rotation) * Time.deltaTime, 0);
        }
    }
}
