/*
 * Flies a helicopter along targetPoints. At point 0 it climbs at 2 units per second. After that it
 * turns toward the current point, but it moves forward through its Rigidbody only once a forward
 * ray has hit a "HelIForwardPoint" collider. Movement also shows BaseCommanderInfo. Reaching
 * targetPoints[1] sets game over and mission failed.
 */
using UnityEngine;

public class FlyHeliAtPath : MonoBehaviour {
	public GameObject[] targetPoints;
	public float heliMovmentSpeed;
	public int currentPoint;
	public GameObject actualHeli;
	bool moveTrue=false;
	public GameObject BaseCommanderInfo;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

			if (currentPoint == 0) {
				transform.Translate (0, Time.deltaTime * 2, 0);

			

			} else {
				// The slow 1 × deltaTime rate makes the helicopter bank gradually toward the
				// point.
				transform.rotation = Quaternion.Slerp (transform.rotation,
				                                       Quaternion.LookRotation (targetPoints [currentPoint].transform.position - transform.position), Time.deltaTime * 1);
				// Local +Z scaled by heliMovmentSpeed, turned into a world-space velocity.
				Vector3 forward = transform.TransformDirection (0, 0, heliMovmentSpeed);
				if (moveTrue) {
					GetComponent<Rigidbody> ().MovePosition (new Vector3 (GetComponent<Rigidbody> ().position.x, GetComponent<Rigidbody> ().position.y, GetComponent<Rigidbody> ().position.z) + forward * Time.deltaTime);
					BaseCommanderInfo.SetActive (true);
				}
			}
		

		// The index stops at the last point.
		if(currentPoint < targetPoints.Length - 1 && Vector3.Distance(transform.position,targetPoints[currentPoint].transform.position)<1){
			
			currentPoint++;
			
			
		}

		RaycastHit hit;

			// The ray starts 0.3 units up and has no length limit. Once set, moveTrue is never
			// cleared.
			if (Physics.Raycast (transform.position+new Vector3(0,0.3f,0), transform.forward, out hit)) {
				Vector3 targetDir = hit.point-transform.position;
				Vector3 reflectDir=Vector3.Reflect(targetDir,hit.normal);

				Debug.DrawLine(transform.position,hit.point,Color.red);
				Debug.DrawRay(hit.point,reflectDir,Color.green);
				print (hit.collider.tag);
				if(hit.collider.tag=="HelIForwardPoint"){
					 moveTrue=true;
				}
			}
		// Always checks point 1, whatever currentPoint is, so the array needs at least two points.
		if (Vector3.Distance (gameObject.transform.position, targetPoints [1].transform.position) < 1) {
			GameController.isGameOver=true;
			GameController.isMissionFailedUnKilled=true;

		}


	}
}
