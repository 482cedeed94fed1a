using UnityEngine;

public class ActivateLevel : MonoBehaviour
{
    public GameObject[] LevelsPrefab;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    internal void ActivateTheLevel(int LevelNumber)
    {
        // LevelNumber is a zero-based index; values outside the array throw
        // IndexOutOfRangeException. Other levels stay as they are.
        LevelsPrefab[LevelNumber].SetActive(true);
    }
}
