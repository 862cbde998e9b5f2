/*
 * Makes a camera trail the active player. Each physics step it eases toward a point offset in the
 * target's local space and turns toward the target. If anything lies on the line from the target
 * to that point, the camera is pulled in to the hit.
 */
using UnityEngine;

public class FlyCameraSmoothFollow : MonoBehaviour
{
    public Transform target;

    public float distance = 3f;
    public float height = 3f;
    public float damping = 5f;
    public bool smoothRotation = true;
    public bool followBehind = true;
    public float rotationDamping = 10f;

    // Use this for initialization
    void Start()
    {
        
         target = GameManager.instance.activePlayer.transform;
    }

    private void FixedUpdate()
    {
        Vector3 wantedPosition;
        if (followBehind)
            wantedPosition = target.TransformPoint(0, height, -distance);

        else
            wantedPosition = target.TransformPoint(0, height, distance);



        // At a 0.02 s step with damping 5, the camera covers a tenth of the remaining gap each
        // step.
        transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);

        if (smoothRotation)
        {
            Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
        }
        else
            transform.LookAt(target, target.up);


        RaycastHit hit;
        // Layer mask 1 tests only layer 0.
        if (Physics.Linecast(target.position, wantedPosition, out hit, 1))
        {

            transform.position = hit.point;
        }
    }
}
