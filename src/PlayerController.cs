using UnityEngine;

/// <summary>
/// The player: targetHitPoint is where enemies aim, and cash effects spawn where civilians die.
/// </summary>
public class PlayerController : MonoBehaviour {

	public Transform targetHitPoint;
	public GameObject cashParticle;

	public void InstantiateCash(Transform point)
	{
		Instantiate(cashParticle, point.position, point.rotation);
	}
}
