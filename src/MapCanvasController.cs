using UnityEngine;

/// <summary>
/// Minimap: keeps its map camera over the player's x and z at its own height.
/// </summary>
public class MapCanvasController : MonoBehaviour {

	public Transform playerTransform;
	public Transform mapCamera;

	void Update () {
		if (playerTransform != null) {
			mapCamera.position = new Vector3 (playerTransform.position.x, mapCamera.position.y, playerTransform.position.z);
		}
	}
}
