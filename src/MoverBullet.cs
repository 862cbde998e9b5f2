/*
 * Launches the object forward with a single impulse of Speed on Start. It is destroyed after
 * Lifetime seconds or on its first collision, whichever comes first.
 */
using UnityEngine;


public class MoverBullet : MonoBehaviour {

	public int Lifetime ;    
    public GameObject collisionEffect;
    public float Speed = 50;
	public float damage = .5f;

	void Start () {
		Destroy (this.gameObject, Lifetime);
        // The impulse divided by the Rigidbody's mass gives the starting speed: Speed 50 on mass 1
        // gives 50 units per second.
        this.GetComponent<Rigidbody>().AddForce( transform.forward* Speed, ForceMode.Impulse);

    }

	void OnCollisionEnter (Collision other) {
        Destroy (this.gameObject);
	}


}
