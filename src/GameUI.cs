using UnityEngine;

/// <summary>
/// Gameplay canvas controller; IntroAnimation switches it on with the handover.
/// </summary>
public class GameUI : MonoBehaviour {

	[System.Serializable]
	public class Panels {
		public GameObject playerControl;
	}

	public Panels panels;
}
