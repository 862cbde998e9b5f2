    /*
     * Drives a ground enemy that, while its target is in range, faces it, fires bullets and a
     * damaging hitscan on a timer, and mixes in optional reload, hide and walk breaks. On entering
     * range Update calls StartAnimation, which turns firing on and may schedule one break through
     * Invoke. Each break pauses fire and later calls StartAnimation again. ReduceEnemy lowers
     * health and on death spawns a ragdoll and blast, then deactivates the object.
     */
    using UnityEngine;
    using UnityEngine.UI;

public class EnemyFireGrounded1 : MonoBehaviour
{
    public GameObject bullet;
    public Transform bulletSpawnLocation;
    public float fireRate;
    public float fireRateSound;
    public AudioClip gunSound;
    public float maxRange;
    public int damageValue;
    public Transform target;
    public float enemyHealth;

    public GameObject mainCanvas;
    public Slider Slider;
    public GameObject blast;
    /// <summary>
    /// Exclusive upper bound of the break roll; with 3, rolls are 0, 1 or 2 and every roll can pick
    /// a break.
    /// </summary>
    public int animLength;

    public Transform detectionPt;
    public LayerMask l_M;

    public bool reLoad;
    [Range(1, 5)]
    public float reloadingTime = 2f;
    public bool hide;
    [Range(1, 5)]
    public float hideTime = 2f;
    public bool walk;
    [Range(1, 5)]
    public float walkTime = 2f;

    private bool startFire;
    private bool triggerAnime = true;
    private float nextFireTime;
    private float nextFireTimeSound;
    private AudioSource audioSource;
    private Animator anime;
    private Vector3 playerPos;
    private bool isInRange;
    private bool dead;
    private bool raycasting = true;
    RaycastHit hit;
    int randomAnim;
    RaycastHit hit_Detection;
    bool hitting_Objects;
    public Transform ragdollDummy;
    public Transform myParent;

    /// <summary>
    /// 1 &lt;&lt; 9 is 512, the bit for layer 9; Start inverts whatever this holds, so the hitscan
    /// then hits every layer except the ones set here.
    /// </summary>
    public int layerMask = 1 << 9;

    void Start()
    {
        myParent = this.transform.parent;
        audioSource = GetComponent<AudioSource>();
        anime = GetComponent<Animator>();
        layerMask = ~layerMask;
    }

    void Update()
    {
        // While the game is over this runs each frame, keeping Shoot off and skipping everything
        // below.
        if (GameManager.instance.gameOver)
        {
            StopAnimation();
            return;
        }

        if (!dead)
        {
            playerPos = target.position - transform.position;

            // maxRange is compared with the squared distance, so a maxRange of 100 reaches 10
            // units.
            if (playerPos.sqrMagnitude < maxRange)
            {
                isInRange = true;
            }
            else
            {
                isInRange = false;
            }

            #region CHECKING FOR THE ENEMY IF IT IN RANGE

            if (!isInRange)
            {

                // Clearing startFire also re-arms triggerAnime, so re-entering range restarts the
                // shoot cycle.
                StopAnimation();
            }

            #endregion

            #region CEHCKING TO SEE IF THE ENEMY HAS DIED

            //To see if the enemy has been destroyed
            if (!isInRange || dead)
            {

                return;

            }

            #endregion

            #region STOP ROTATING ON "X" AND "Z" AXIS
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            #endregion

            #region SHOOTING 
            if (startFire)
            {
                bulletSpawnLocation.LookAt(target);
                bullet.transform.LookAt(target);
                // Pitch and roll are zeroed, so spawned bullets travel level even when the target
                // is above or below.
                bulletSpawnLocation.eulerAngles = new Vector3(0.0f, bulletSpawnLocation.eulerAngles.y, 0.0f);
                // Firing at Time.time 10 with fireRate 1 sets nextFireTime to 11, so the next shot
                // waits until after 11.
                if (Time.time > nextFireTime)
                {
                    nextFireTime = Time.time;

                    Instantiate(bullet, bulletSpawnLocation.position, bulletSpawnLocation.rotation);//Creating bullet
                    // Re-aiming undoes the flattening, so the ray points straight at the target;
                    // damageValue is dealt by this ray, apart from anything the spawned bullet
                    // does.
                    bulletSpawnLocation.LookAt(target);
                    if (Physics.Raycast(bulletSpawnLocation.position, bulletSpawnLocation.forward, out hit, Mathf.Infinity,layerMask))
                    {
                        if (hit.transform.CompareTag("Player"))
                        {
                            print("ShootingNow");
                            GameManager.instance.ReducePlayerHealth(damageValue,false);
                        }
                    }
                    nextFireTime += fireRate;

                }
                // The stored time becomes now plus fireRateSound and the test adds fireRateSound
                // again, so with fireRateSound 1 and a play at 5, the next comes after 7.
                if (Time.time > nextFireTimeSound + fireRateSound)//Playing sound
                {
                    nextFireTimeSound = Time.time;
                    if (audioSource)
                    {
                        audioSource.PlayOneShot(gunSound);
                    }
                    nextFireTimeSound += fireRateSound;
                }
            }

            #endregion

            #region SHOOTING ANIMATION

            if (triggerAnime)
            {
                triggerAnime = false;
                StartAnimation();
            }
            #endregion
        }
        else
        {
            // After death the gun sound fades by 0.1 per second, so full volume 1 is silent after
            // ten seconds.
            if (audioSource) audioSource.volume -= 0.1f * Time.deltaTime;
        }
    }

