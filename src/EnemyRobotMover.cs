    /*
     * Drifts the Animator's Idle float toward a random whole number in [0, maxIdleAnim), holding
     * each value eight seconds before rolling the next, through a coroutine that restarts itself.
     */
    using System.Collections;
    using UnityEngine;
    using UnityEngine.AI;

public class EnemyRobotMover : MonoBehaviour
{
    public Animator animator;
    public int maxIdleAnim;
    int random;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }
    void Start()
    {
        StartCoroutine(IdleRandomAnimation());
    }

    IEnumerator IdleRandomAnimation()
    {
        // Idle moves 0.01 per frame and the cast truncates, so climbing to 2 stops near 2.0, while
        // falling from 2 to 1 stops at about 1.99.
        while (random != (int)animator.GetFloat("Idle"))
        {
            yield return null;
            if(random > (int)animator.GetFloat("Idle"))
            {
                animator.SetFloat("Idle", animator.GetFloat("Idle")+0.01f);
            }
            else if (random < (int)animator.GetFloat("Idle"))
            {
                animator.SetFloat("Idle", animator.GetFloat("Idle") - 0.01f);
            }
        }
        if (random == (int)animator.GetFloat("Idle"))
        {
            yield return new WaitForSeconds(8);
            random = Random.Range(0, maxIdleAnim);
            StartCoroutine(IdleRandomAnimation());
        }
    }
    public void DisableThings()
    {
        GetComponent<EnemyRobotShooter>().agent.enabled = false;
    }
}
