using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Steers a NavMeshAgent toward a target each frame. Objects tagged "Bullet" chase the first
/// "Enemy" found, and all others chase the "Player".
/// </summary>
public class Missilechase : MonoBehaviour {

    GameObject target;
    NavMeshAgent agent;
	// Use this for initialization
	void Start () {
        agent = gameObject.GetComponent<NavMeshAgent>();
        if (gameObject.tag == "Bullet")
        {
            // The target is picked once at start; once it is gone, the last destination stays.
            target = GameObject.FindGameObjectWithTag("Enemy");
        }
        else
        {
            target = GameObject.FindGameObjectWithTag("Player");
        }
        
    }
	
	// Update is called once per frame
	void Update () {

        if (target != null)
        {
            agent.destination = target.transform.position;
        }
	} 
}
