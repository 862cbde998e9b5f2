using UnityEngine;

/// <summary>
/// Scrolls this object's texture vertically; the offset grows by speed every 0.1 s, so speed 0.05
/// moves 0.5 per second.
/// </summary>
public class AirEffectScript : MonoBehaviour {

    public float speed;

    Renderer myRenderer;
    public  Rigidbody Rbd;

	// Use this for initialization
	void Start () {
        myRenderer = this.GetComponent<Renderer>();
        InvokeRepeating("StartMoving", 0.1f, 0.1f);
    }
	
	// Update is called once per frame
	void Update () {
	}

    void StartMoving() {
        Vector2 offset = new Vector2(0, myRenderer.material.mainTextureOffset.y + speed);
        myRenderer.material.mainTextureOffset = offset;
    }
}
