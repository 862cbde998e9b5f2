/*
 * When an object tagged Player enters the trigger, it enables the audio, shows the checkpoint
 * marker and counts toward level completion. Two seconds later it hides the marker and destroys
 * this object's parent.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {

	public GameObject checkPoint;


	void Start () {
	
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			GetComponent<AudioSource> ().enabled = true;
			checkPoint.SetActive (true);
			GameManager.instance.CounterForComplete ();
			Invoke ("checkPointOff", 2.0f);
		}
	}

	void checkPointOff(){
		checkPoint.SetActive (false);
		Destroy (this.transform.parent.gameObject);
	}
}
