    using UnityEngine;
    using UnityEngine.UI;

/// <summary>
/// Health and death handling for a robot enemy. It drives the EnemyRobotShooter and its mover on
/// death.
/// </summary>
public class EnemyFireGroundedRobot : MonoBehaviour
{
    public float enemyHealth;
    [HideInInspector]
    public Animator anim;
    public GameObject mainCanvas;
    public Slider healthSlider;
    public GameObject blast; 
    private AudioSource audioSource;
    public bool dead;
    public int destroyPoints;

    private EnemyRobotShooter eRS;
    Rigidbody rb;
    public Transform ragdollDummy;
    public SkinnedMeshRenderer[] meshToDisable;
    public GameObject parachute;
    public bool parachuteDrop;

    public bool lockToY = true;

    bool triggerAnime=true;

    private void OnEnable()
    {
        eRS = GetComponent<EnemyRobotShooter>();
        audioSource = GetComponent<AudioSource>();
        
        rb = GetComponent<Rigidbody>();
    }

    void Start ()
    {
        anim = GetComponent<Animator>();
	}

    public void ReduceEnemyHealth(float damage)
    {
        #region CHECKING IF THE ENEMY IS DEAD OR ALIVE
        // Disabling this component on death does not block calls to this public method, so this
        // flag is what ignores later hits.
        if (!dead)
        {
            //In the case that in the first twenty seconds, if the player shoots
            //at one of the enemies(who originally start shooting at other enemies),
            //the enemy will start shooing at the player
            if (eRS.playerTarget == null)
            {
                eRS.isTarget = true;
                eRS.playerTarget = GameManager.instance.activePlayer.GetComponent<PlayerController>().targetHitPoint;

            }
            else
            {
                //Making the enemy know to guard his position even if the player is somewhere distance away:
                GetComponent<SphereCollider>().radius = 100;
            }
            #endregion
            enemyHealth -= damage; //reducing the enemy by the amount of damage given
            healthSlider.value = enemyHealth;
            
            if (enemyHealth <= 0)
            {
                dead = true;
                mainCanvas.SetActive(false);
                eRS.eRM.animator.SetBool("Shoot", false);
                eRS.eRM.animator.SetTrigger("Dead");
                eRS.eRM.enabled = false;
                eRS.agent.enabled = false;
                this.enabled = false;
                if(parachuteDrop)
                {
                    // Parachute-drop enemies replace the Inspector value with 3500 points.
                    destroyPoints = 3500;
                }
                GameManager.instance.killingGangstarCount();

                //Unperent from the participant
                transform.SetParent(null);
                rb.isKinematic = false;
                if (anim)
                {
                    // Destruction is scheduled only if an Animator was found in Start.
                    Invoke("DisableComplete", 3f);
                }
            }
        }
    }
    void DisableComplete()
    {
        Destroy(gameObject);
    }

    void Disable()
    {
        GetComponent<SphereCollider>().enabled = false;
        Destroy(gameObject, 1f);
    }
}
