using UnityEngine;

/// <summary>
/// Scrolls this object's texture vertically; the offset grows by speed every 0.1 s, so speed 0.05
/// moves 0.5 per second.
/// </summary>
public class AirEffectScript : MonoBehaviour {

    public float speed;

    Renderer Rmaterial;
    public  Rigidbody Rbd;

	// Use this for initialization
	void Start () {
        Rmaterial = this.GetComponent<Renderer>();
        InvokeRepeating("StartMoving", 0.1f, 0.1f);
    }
	
	// Update is called once per frame
	void Update () {
	}

    void StartMoving() {
        Vector2 offset = new Vector2(0, Rmaterial.material.mainTextureOffset.y + speed);
        Rmaterial.material.mainTextureOffset = offset;
    }
}
