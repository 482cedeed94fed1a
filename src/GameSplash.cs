/*
 * On Start, runs a coroutine that only waits LoadingTime real-time seconds and then ends.
 */
using UnityEngine;
using System.Collections;

public class GameSplash : MonoBehaviour {

    public float LoadingTime = 2.0f;

    // Use this for initialization
    void Start() {
        StartCoroutine(loadMenuStart());

    }


    IEnumerator loadMenuStart()
    {
        yield return new WaitForSecondsRealtime(LoadingTime);
    }
}
