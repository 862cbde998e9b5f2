using UnityEngine;

/// <summary>
/// Daily bonus panel of the main menu.
/// </summary>
public class DailyBonus : MonoBehaviour {
}
