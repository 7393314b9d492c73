using UnityEngine;

/// <summary>
/// The Fly button toggles flight. While flying the player's gravity is off and SpiderFly is true.
/// </summary>
public class FlyBehaviour : MonoBehaviour {

	public static bool SpiderFly;

	private Rigidbody body;

	void Awake () {
		// Static, so each level starts on the ground.
		SpiderFly = false;
		body = GetComponent<Rigidbody> ();
	}

	public void Fly () {
		SpiderFly = !SpiderFly;
		body.useGravity = !SpiderFly;
	}
}
