/*
 * Keeps health for an object that takes damage from hits. Once health reaches zero or below, it
 * strips the driving, AI and physics components from the hit object's parents, spawns an explosion
 * here, and destroys this object and the hit object's whole root. The static instance holds
 * whichever instance woke last.
 */
using UnityEngine;
using System.Collections;

public class Blast : MonoBehaviour {

    public static Blast instance;

    public GameObject explosion;
    public GameObject smoke;
    public float projectileLifeSpan = 2f;
    public float health = 100f;


    void Awake() {
        instance = this;
    }

    public void GetDamage(float damageAmt, GameObject hit) {

        health = health - damageAmt;

        // Every hit that arrives while health is at or below zero goes through this branch again.
        if (health <= 0) {
            Destroy(hit.GetComponentInParent<VehicleControl>());
            Destroy(hit.GetComponentInParent<AIVehicle>());
            Destroy(hit.GetComponentInParent<Rigidbody>());
            Destroy(hit.GetComponentInParent<CarComponents>());
            Destroy(hit.GetComponentInParent<DestroyGameObject>());
            blast(hit);
          
          
        }

    }

    public void blast(GameObject vehicleDestory) {
        StartCoroutine(Wait(projectileLifeSpan));
        Instantiate(explosion, transform.position, transform.rotation);
        Destroy(this.gameObject);
        Destroy(vehicleDestory.transform.root.gameObject);
    }

    IEnumerator Wait(float Delay) {
        yield return new WaitForSeconds(Delay);
    }

}
