using UnityEngine;

/// <summary>
/// The player's follow camera, switched on by GameManager; controller is the player's body.
/// </summary>
public class PlayerCamera : FlyCameraSmoothFollow {

	public Rigidbody controller;
}
