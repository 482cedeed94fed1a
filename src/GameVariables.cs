using UnityEngine;

/// <summary>
/// Only holds a load delay of 0.5 seconds for other scripts to read.
/// </summary>
public class GameVariables : MonoBehaviour
{

    internal float LoadingTime = 0.5f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
