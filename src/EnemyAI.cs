/*
 * Drives a NavMeshAgent round a loop of four waypoints from the target array, starting at a random
 * one. Update measures the distance to the current waypoint and, once it is under one unit, sends
 * the agent to the next.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyAI : MonoBehaviour
{
    NavMeshAgent agent;
    public GameObject[] target;
    int currentTarget=0;
    // Use this for initialization
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();

        // The int overload of Random.Range excludes its maximum, so the start index is 0 to 3, and
        // target needs at least four entries.
        currentTarget = Random.Range(0, 4);

        agent.SetDestination(target[currentTarget].transform.position);
        Debug.Log(currentTarget);
    }

    // Update is called once per frame
    void Update()
    {
        float distanceToTarget = Vector3.Distance(target[currentTarget].transform.position, gameObject.transform.position);
        if (distanceToTarget<1)
        {

            
                Debug.Log(distanceToTarget);

            // Indices 0 to 2 step forward and 3 wraps to 0; starting at 2 gives 3, then 0, then 1.
            if (currentTarget < 3)
            {
                currentTarget = currentTarget + 1;
                agent.SetDestination(target[currentTarget].transform.position);
                Debug.Log(currentTarget);
            }
            else if (currentTarget == 3)
            {
                currentTarget = 0;
                agent.SetDestination(target[currentTarget].transform.position);
                Debug.Log(currentTarget);
            }
        }
        

    }
}
