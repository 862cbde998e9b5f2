    /*
     * Pushes the bullet forward with a single impulse on Start, and destroys it after Lifetime
     * seconds or on its first collision, first damaging any Player-tagged object it hits.
     */
    using UnityEngine;

public class EnemyBulletMover : MonoBehaviour
{
    public int Lifetime;
    public float Speed = 80.0F;
    public float damage =10;
   
    void Start ()
    {
        Destroy(gameObject, Lifetime);
        // Force is applied only once here; with Impulse, Speed is divided by the Rigidbody's mass
        // to give the launch velocity.
        GetComponent<Rigidbody>().AddForce(transform.forward * Speed, ForceMode.Impulse);
    }
    private void OnCollisionEnter(Collision other) 
    {
        if (other.gameObject.tag == "Player")
        {
            GameManager.instance.ReducePlayerHealth(damage,false);
        }
        if(other.gameObject.tag =="DestroyAbleObject")
        {
        }
        Destroy(this.gameObject);

    }
    private void OnParticleCollision(GameObject other)
    {
        print("Particle");
        Destroy(other.gameObject);


    }
   
  }
