/*
 * Gives a spawned bullet a single forward impulse, destroys it after lifeCycle seconds, and
 * damages what it touches. Trigger colliders on layers 19, 10 and 23 take 50 through their own
 * component, and solid objects on layer 16 lose 20 health.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    public GameObject impactEffect;
    public float Speed = 80f;
    public float lifeCycle = 5.0f;

    // Use this for initialization
    void Start()
    {


        DestroyGameObject();
        // With ForceMode.Impulse the speed gained is Speed divided by mass, so a 1-mass body
        // leaves at 80 units per second.
        gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * Speed, ForceMode.Impulse);
    }

    public void DestroyGameObject()
    {
        Destroy(gameObject, lifeCycle);
    }
    public void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.layer == 19)
        {
            Other.GetComponent<CiviliansAI>().GetDamage(50);
        }
        else if (Other.gameObject.layer == 10)
        {
            if (Other.GetComponent<Blast>() != null)
            {
                Other.GetComponent<Blast>().GetDamage(50, Other.gameObject);
            }
        }
        else if (Other.gameObject.layer == 23)
        {
            Other.GetComponent<Blast2>().GetDamage(50, Other.gameObject);
        }

    }
    public void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.layer == 16)
        {
            other.gameObject.GetComponent<EnemyFireGroundedRobot>().ReduceEnemyHealth(20f);

        }
    }

}
