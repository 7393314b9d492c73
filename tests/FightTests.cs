/*
 * Drives level 1 through scripted commands. It checks the player's joystick walk, run, fly and
 * blows, how strikes wear down and kill enemies and the policeman, and how enemies choose to idle,
 * chase or attack from the player's distance and height. Results are read from positions, Animator
 * bools, health, score and the movement scripts' static flags.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class FightTests
{
	[Fact]
	public void JoystickRunFlyAndBlows ()
	{
		Play.Level (1, 1);
		Transform player = GameObject.Find ("Player").transform;
		// One second of full forward input is expected to carry the player about 4 units along z;
		// the 0.1 margin on each side allows for frame stepping.
		Play.Run ("axis 0 1", "wait 1");
		Assert.InRange (player.position.z, 3.9f, 4.1f);
		// The axis is still forward, so Run must add about 8 units in one second, from about 4 to
		// about 12: twice the walking distance.
		Play.Run ("send Player Run", "wait 1");
		Assert.InRange (player.position.z, 11.9f, 12.1f);
		Play.Run ("axis 0 0", "send Player Punch");
		Assert.True (MoveBehaviour.IsFightKick && Play.Get<Animator> ("Player").GetBool ("Punch"));
		// The fight flag set by the punch must clear within 0.6 seconds.
		Play.Run ("wait 0.6");
		Assert.False (MoveBehaviour.IsFightKick);

		// While flying, gravity is off and a Kick sets neither the fight flag nor the Kick bool.
		Play.Run ("send Player Fly", "wait 0.1", "send Player Kick");
		Assert.True (FlyBehaviour.SpiderFly);
		Assert.False (Play.Get<Rigidbody> ("Player").useGravity);
		Assert.False (MoveBehaviour.IsFightKick || Play.Get<Animator> ("Player").GetBool ("Kick"));
	}

	[Fact]
	public void StrikesHurtEnemiesAndTheDeadScoreOrDropMoney ()
	{
		Play.Level (1, 1);
		var enemy = Play.Get<EnemyAI> ("Enemy1");
		// A plain touch leaves 6 health, and a touch after Punch takes it to 3.
		Play.Run ("touch Fist Enemy1");
		Assert.Equal (6, enemy.Health);
		Play.Run ("send Player Punch", "touch Fist Enemy1", "wait 0.1");
		Assert.Equal (3, enemy.Health);
		Assert.True (Play.Get<Animator> ("Enemy1").GetBool ("Hit"));
		// This touch comes 0.1 seconds after the punch, inside the 0.6 seconds the first fact sees
		// the fight flag set. It kills: the score goes to 30, the enemy count drops to 2 and the
		// minimap icon is hidden.
		Play.Run ("touch Fist Enemy1", "wait 0.1");
		Assert.Equal (30, GamePlay.Score);
		Assert.Equal (2, GamePlay.manager.TotalEnemy);
		Assert.True (enemy.GetComponent<bl_MiniMapItem> ().Hidden);
		// Five seconds after death the enemy is destroyed, so Unity's bool conversion of it gives
		// false.
		Play.Run ("wait 5");
		Assert.False (enemy);

		var police = Play.Get<PoliceMan> ("PoliceMan");
		// A kick works like a punch. Two touches take the policeman to 3 and then to death, which
		// disables his script, lowers the count from 2 to 1 and leaves a Money(Clone) worth
		// another 30 when the player touches it.
		Play.Run ("send Player Kick", "touch Fist PoliceMan", "wait 0.1");
		Assert.Equal (3, police.Health);
		Play.Run ("touch Fist PoliceMan", "wait 0.1");
		Assert.True (police.Death && !police.enabled);
		Assert.Equal (1, GamePlay.manager.TotalEnemy);
		Play.Run ("touch Player Money(Clone)", "wait 0.1");
		Assert.Equal (60, GamePlay.Score);
		Assert.False (Play.Shown ("Money(Clone)"));
	}

	[Fact]
	public void EnemiesIdleChaseOrAttackByDistanceAndHeight ()
	{
		Play.Level (1, 1);
		Transform player = GameObject.Find ("Player").transform;
		// At the start Enemy1 and the policeman run, Enemy1 at agent speed 5, while Enemy2 stands
		// with speed 0.
		Assert.True (Play.Get<Animator> ("Enemy1").GetBool ("Run"));
		Assert.Equal (5f, Play.Get<NavMeshAgent> ("Enemy1").speed);
		Assert.True (Play.Get<Animator> ("PoliceMan").GetBool ("Run"));
		Assert.False (Play.Get<Animator> ("Enemy2").GetBool ("Run"));
		Assert.Equal (0f, Play.Get<NavMeshAgent> ("Enemy2").speed);

		// Within attack range they stop and attack rather than run on.
		GameObject.Find ("Enemy1").transform.position = player.position + new Vector3 (0f, 0f, 1.5f);
		GameObject.Find ("PoliceMan").transform.position = player.position + new Vector3 (1.2f, 0f, 0f);
		// One 0.03-second step is enough for both to switch to KickPunch, and the policeman's
		// agent stops at speed 0.
		Play.Run ("wait 0.03");
		Assert.True (Play.Get<Animator> ("Enemy1").GetBool ("KickPunch") && Play.Get<Animator> ("PoliceMan").GetBool ("KickPunch"));
		Assert.Equal (0f, Play.Get<NavMeshAgent> ("PoliceMan").speed);

		// Below the heights they chase at, they stand.
		player.position = new Vector3 (200f, 5f, 0f);
		Play.Run ("wait 0.1");
		Assert.False (Play.Get<Animator> ("Enemy1").GetBool ("Run") || Play.Get<Animator> ("PoliceMan").GetBool ("Run"));
		Assert.Equal (0f, Play.Get<NavMeshAgent> ("Enemy1").speed);

		// Raised to height 10, the player is attacked by both again within 3 seconds.
		player.position = new Vector3 (200f, 10f, 0f);
		Play.Run ("wait 3");
		Assert.True (Play.Get<Animator> ("Enemy1").GetBool ("KickPunch") && Play.Get<Animator> ("PoliceMan").GetBool ("KickPunch"));

		// With Enemy1's attack on, one Attack2 hit leaves the player at 95; the Attack1 touch on
		// Enemy2 costs the player nothing. Turning the attack off hides Attack1.
		Play.Run ("send Enemy1 FncAttack true", "touch Attack1 Enemy2", "touch Attack2 Player");
		Assert.Equal (95f, Play.Get<HealthSystem> ("Player").CurrentHp);
		Play.Run ("send Enemy1 FncAttack false");
		Assert.False (Play.Shown ("Attack1"));
	}
}
