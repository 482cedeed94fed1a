/*
 * Runs a timed splash sequence. After a fixed three seconds it shows the game splash object, then
 * after LoadingTime more seconds it shows the loading object and loads the scene named NextScene.
 * The first coroutine starts the second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class CompanySplash : MonoBehaviour
{
    public GameObject GameSplash;
    public GameObject Loading;

    [Tooltip("Set wait time for Game Splash to load Next Scene")]
    public float LoadingTime = 2.0f;

    [Tooltip("Enter the name of the next scene to load after Game Splash Load Time")]
    public string NextScene = "Main";

    // Use this for initialization
    void Start()
    {
		StartCoroutine(loadGameSplash());
    }

    IEnumerator loadGameSplash()
    {
        yield return new WaitForSeconds(3);
        GameSplash.SetActive(true);
        StartCoroutine(loadNextScene());
    }

    IEnumerator loadNextScene()
    {
        yield return new WaitForSeconds(LoadingTime);
        print("Loading game");
        Loading.SetActive(true);
        SceneManager.LoadScene(NextScene);
    }
}
