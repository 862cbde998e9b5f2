/*
 * Draws the waypoint in the editor as a colored sphere of the given radius, with a named icon
 * above it; at radius 0.25, the icon sits 0.375 higher.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour {


	public Color color;
	public string iconName;
	public float radius = 0.25f;
	public float delay;
	public float angle;
	public string callFunction;
	public string callExitFunction;
	public float newMoverSpeed;

	void OnDrawGizmos()
	{
		Gizmos.color =  color;
		Gizmos.DrawSphere(transform.position, radius);

		if (iconName != string.Empty)
			Gizmos.DrawIcon(new Vector3 (transform.position.x , transform.position.y+	radius*1.5f, transform.position.z ), iconName, true);
	}
}
