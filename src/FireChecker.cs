using UnityEngine;

/// <summary>
/// Empty component: Start does nothing, so attaching it changes nothing.
/// </summary>
public class FireChecker : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}
}
