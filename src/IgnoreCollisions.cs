/*
 * At start, tells physics to ignore collisions between this object's collider and each listed
 * collider; without a collider here, nothing happens.
 */
using UnityEngine;

public class IgnoreCollisions : MonoBehaviour
{
	public Collider[] ignoreCollisionWith;
	// Use this for initialization
	void Start()
	{
		if (ignoreCollisionWith.Length > 0 && GetComponent<Collider>())
		{
			for (int i = 0; i < ignoreCollisionWith.Length; i++)
			{
				Physics.IgnoreCollision(GetComponent<Collider>(), ignoreCollisionWith[i]);
			}
		}
	}
}
