using UnityEngine;

public class LevelStats : MonoBehaviour {

	public int					cashReward;							///Level reward.
	/// <summary>
	/// Index order is assumed to line up with objectiveInstructions and voiceOver.
	/// </summary>
	public GameObject[]			mainObjectives;						///Target objectives (buildings, buses, cars, people, etc.).
	public string[]				objectiveInstructions;				///Different static instructions per each Level.
	public AudioClip[]          voiceOver;                          ///Voice-over for Mission Briefings.

}
