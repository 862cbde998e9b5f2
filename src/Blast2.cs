/*
 * Keeps health and, on the hit that takes it to zero, spawns an explosion and destroys this object
 * and the hit object. The static instance refers to the last instance to wake.
 */
using UnityEngine;
using System.Collections;

public class Blast2 : MonoBehaviour {

    public static Blast2 instance;
    
    public GameObject explosion;
    public float projectileLifeSpan = 2f;
    public float health = 100f;


    void Awake() {
        instance = this;
    }

    public void GetDamage(float damageAmt, GameObject hit) {

        health = health - damageAmt;

        // Example: with health 30, damage 50 leaves -20 after being 30 before, so it blasts. A
        // further hit of 10 leaves -30 after -20, so nothing happens.
        if (health<=0 && health + damageAmt > 0) {
            blast(hit);
            // Only the hit that takes health to zero counts toward level completion.
            GameManager.instance.CounterForComplete();
        }

    }

    public void blast(GameObject vehicleDestory) {
        StartCoroutine(Wait(projectileLifeSpan));
        Instantiate(explosion, transform.position, transform.rotation);
        Destroy(this.transform.gameObject);
		Destroy(vehicleDestory.transform.gameObject);
    }

    IEnumerator Wait(float Delay) {
        yield return new WaitForSeconds(Delay);
    }

}
