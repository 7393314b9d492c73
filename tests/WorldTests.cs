/*
 * Plays levels through Play's command strings (touch, leave, axis, wait, send) and checks the
 * visible world: score, which named objects GameObject.Find still sees, navigation destinations
 * and off-screen indicator positions. Each call to Play.Level starts a fresh first launch, so a
 * test can switch levels partway through. Tests run one at a time because they share static state
 * such as GamePlay.Score and Host.Objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class WorldTests
{
	[Fact]
	public void FlyPointsAndRingsScoreAndRevealTheirGoals ()
	{
		Play.Level (7, 1);
		// Kept before the touches, because once the ring is hidden GameObject.Find no longer
		// returns it.
		var ring = GameObject.Find ("Ring1");
		Play.Run ("touch Player Ring1", "touch Player Point1", "wait 0.1");
		// Touching the ring and the point together brings the score to 60.
		Assert.Equal (60, GamePlay.Score);
		Assert.False (Play.Shown ("Ring1") || Play.Shown ("Point1"));
		Assert.True (ring.GetComponent<bl_MiniMapItem> ().Hidden);
		// Level 7 shows its final point at 60; rings show the enemy only when they bring the score to 60.
		Assert.True (Play.Shown ("FinalPoint") && Play.Shown ("InGameDes"));
		Assert.False (Play.Shown ("Boss"));

		Play.Level (4, 1);
		// Enemies touching goals must leave them in place; only the player collects them.
		Play.Run ("touch Enemy2 Point2", "touch Enemy1 Ring1", "wait 0.1");
		Assert.True (Play.Shown ("Point2") && Play.Shown ("Ring1"));
		Play.Run ("touch Player Ring1", "touch Player Ring2", "wait 0.1");
		Assert.Equal (60, GamePlay.Score);
		Assert.True (Play.Shown ("Boss") && Play.Shown ("InGameDes"));
		Assert.False (Play.Shown ("FinalPoint"));
	}

	[Fact]
	public void RescueHospitalAndHealthPickups ()
	{
		Play.Level (5, 1);
		Play.Run ("touch Enemy1 HealthPickup");
		Assert.True (Play.Shown ("HealthPickup"));
		Play.Run ("touch Player HealthPickup");
		// The player's hit points read 110 after the pickup.
		Assert.Equal (110f, Play.Get<HealthSystem> ("Player").CurrentHp);
		Assert.False (Play.Shown ("HealthPickup") || Play.Shown ("Hospital1"));

		// Rescuing the citizen scores 30 and brings up the hospitals and the injured marker.
		Play.Run ("touch Player Citizen", "wait 0.1");
		Assert.Equal (30, GamePlay.Score);
		Assert.True (Play.Shown ("Hospital1") && Play.Shown ("Hospital3") && Play.Shown ("Injured") && Play.Shown ("PickDes"));
		Assert.False (Play.Shown ("Citizen") || Play.Shown ("particle9"));
		Play.Run ("touch Player Hospital2", "wait 0.1");
		Assert.Equal (60, GamePlay.Score);
		Assert.True (Play.Shown ("Gangster") && Play.Shown ("DroDes"));
		Assert.False (Play.Shown ("Hospital2") || Play.Shown ("Injured"));
	}

	/// <summary>
	/// Positions of the indicator clones that are still active, so a hidden indicator drops out of
	/// the count.
	/// </summary>
	static Vector3[] Indicators ()
	{
		return Host.Objects.Where (o => o.name == "Indicator(Clone)" && o.activeInHierarchy).Select (o => o.transform.position).ToArray ();
	}

	[Fact]
	public void OffScreenTargetsGetEdgeIndicatorsUntilReached ()
	{
		Play.Level (1, 1);
		var indicator = GamePlay.manager.GetComponent<Ralnetia.OffScreenIndicator> ();
		Assert.Equal (new [] { "Citizen", "Ring1" }, indicator.targets.Select (t => t.target.gameObject.name));
		// One indicator per target, in the same order as the targets list.
		Assert.Equal (new [] { new Vector3 (400f, 480f, 0f), new Vector3 (800f, 240f, 0f) }, Indicators ());
		// Walking 20 units toward the citizen brings it on screen.
		Play.Run ("axis 0 1", "wait 5", "axis 0 0");
		Assert.Single (Indicators ());

		Play.Run ("touch Player Citizen", "wait 0.1");
		// The citizen leaves the list once reached, and the hospitals are appended after Ring1.
		Assert.Equal (new [] { "Ring1", "Hospital1", "Hospital2", "Hospital3" }, indicator.targets.Select (t => t.target.gameObject.name));
		Play.Run ("touch Player Hospital1", "wait 0.1");
		// Reaching Hospital1 drops it, leaving three targets that each keep an indicator.
		Assert.Equal (3, indicator.targets.Count);
		Assert.Equal (3, Indicators ().Length);
	}

	[Fact]
	public void CarsFollowWaypointsAndStopForThePlayerWhileWalkersPatrol ()
	{
		Play.Level (1, 1);
		Transform car = GameObject.Find ("Car").transform, wheel = GameObject.Find ("Wheel1").transform;
		float z = car.position.z;
		// Each heads for its first point while the path there is still being computed.
		Assert.Equal (GameObject.Find ("CarPoint1").transform.position, Play.Get<NavMeshAgent> ("Car").destination);
		Assert.Equal (GameObject.Find ("WalkPoint1").transform.position, Play.Get<NavMeshAgent> ("Walker").destination);
		Play.Run ("wait 1");
		// The car covers about 5 units in one second; the range absorbs frame-step drift.
		Assert.InRange (car.position.z - z, 4.9f, 5.1f);
		Assert.NotEqual (0f, wheel.rotation.eulerAngles.x);
		Play.Run ("touch Player Car", "wait 1");
		// Unchanged from before, so the car did not move while touching the player.
		Assert.InRange (car.position.z - z, 4.9f, 5.1f);
		Assert.False (wheel.GetComponent<wheelRotate> ().enabled);
		// After the player leaves, the car resumes within four seconds and heads for CarPoint2.
		Play.Run ("leave Player Car", "wait 4");
		Assert.Equal (GameObject.Find ("CarPoint2").transform.position, Play.Get<NavMeshAgent> ("Car").destination);
		Assert.True (wheel.GetComponent<wheelRotate> ().enabled);

		Play.Run ("wait 3");
		Assert.Equal (GameObject.Find ("WalkPoint2").transform.position, Play.Get<NavMeshAgent> ("Walker").destination);
	}

	[Fact]
	public void MarkerDrawsAYellowSphereWhenTheEditorAsks ()
	{
		Play.Level (1, 1);
		// Run captures the console output, which is where the gizmo call prints its sphere.
		Assert.Contains ("sphere at (200.00, 10.00, 5.00) radius 1 RGBA(1.000, 0.922, 0.016, 1.000)", Play.Run ("send Marker OnDrawGizmos"));
	}
}
