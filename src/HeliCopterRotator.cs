/*
 * Spins assigned parts each frame, each part gated by its own flag. 360 * deltaTime * k gives k
 * turns per second, so the wheel makes 3, the rotors 5, the gun 0.2 and the windmill 0.5.
 */
using UnityEngine;

public class HeliCopterRotator : MonoBehaviour
{
	public GameObject FrontRotator;
	public GameObject BackRotator;
	public GameObject windMillRotater;
	public GameObject gunRotate;
	public GameObject Wheel;

	public bool isWheel,isGun, isFanRotater,windMill;

	void Update()
	{
		if (windMill)
		{
			windMillRotater.transform.Rotate(0f, 0f, 360.0f * Time.deltaTime *.5f);
		}	
		if(isWheel)
			Wheel.transform.Rotate(360.0f * Time.deltaTime * 3f, 0, 0);
		if(isGun)
			gunRotate.transform.Rotate(0f, 360.0f * Time.deltaTime * 0.2f, 0f);
		if (isFanRotater)
		{
			FrontRotator.transform.Rotate(0, 360.0f * Time.deltaTime * 5f, 0f);
			BackRotator.transform.Rotate(360.0f * Time.deltaTime * 5f, 0, 0);
		}
	}
}
