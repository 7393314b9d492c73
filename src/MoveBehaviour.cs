using UnityEngine;

/// <summary>
/// Moves the player with the joystick, at walk speed or, after the Run button, at run speed, plays
/// the pickup sounds and takes the enemies' hits off the health. IsFightKick is true while a punch
/// or kick is landing.
/// </summary>
public class MoveBehaviour : MonoBehaviour {

	public static bool IsFightKick;

	public float WalkSpeed = 4f;
	public float RunSpeed = 8f;
	public bool Running;
	public float HitDamage = 5f;

	public AudioSource PlayerAudioSource;
	public AudioClip MoneySound;
	public AudioClip TriggerSound;
	public AudioClip HitSound;

	private HealthSystem health;

	void Awake () {
		// Static, so a blow still landing when the last level ended must not carry over.
		IsFightKick = false;
		health = GetComponent<HealthSystem> ();
	}

	void Update () {
		float speed = Running ? RunSpeed : WalkSpeed;
		transform.position = transform.position + new Vector3 (Input.GetAxis ("Horizontal"), 0f, Input.GetAxis ("Vertical")) * (speed * Time.deltaTime);
	}

	public void Run () {
		Running = !Running;
	}

	public void MoneySoundE () {
		PlayerAudioSource.PlayOneShot (MoneySound);
	}

	public void triggerSoundT () {
		PlayerAudioSource.PlayOneShot (TriggerSound);
	}

	public void PlayerHit () {
		health.CurrentHp -= HitDamage;
		PlayerAudioSource.PlayOneShot (HitSound);
	}
}
