/*
 * Spawns bullets while the static isFire flag is set; other scripts such as ButtonUpDownScript
 * toggle that flag. Shots are spaced fireGunRate seconds apart, and the muzzle flash shows for
 * half a second on each one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Gun : MonoBehaviour
{
    public GameObject bullet;
    public GameObject BulletsParent;
    public GameObject muzzzleFlash;
    public Transform InstantiatePoint;
    public AudioClip bulletShootSound;
    public static bool isFire = false;
    public float fireGunRate = 10f;

    GameObject firedBullet;

    float nextFireTime;


    // Use this for initialization
    void Start()
    {
        // The static flag keeps its value across scene loads, so it is reset here to keep a held
        // state from firing straight away.
        isFire = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (isFire)
        {
            if (Time.time > nextFireTime)
            {
                // fireGunRate works as a delay, so at 10 there is one shot every 10 s while the
                // flag stays set.
                nextFireTime = Time.time + fireGunRate;
                Shoot();
            }
        }

    }
    public void Shoot()
    {
        firedBullet = Instantiate(bullet, InstantiatePoint.position, InstantiatePoint.rotation);
        firedBullet.transform.SetParent(BulletsParent.transform);
        muzzzleFlash.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(bulletShootSound);
        StartCoroutine(GameObjFalse(muzzzleFlash, 0.5f));


    }

    IEnumerator GameObjFalse(GameObject obj, float time)
    {
        yield return new WaitForSeconds(time);
        obj.SetActive(false);  
    }

}
