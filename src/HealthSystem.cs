using UnityEngine;

/// <summary>
/// The player's health, full at the start of a level. GamePlay shows it on its slider and ends the
/// level when it reaches 0.
/// </summary>
public class HealthSystem : MonoBehaviour {

	public float CurrentHp = 100f;
}
