/*
 * Deals melee damage to whatever enters this trigger. Objects tagged Flesh are damaged through
 * their enemy robot component and objects on layer 19 through their civilian component, each
 * followed by a kick hit sound.
 */
using UnityEngine;

public class MeleeCombat : MonoBehaviour {

	public float meleeAttackDamageAmt;
	public AudioClip  kickHit_SFX;

	void OnTriggerEnter(Collider other) {

        // The tag check comes first, so a Flesh-tagged object on layer 19 is treated as an enemy.
        if (other.gameObject.tag == "Flesh")
        {

            other.gameObject.GetComponent<EnemyFireGroundedRobot>().ReduceEnemyHealth(meleeAttackDamageAmt);
            GetComponent<AudioSource>().PlayOneShot(kickHit_SFX);
                   
        }
        else if (other.gameObject.layer == 19)
        {
            other.gameObject.GetComponent<CiviliansAI>().GetDamage(meleeAttackDamageAmt);
            GetComponent<AudioSource>().PlayOneShot(kickHit_SFX);
        }
    }

}
