// Stands in for the outside waypoint mover (hoMove) and its path (PathManager): while enabled it
// moves its object along the path's waypoints at its speed, facing the way it goes.
using UnityEngine;

public class PathManager : MonoBehaviour
{
	public Transform[] waypoints;
}

public class hoMove : MonoBehaviour
{
	public PathManager pathContainer;
	public float speed = 5f;
	int next;
	bool paused;

	void Update()
	{
		if (paused || pathContainer == null || next >= pathContainer.waypoints.Length) return;
		Vector3 target = pathContainer.waypoints[next].position;
		if (Vector3.Distance(transform.position, target) > 0.001f)
			transform.LookAt(target);
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if (Vector3.Distance(transform.position, target) < 0.001f) next++;
	}

	public void ChangeSpeed(float value) { speed = value; }
	public void Stop() { paused = true; next = 0; }
	public void Pause() { paused = true; }
	public void Resume() { paused = false; }
}