    void DetectingObjects()
    {
    }

    public void ReduceEnemy(float damage)
    {
        enemyHealth -= damage;
        // The slider keeps following health even after death, while the !dead check lets the death
        // branch run once.
        Slider.value = enemyHealth;
        if (enemyHealth <= 0 && !dead)
        {
            dead = true;
            //Firing the death animation trigger here:
            if (anime)
            {
                anime.SetTrigger("Dead");
            }
            //Disable the capsule collier here:
            if(GetComponent<CapsuleCollider>())
            {
                GetComponent<CapsuleCollider>().enabled = false;
            }
            transform.GetChild(0).gameObject.SetActive(false);
            //Instantiating the ragdoll to his place here
            Transform ToRemove = Instantiate<Transform>(ragdollDummy, transform.position, transform.rotation);
            // The ragdoll copy lives five seconds, one less than the delay before the enemy is
            // deactivated.
            Destroy(ToRemove.gameObject, 5);

            //Reset Activity gameobject here
            if (anime)
            {
                // Without an Animator no deactivation is scheduled, so the dead enemy stays
                // active.
                Invoke("DisableComplete", 6f);
            }
            //Firing the blast here
            if (blast)
            {
                GameObject show = Instantiate(blast,transform.position,transform.rotation);
                
                Destroy(show,1);
            }
        }
    }

    void DisableComplete()
    {
        gameObject.SetActive(false);

    }
    /// <summary>
    /// Rolls an index in [0, animLength): 0 is reload, 1 hide, 2 walk. If the chosen action is
    /// switched off and another is on, this re-enters to roll again. Indices of 3 and above, or no
    /// action on, or no Animator, leave the enemy shooting.
    /// </summary>
    void StartAnimation()
    {
        startFire = true;
        if (anime)
        {
            if (anime.GetBool("Reload"))
            {
                anime.SetBool("Reload", false);
            }
            if (anime.GetBool("Hide"))
            {
                anime.SetBool("Hide", false);
            }
            if (anime.GetBool("Walk"))
            {
                anime.SetBool("Walk", false);
            }
            if (anime.GetBool("Look"))
            {
                anime.SetBool("Look", false);
            }
            anime.SetBool("Shoot", true);
            if (reLoad || hide || walk)
            {
                // Without an Animator or with all breaks off, randomAnim keeps its last value, 0
                // at first.
                randomAnim = Random.Range(0, animLength);
            }
        }
        if (reLoad && randomAnim == 0)
        {
            Invoke("Reloading", reloadingTime);
        }
        else if (randomAnim == 0 && !reLoad && anime && (hide || walk))
        {
            // Re-entering rolls again; the return keeps the rest of this call from acting on the
            // stale roll.
            StartAnimation();
            return;
        }
        //To Hide Customization:
        if (hide && randomAnim == 1)
        {
            Invoke("Hide", hideTime);
        }
        else if (randomAnim == 1 && !hide && anime && (reLoad || walk))
        {
            StartAnimation();
            return;
        }
        //Walking Customization Here:
        if (walk && randomAnim == 2)
        {
            // The walk break needs this ray, with no layer mask, to hit within 1000 units; a
            // Seat-tagged hit starts a look pause instead, and a miss schedules nothing.
            if (Physics.Raycast(detectionPt.position, detectionPt.forward, out hit_Detection, 1000))
            {
                if (hit_Detection.collider.tag == "Seat")
                {
                    Invoke("StopAnimation1", 2);
                }
                else
                {
                    Invoke("Walk", walkTime);
                }
            }
        }
        else if (randomAnim == 2 && !walk && anime && (reLoad || hide))
        {
            StartAnimation();
        }
    }
    /// <summary>
    /// Pending Invoke calls such as Reloading are not cancelled, so a break can still start after
    /// the enemy leaves range.
    /// </summary>
    void StopAnimation()
    {

        startFire = false;
        if (anime)
        {
            anime.SetBool("Shoot", false);
        }
        triggerAnime = true;

    }
    void StopAnimation1()
    {

        startFire = false;
        if (anime)
        {
            anime.SetBool("Look", true);
        }
        // After the two-second look, re-arming triggerAnime makes the next in-range Update call
        // StartAnimation.
        Invoke("TriggerAnim", 2f);

    }

    void TriggerAnim()
    {
        triggerAnime = true;
    }
    /// <summary>
    /// Each break stops firing, raises its Animator bool and calls StartAnimation two seconds
    /// later, which clears the bool and resumes shooting; Hide waits 2.5 seconds instead.
    /// </summary>
    void Reloading()
    {
        startFire = false;
        if (anime)
        {
            anime.SetBool("Reload", true);
        }
        Invoke("StartAnimation", 2f);
    }
    void Hide()
    {
        startFire = false;
        if (anime)
        {
            anime.SetBool("Hide", true);
        }
        Invoke("StartAnimation", 2.5f);
    }
    void Walk()
    {
        startFire = false;
        if (anime)
        {
            anime.SetBool("Walk", true);
        }
        Invoke("StartAnimation", 2f);
    }

}
