using UnityEngine;

/// <summary>
/// Punch and kick, only while the player is on the ground. A blow lasts BlowTime seconds, and while
/// it lasts MoveBehaviour.IsFightKick lets PlayerKickP hurt what the fist touches.
/// </summary>
public class PlayerCombat : MonoBehaviour {

	public bool isGrounded = true;
	public float BlowTime = 0.5f;

	private Animator anim;

	void Awake () {
		anim = GetComponent<Animator> ();
	}

	void Update () {
		isGrounded = !FlyBehaviour.SpiderFly;
	}

	public void Punch () {
		Strike ("Punch");
	}

	public void Kick () {
		Strike ("Kick");
	}

	void Strike (string blow) {
		if (!isGrounded)
			return;
		anim.SetTrigger (blow);
		MoveBehaviour.IsFightKick = true;
		Invoke ("EndBlow", BlowTime);
	}

	void EndBlow () {
		MoveBehaviour.IsFightKick = false;
	}
}
