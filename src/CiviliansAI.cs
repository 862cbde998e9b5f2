/*
 * Walks a civilian around a loop of waypoints taken from the children of path, and reacts to
 * bullets and fast vehicles. Damage that leaves health above zero starts a timed run. Damage that
 * takes health to zero or below runs Death once, which awards cash and removes the object.
 */
using UnityEngine;
using UnityEngine.AI;

public class CiviliansAI : MonoBehaviour
{
	public Transform path;
	Transform[] points;
	NavMeshAgent agent;
	int counter;
	public int startingPoint;
	Transform target;
	bool isDead;
	public AudioClip leftFootStep;
	public AudioClip rightFootStep;
	public AudioClip scream;
	public AudioClip death;
	public AudioSource deathAudio;
	AudioSource myAudio;
	public GameObject cashParticle;

	public float health = 100f;
	public int killCashPoint = 50;
	// Use this for initialization
	void Start()
	{
		deathAudio = GetComponentInChildren<AudioSource>();
		myAudio = GetComponent<AudioSource>();
		GetPathChild();
		agent = GetComponent<NavMeshAgent>();
		// GetPathChild must run first, and startingPoint has to be a valid child index of path;
		// counter starts there, so the next waypoint is startingPoint + 1.
		target = points[startingPoint];
		counter = startingPoint;
	}

	private void GetPathChild()
	{


		points = new Transform[path.childCount];
		for (int i = 0; i < path.childCount; i++)
		{
			points[i] = path.GetChild(i);
		}
	}

	private void FixedUpdate()
	{
		if (agent.enabled)
			agent.SetDestination(target.position);


	}
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("waypoint"))
		{
			// counter grows on any waypoint-tagged trigger, but target changes only if the
			// trigger's name matches a child of path.
			counter = counter + 1;
			for (int i = 0; i < path.childCount; i++)
			{
				if (other.name == path.GetChild(i).name)
				{
					// With 4 points, counter 4 wraps to 0 and the target goes back to points[0],
					// so the loop goes on.
					if (counter == points.Length)
					{
						counter = 0;
						target = points[0];
					}

					else
					{
						target = points[counter];
					}
				}
			}
		}
	}
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.layer == 0 || other.gameObject.layer == 10 || other.gameObject.layer == 11)  // layer 0 is Default layer    and in this layer cars lie.
		{
			if (other.gameObject.GetComponent<VehicleControl>() != null)
			{
				if (other.gameObject.GetComponent<VehicleControl>().speed > 10)
				{
					GetDamage(100f);
				}
			}
			else if (other.gameObject.GetComponent<BikeControl>() != null)
			{
				if (other.gameObject.GetComponent<BikeControl>().speed > 10)
				{
					GetDamage(100f);
				}
			}
		}
	}
	private void Run()
	{
		myAudio.PlayOneShot(scream);
		GetComponent<Animator>().SetBool("isRun", true);
		agent.isStopped = true;
		// Both are invoked by name: the civilian stands for 0.8 s, then moves at speed 0.8, and
		// after 6 s drops to speed 0.1 with the run animation off.
		Invoke("IncreaseSpeed", 0.8f);
		Invoke("EndRun", 6f);
	}

	void IncreaseSpeed()
	{
		if (agent.enabled)
		{
			agent.isStopped = false;
			agent.speed = 0.8f;
		}
	}
	void EndRun()
	{
		GetComponent<Animator>().SetBool("isRun", false);
		agent.speed = 0.1f;
	}
	public void GetDamage(float damageAmt)
	{
		health -= damageAmt;
		// Starting at 100, one bullet (50) leaves 50 and triggers Run; a second leaves 0 and
		// triggers Death, as does a single 100-point vehicle hit.
		if (health > 0)
		{
			Run();
		}
		else
		{
			Death();
		}
	}
	void Death()
	{
		if (!isDead)
		{
			target = null;
			deathAudio.PlayOneShot(death);
			GameManager.instance.uiManRef.AddCivilianKillCash(killCashPoint);
			if (GameManager.instance.activePlayer != null && GameManager.instance.activePlayer.GetComponent<PlayerController>() != null)
				GameManager.instance.activePlayer.GetComponent<PlayerController>().InstantiateCash(transform.GetChild(0));
			if (agent.enabled)
			{
				agent.isStopped = true;
				agent.speed = 0;
				// Disabling the agent also stops FixedUpdate from steering toward the now null
				// target.
				agent.enabled = false;
			}
			isDead = true;
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<Animator>().SetBool("isRun", false);
			GetComponent<Animator>().SetTrigger("Dead");
			Destroy(gameObject, 2.5f);
		}
	}

	public void LeftFoot()
	{
		myAudio.PlayOneShot(leftFootStep);
	}
	public void RightFoot()
	{
		myAudio.PlayOneShot(rightFootStep);
	}
}
