/*
 * Drives a traffic vehicle round a loop of waypoints with a NavMeshAgent and halts it while a
 * character, car or other traffic is in its trigger. Update advances within 3 units and wraps to
 * index 0 after the last waypoint. A static flag shared by all instances lets traffic touching a
 * vehicle stopped by a character stop too. Leaving any of those tags restarts the agent, and
 * "enemycar" objects skip this logic.
 */
using UnityEngine;
using UnityEngine.AI;


public class NavMeshTrafficAI : MonoBehaviour {

	public GameObject[] waypoints;
	public GameObject wpp;
	public int spawnIndex;
	public int nextWayPointIndex ;
	NavMeshAgent agent;
	static bool isStopedByCharacter=false;
	

	// Use this for initialization
	void Start () {
		for(int i=0;i<wpp.transform.childCount;i++)
		{
			// waypoints must already hold at least one slot per child of wpp; it is filled in
			// child order, not resized.
			waypoints[i]=wpp.transform.GetChild(i).gameObject;
		}
		transform.position=waypoints[spawnIndex].transform.position;
		agent = gameObject.GetComponent<NavMeshAgent> ();
		agent.enabled = true;
		// spawnIndex must be below the last waypoint index, since spawnIndex + 1 is used directly.
		nextWayPointIndex =spawnIndex+1;
		agent.SetDestination (waypoints[nextWayPointIndex].transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		if (nextWayPointIndex < waypoints.Length) {
						float dist = Vector3.Distance (waypoints [nextWayPointIndex].transform.position, this.transform.position);
						if (dist <= 3.0f) {
								nextWayPointIndex++;
								if (nextWayPointIndex < waypoints.Length) {
										agent.SetDestination (waypoints [nextWayPointIndex].transform.position);
								}
						}
				} else {
						// After the last waypoint the target wraps to the first; with 5 waypoints,
						// index 5 becomes 0.
						nextWayPointIndex=0;
						agent.SetDestination (waypoints [nextWayPointIndex].transform.position);
				}
	}

	void OnTriggerEnter(Collider other)
	{
	}

	

	void OnTriggerStay(Collider other)
	{
		if (!this.gameObject.CompareTag ("enemycar")) {
						if (other.gameObject.CompareTag ("Player") || other.gameObject.CompareTag ("playercar")
								|| other.gameObject.CompareTag ("Enemy") || other.gameObject.CompareTag ("CompanionAI")) {
								gameObject.GetComponent<NavMeshAgent> ().enabled = false;
								isStopedByCharacter = true;
								SWSWheelRotation[] wheelSpinScripts=GetComponentsInChildren<SWSWheelRotation>();
								foreach(SWSWheelRotation iSWSWheelRotation in wheelSpinScripts)
								{
									iSWSWheelRotation.enabled=false;
								}
						}
						if (other.gameObject.CompareTag ("Traffic") && isStopedByCharacter) {
								gameObject.GetComponent<NavMeshAgent> ().enabled = false;
								SWSWheelRotation[] wheelSpinScripts=GetComponentsInChildren<SWSWheelRotation>();
								foreach(SWSWheelRotation iSWSWheelRotation in wheelSpinScripts)
								{
									iSWSWheelRotation.enabled=false;
								}
						}
				}
	}

	void OnTriggerExit(Collider other)
	{
		if (!this.gameObject.CompareTag ("enemycar")) {
						if (other.gameObject.CompareTag ("Player") || other.gameObject.CompareTag ("playercar")
								|| other.gameObject.CompareTag ("Enemy") || other.gameObject.CompareTag ("CompanionAI")|| other.gameObject.CompareTag ("Traffic")) {
								gameObject.GetComponent<NavMeshAgent> ().enabled = true;
								// The modulo keeps the target valid when the stop happened just
								// past the last waypoint and nextWayPointIndex equals
								// waypoints.Length.
								agent.SetDestination (waypoints [nextWayPointIndex % waypoints.Length].transform.position);
								isStopedByCharacter=false;
								SWSWheelRotation[] wheelSpinScripts=GetComponentsInChildren<SWSWheelRotation>();
								foreach(SWSWheelRotation iSWSWheelRotation in wheelSpinScripts)
								{
									iSWSWheelRotation.enabled=true;
								}
						}
				}
	}
}
