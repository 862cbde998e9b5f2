/*
 * Controls an enemy that patrols the level's waypoints on a NavMeshAgent until its trigger sees a
 * target, then chases or stands to fire. The walk, shoot and reload states live as bools on the
 * animator of EnemyRobotMover, and those bools are what the timed methods read and write. Start
 * copies the waypoints from GameManager, runs WalkingWayPoints once at 2 seconds and then every
 * 0.5 seconds from 3 seconds, and runs a reload cycle every 6 seconds from 7 seconds. FixedUpdate
 * fires bullets while the Shoot bool is set. A dead state on EnemyFireGroundedRobot stops patrol
 * and firing.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyRobotShooter : MonoBehaviour {

	[System.Serializable]
	public class WayPoints{
		public Transform[] wP;
	}
	[SerializeField]
	public WayPoints wayPoint;
	public GameObject bulletParticle;
	public Transform bulletSpawnPoint;
	public float bulletSpeed;
	public Transform targetOther;
	public Transform playerTarget;
	public bool isShoot;
	public bool isWalker;
	[HideInInspector]
	public NavMeshAgent agent;
	[HideInInspector]
	public EnemyRobotMover eRM;
	private int random;
	[HideInInspector]
	public bool isTarget;
	private bool once;
	public EnemyFireGroundedRobot eFG;
	public float bulletRate;
	public float nextFireTime;
	public float fireRateSound;
	public AudioClip gunSound;
	AudioSource _audioSource;
	private bool shooting=true;
	SphereCollider sphereColl;
	public Transform spine;
	public bool hide;
	public Transform leftLeg;
	public Transform rightLeg;
	public Transform hips;
	public bool sphereOnce=true;
	public Vector3 normalTargetPos;
	public Vector3 heightTargetPos;
	private bool callInvokeOnce=true;
	public EllipsoidParticleEmitter bulletEmmiter;
	public bool isOnGround;

	void Start () {
		agent = GetComponent<NavMeshAgent>();
		eRM = GetComponent<EnemyRobotMover>();
		eFG = GetComponent<EnemyFireGroundedRobot>();
		_audioSource = GetComponent<AudioSource>();
		sphereColl = GetComponent<SphereCollider>();
		// The waypoints are replaced with the children of GameManager's level-one waypoint root,
		// in child order. An empty root leaves an empty array, and patrol is then skipped.
		wayPoint.wP = new Transform[GameManager.instance.enemyWayPointsLevel1.childCount];
		for(int i = 0;i<wayPoint.wP.Length;i++){
			wayPoint.wP[i] = GameManager.instance.enemyWayPointsLevel1.GetChild(i);
		}
		// With the flag set first, the timers below are scheduled at most once per component.
		if(callInvokeOnce == true){
			callInvokeOnce = false;
			Invoke("WalkingWayPoints",2f);
			InvokeRepeating("WalkingWayPoints",3f,0.5f);
			if(shooting == true){
				InvokeRepeating("DelayForReload",7f,6f);
			}
		}
	}
	
	public void FixedUpdate(){
		// Turns only around the vertical axis toward the target while standing still, targeted and
		// alive.
		if(eRM.animator.GetBool("StartWalk")==false && isTarget == true && eFG.dead == false){
			transform.LookAt(new Vector3(playerTarget.position.x,transform.position.y,playerTarget.position.z));
		}
		// nextFireTime ends up one interval ahead, so shots come every interval: with
		// bulletRate 0.5, a shot at t=10 stores 10.5 and the next fires after t=10.5.
		if(eRM.animator.GetBool("Shoot")==true && Time.time>nextFireTime){
			nextFireTime = Time.time;
			EnemyShoot();
			nextFireTime += bulletRate;
		}
	}

	/// <summary>
	/// Patrol waits for isOnGround, so an enemy that drops in starts moving only after touching
	/// Ground. On landing, it also hides the parachute and turns its animator back on.
	/// </summary>
	void OnCollisionEnter(Collision other){
		if(other.gameObject.tag == "Ground"){
			isOnGround = true;
			if(eFG.parachute.activeSelf){
				eFG.anim.enabled = true;
				eFG.parachute.SetActive(false);
			}
		}
	}

	public void WalkingWayPoints(){
		if(eFG.dead==false && GameManager.instance.gameOver==false){
			if(GameManager.instance.gamePaused == false){
				if(agent!=null){
					if(isTarget==false){
						if(isOnGround == true){
							// Both bools are cleared on every tick and then set again below, so a
							// non-walker on the ground just idles.
							eRM.animator.SetBool("Shoot",false);
							eRM.animator.SetBool("StartWalk",false);
							if(wayPoint.wP.Length>0 && isWalker == true){
								eRM.animator.SetBool("StartWalk",true);
								if(agent.isOnNavMesh){
									agent.SetDestination(wayPoint.wP[random].position);
								}
								// Within 25 units the current waypoint counts as reached, and
								// another index is drawn. Example: with three points and index 1
								// reached, it redraws until it gets 0 or 2. With a single point,
								// the loop is skipped and the same point is reused.
								if(Vector3.Distance(transform.position,wayPoint.wP[random].position)<25){
									int lastRandom = random;
									random = Random.Range(0,wayPoint.wP.Length);
									while(random == lastRandom && wayPoint.wP.Length > 1){
										random = Random.Range(0,wayPoint.wP.Length);
									}
									agent.SetDestination(wayPoint.wP[random].position);
								}else{
									if(agent.isOnNavMesh){
										agent.SetDestination(wayPoint.wP[random].position);
									}
								}
							}
						}
					}
					// Once targeted, every 0.5-second tick hands over to AttackPlayer instead of
					// patrolling.
					if(isTarget==true){
						AttackPlayer();
					}
				}
			}else{
				eRM.animator.SetBool("Shoot",false);
			}
		}
	}

	public void AttackPlayer(){
		if(GameManager.instance.gameOver == false && eRM.animator.GetBool("Electricuted") == false){
			if(GameManager.instance.gamePaused == false){
				if(eRM.animator.GetBool("Reload")==false){
					// A target above world height 50 cannot be reached on foot, so the enemy stops
					// where it is and fires upward.
					if(playerTarget.position.y > 50){
						if(isWalker == true){
							GetComponent<SphereCollider>().enabled = false;
							if(agent.isOnNavMesh){
								agent.isStopped = true;
								agent.acceleration = 50;
							}	
						}
						if(eFG.enemyHealth>0){
							eRM.animator.SetBool("StartWalk",false);
							eRM.animator.SetFloat("Move",0f);
							if(shooting == true){
								eRM.animator.SetBool("Shoot",true);
							}
						}
					}else{
						// Example: with stoppingDistance 10, it chases beyond 15 units and stops
						// to fire inside 14.5. Between 14.5 and 15 the animator is left as it was,
						// so it does not flip between the two states.
						if(Vector3.Distance(transform.position,playerTarget.position)>(agent.stoppingDistance+5)){
							GetComponent<SphereCollider>().enabled = true;
							eRM.animator.SetBool("Shoot",false);
							if(isWalker == true){
								if(agent.isOnNavMesh){
									agent.SetDestination(playerTarget.position);
									agent.isStopped = false;
								}
								eRM.animator.SetBool("StartWalk",true);
								eRM.animator.SetFloat("Move",1f);
							}
						}else if(Vector3.Distance(transform.position,playerTarget.position)<(agent.stoppingDistance+4.5)){
							if(isWalker == true){
								GetComponent<SphereCollider>().enabled = false;
								if(agent.isOnNavMesh){
									agent.isStopped = true;
									agent.acceleration = 50;
								}
							}
							if(eFG.enemyHealth>0){
								eRM.animator.SetBool("StartWalk",false);
								eRM.animator.SetFloat("Move",0f);
								if(shooting == true){
									eRM.animator.SetBool("Shoot",true);
								}
							}
						}
					}
					if(GameManager.instance.gameOver == true){
						eRM.animator.SetBool("Shoot",false);
					}
				}else{
					eRM.animator.SetBool("Shoot",false);
				}
			}else{
				eRM.animator.SetBool("Shoot",false);
			}
		}
	}

	/// <summary>
	/// Each call schedules one reload attempt after a random 1 to 4 seconds, which staggers reloads
	/// between enemies.
	/// </summary>
	void DelayForReload(){
		Invoke("Reload",Random.Range(1f,4f));
	}

	/// <summary>
	/// Reloads only while firing. Clearing shooting keeps AttackPlayer from setting Shoot during
	/// the 3-second reload.
	/// </summary>
	void Reload(){
		if(eRM.animator.GetBool("Shoot")==true){
			shooting = false;
			eRM.animator.SetBool("Shoot",false);
			eRM.animator.SetBool("Reload",true);
			Invoke("ResetReloading",3f);
		}
	}

	/// <summary>
	/// AttackPlayer is called at once so firing resumes without waiting for the next 0.5-second
	/// tick.
	/// </summary>
	void ResetReloading(){
		shooting = true;
		eRM.animator.SetBool("Reload",false);
		AttackPlayer();
	}

	/// <summary>
	/// A collider tagged Player that carries a PlayerController becomes the target through its
	/// targetHitPoint. Any other collider selects targetOther, but only when targetOther is
	/// assigned.
	/// </summary>
	void OnTriggerEnter(Collider coll){
		if(coll.tag == "Player" && coll.transform.GetComponent<PlayerController>() !=null){
			isTarget = true;
			playerTarget = coll.transform.GetComponent<PlayerController>().targetHitPoint;
		}else if(targetOther!=null){
			playerTarget = targetOther;
			isTarget = true;
		}
	}

	/// <summary>
	/// The bullet spawns at the spawn point, is turned to face the target, and plays the gun sound.
	/// Nothing is spawned once dead.
	/// </summary>
	public void EnemyShoot(){
		if(eFG.dead == false){
			GameObject myBullet = Instantiate(bulletParticle,bulletSpawnPoint.position,bulletSpawnPoint.rotation);
			myBullet.transform.LookAt(playerTarget);
			_audioSource.PlayOneShot(gunSound);
		}
	}

	/// <summary>
	/// Disables navigation and makes the body dynamic, then applies backward and upward impulses of
	/// 5 each. It then applies 500 damage through ReduceEnemyHealth.
	/// </summary>
	public void DisableThings(){
		agent.enabled = false;
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody>().AddForce(-transform.forward*5f,ForceMode.Impulse);
		GetComponent<Rigidbody>().AddForce(transform.up*5f,ForceMode.Impulse);
		eFG.ReduceEnemyHealth(500);
	}
}
