// The example plays the host: it builds the game's four scenes in code, as the editor's scene
// files would, and wires every field that the scripts use.
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Ads is registered first, so it is the scene 0 that Boot loads. Store is given only an empty
	/// object.
	/// </summary>
	public static void Register ()
	{
		Host.RegisterScene ("Ads", AdsScene);
		Host.RegisterScene ("Menu", MenuScene);
		Host.RegisterScene ("GamePlay", GameScene);
		Host.RegisterScene ("Store", () => Obj ("Store"));
	}

	/// <summary>A launch: scene 0 starts the ads and loads the menu, which then starts.</summary>
	public static void Boot ()
	{
		Register ();
		Host.LoadScene (0);
		// Two frames pass so that, as the summary says, the menu scene is loaded and started
		// before the first command runs.
		Host.Frame (1f / 30f);
		Host.Frame (1f / 30f);
	}

	/// <summary>
	/// The position is copied before SetParent, so the child starts exactly at its parent's place.
	/// A later move of the parent carries the child along by the same offset. SetActive comes last,
	/// after the name and tag are set.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject (name) { tag = tag };
		if (parent != null) {
			g.transform.position = parent.transform.position;
			g.transform.SetParent (parent.transform);
		}
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Sets the world position, not an offset from the parent. Any children move along by the same
	/// amount.
	/// </summary>
	static GameObject At (GameObject g, Vector3 position)
	{
		g.transform.position = position;
		return g;
	}

	static T Add<T> (GameObject g) where T : Component, new() { return g.AddComponent<T> (); }
	/// <summary>
	/// A clip with only a name, so each PlayOneShot logs which sound would play.
	/// </summary>
	static AudioClip Clip (string name) { return new AudioClip { name = name }; }
	static Text Label (string name, GameObject parent) { return Add<Text> (Obj (name, parent)); }
	static ParticleSystem Particle (string name) { return Add<ParticleSystem> (Host.Prefab (Obj (name))); }

	/// <summary>
	/// Gives the object a Collider and a minimap item, as every object the player can touch in
	/// these scenes has.
	/// </summary>
	static GameObject Touchable (string name, GameObject parent, Vector3 position, bool active = true, string tag = "Untagged")
	{
		GameObject g = At (Obj (name, parent, active, tag), position);
		Add<Collider> (g);
		Add<bl_MiniMapItem> (g);
		return g;
	}

	/// <summary>
	/// Every id is non-empty, so each ad network counts as started in the stubs, and loaded or
	/// cached ads become ready.
	/// </summary>
	static void AdsScene ()
	{
		var ads = Add<AdsManager> (Obj ("AdsManager"));
		ads.AdmobAppId = "sample-admob-app";
		ads.AdmobBannerId = "sample-admob-banner";
		ads.AdmobInterstitialId = "sample-admob-interstitial";
		ads.AdmobRewardedVideoId = "sample-admob-rewarded";
		ads.UnityAdsId = "sample-unity-game";
		ads.HeyzapId = "sample-heyzap";
		ads.ChartboostAppId = "sample-chartboost-app";
		ads.ChartbosstSignatureId = "sample-chartboost-signature";
		ads.UseSmartBannerAtBottom = true;
		ads.UseAdmobRewardedVideo = true;
		ads.UseChartBoostAds = true;
	}

	/// <summary>
	/// Only MenuPnl starts active; every other panel waits to be switched on.
	/// </summary>
	static void MenuScene ()
	{
		var menu = Add<MenuManager> (Obj ("MenuManager"));
		menu.MenuPnl = Obj ("MenuPnl");
		menu.settingPnl = Obj ("settingPnl", null, false);
		menu.LoadingPnl = Obj ("LoadingPnl", null, false);
		menu.EscapePnl = Obj ("EscapePnl", null, false);
		menu.LevelPnl = Obj ("LevelPnl", null, false);
		menu.RemoveAds = Add<Button> (Obj ("RemoveAds", menu.MenuPnl));
		menu.ButtonSound = Clip ("ButtonSound");
		menu.MusicSlider = Add<Slider> (Obj ("MusicSlider", menu.settingPnl));
		menu.soundSlider = Add<Slider> (Obj ("SoundSlider", menu.settingPnl));
		menu.MusicAudioSource = Add<AudioSource> (Obj ("MusicAudioSource"));
		menu.SoundAudioSource = Add<AudioSource> (Obj ("SoundAudioSource"));
	}

	static void GameScene ()
	{
		GameObject player = At (Obj ("Player", null, true, "Player"), new Vector3 (0f, 10f, 0f));
		Add<Collider> (player);
		Add<Rigidbody> (player);
		Add<Animator> (player);
		var health = Add<HealthSystem> (player);
		var move = Add<MoveBehaviour> (player);
		move.PlayerAudioSource = Add<AudioSource> (player);
		move.MoneySound = Clip ("MoneySound");
		move.TriggerSound = Clip ("TriggerSound");
		move.HitSound = Clip ("PlayerHitSound");
		Add<PlayerCombat> (player);
		Add<FlyBehaviour> (player);
		Add<Money> (player).PS = Particle ("MoneyParticle");
		GameObject fist = Obj ("Fist", player);
		Add<Collider> (fist);
		Add<PlayerKickP> (fist).PunchParticle = Particle ("PunchParticle");
		// At places the camera at an absolute height of 30, 20 above the player at 10.
		// WorldToScreenPoint therefore gives a target at the player's height a depth of 20, which
		// is in front of the camera.
		Add<Camera> (At (Obj ("Camera", player, true, "MainCamera"), new Vector3 (0f, 30f, 0f)));

		GameObject manager = Obj ("GamePlay");
		var gp = Add<GamePlay> (manager);
		// There is only one indicator prefab, so 0 is the only indicator id that is in range.
		Add<Ralnetia.OffScreenIndicator> (manager).Indicators = new [] { Host.Prefab (Obj ("Indicator")) };
		gp.Player = player;
		gp.Health = health;
		// Matches the three enemies that each level root starts with active: Enemy1, Enemy2 and
		// PoliceMan. The boss starts switched off.
		gp.TotalEnemy = 3;
		gp.Gamesource = Add<AudioSource> (Obj ("Gamesource", manager));
		gp.ButtonSoundSource = Add<AudioSource> (Obj ("ButtonSoundSource", manager));
		gp.Levelcomp = Clip ("LevelComplete");
		gp.LevelFail = Clip ("LevelFail");
		gp.ButtonSound = Clip ("ButtonSound");

		gp.GamePnl = Obj ("GamePnl");
		gp.LoadingPnl = Obj ("LoadingPnl", null, false);
		gp.CompletePnl = Obj ("CompletePnl", null, false);
		gp.FailPnl = Obj ("FailPnl", null, false);
		gp.PausePnl = Obj ("PausePnl", null, false);
		gp.RatePnl = Obj ("RatePnl", null, false);
		gp.DesPnl = Obj ("DesPnl");
		gp.NextButton = Obj ("NextButton", gp.CompletePnl);
		gp.LevelCashText = Label ("LevelCashText", gp.CompletePnl);
		gp.TotalCashText = Label ("TotalCashText", gp.CompletePnl);
		gp.Levelfailcashtext = Label ("Levelfailcashtext", gp.FailPnl);
		gp.TotalfailText = Label ("TotalfailText", gp.FailPnl);
		gp.DiscriptionText = Label ("DiscriptionText", gp.DesPnl);
		gp.TimerText = Label ("TimerText", gp.GamePnl);
		gp.ScoreText = Label ("ScoreText", gp.GamePnl);
		gp.sliderH = Add<Slider> (Obj ("HealthSlider", gp.GamePnl));
		gp.TutorialPnl = Obj ("TutorialPnl", gp.GamePnl, false);
		gp.TutorialText = Label ("TutorialText", gp.TutorialPnl);
		gp.TutorialButton = Obj ("TutorialButton", gp.TutorialPnl);
		// Each name must be a public field of GamePlay, or GetField returns null and SetValue
		// throws. The flyDes and Arrow objects start hidden, and the other buttons start shown.
		foreach (string name in new [] { "Run", "Map", "Kick", "Punch", "Fly", "flyDes", "ArrowRun", "ArrowMap", "ArrowKick", "ArrowPunch", "ArrowWalk", "ArrowFly" })
			typeof (GamePlay).GetField (name).SetValue (gp, Obj (name, gp.GamePnl, name != "flyDes" && !name.StartsWith ("Arrow")));

		// The rescue: the citizen and the hospitals that Rescue (on the player) names.
		var rescue = Add<Rescue> (player);
		// A child of the player, inactive, so it follows the player wherever the player moves.
		rescue.Injured = Obj ("Injured", player, false);
		rescue.PickDes = Obj ("PickDes", null, false);
		rescue.Particles = Obj ("Particles");
		rescue.particle9 = Obj ("particle9");
		rescue.particle17 = Obj ("particle17");
		// Placed 40 units along z from level 1's base at (200, 10, 0).
		Add<IndicatorScript> (Touchable ("Citizen", null, new Vector3 (200f, 10f, 40f), true, "Rescue"));
		// Built as an EnemyAI with no money to drop, then switched off. All three hospitals hold
		// it as their Enemy.
		GameObject gangster = Enemy ("Gangster", null, new Vector3 (200f, 10f, -60f), false, null);
		gangster.SetActive (false);
		GameObject dropDes = Obj ("DroDes", null, false);
		var hospitals = new GameObject [3];
		for (int i = 0; i < 3; i++) {
			// Spaced 40 apart around x 200: i = 0 gives x 160, then 200 and 240, all at z -50.
			hospitals [i] = Touchable ("Hospital" + (i + 1), null, new Vector3 (200f + 40f * (i - 1), 10f, -50f));
			var h = Add<Hospital> (hospitals [i]);
			h.Injured = rescue.Injured;
			h.hospital = hospitals [i];
			h.Enemy = gangster;
			h.DroDes = dropDes;
		}
		rescue.hospital = hospitals [0];
		rescue.hospital2 = hospitals [1];
		rescue.hospital3 = hospitals [2];

		// A single money prefab, handed to every level's PoliceMan as the thing it drops.
		GameObject money = Host.Prefab (Touchable ("Money", null, Vector3.zero, true, "Money"));
		gp.PlayerPoints = new GameObject [20];
		// There are 20 levels, and level n's base is at x = 200n; for example, level 3 is at x
		// 600. PlayerPoints[n - 1] sits on that base, and the field "L" + n gets the level's root
		// by reflection.
		for (int n = 1; n <= 20; n++) {
			gp.PlayerPoints [n - 1] = At (Obj ("PlayerPoint" + n), new Vector3 (200f * n, 10f, 0f));
			typeof (GamePlay).GetField ("L" + n).SetValue (gp, LevelRoot (n, new Vector3 (200f * n, 10f, 0f), money));
		}
	}

	/// <summary>Level N's root, inactive until GamePlay turns it on: the same sample set for each level.</summary>
	static GameObject LevelRoot (int n, Vector3 b, GameObject money)
	{
		// The root is inactive, so its children are inactive in the hierarchy even though each of
		// them is created active.
		GameObject root = Obj ("L" + n, null, false);
		Enemy ("Enemy1", root, b + new Vector3 (0f, 0f, 10f), false, null);
		Enemy ("Enemy2", root, b + new Vector3 (0f, 0f, -30f), false, null);
		Enemy ("PoliceMan", root, b + new Vector3 (-5f, 0f, 0f), true, money);
		GameObject boss = Enemy ("Boss", root, b + new Vector3 (30f, 0f, 30f), false, null);
		boss.SetActive (false);
		GameObject des = Obj ("InGameDes", root, false);

		for (int i = 1; i <= 2; i++) {
			// Two rings are placed at x offsets of 50 and 100 from the base. Both share the
			// level's description object and boss, and only ring 1 gets an IndicatorScript.
			var ring = Add<Rings> (Touchable ("Ring" + i, root, b + new Vector3 (50f * i, 0f, 0f)));
			ring.InGameDes = des;
			ring.Enemy = boss;
			if (i == 1)
				Add<IndicatorScript> (ring.gameObject);
		}
		// FinalPoint starts hidden. All three Particles objects, FinalPoint itself included, name
		// it as their GreenPoint.
		GameObject final = Touchable ("FinalPoint", root, b + new Vector3 (0f, 20f, 60f), false);
		foreach (GameObject point in new [] { Touchable ("Point1", root, b + new Vector3 (-20f, 10f, 20f)), Touchable ("Point2", root, b + new Vector3 (-20f, 10f, 40f)), final }) {
			var p = Add<Particles> (point);
			p.InGameDes = des;
			p.GreenPoint = final;
		}
		GameObject pickup = Touchable ("HealthPickup", root, b + new Vector3 (5f, 0f, -5f));
		// The pickup names its own object as HealthC.
		Add<Health> (pickup).HealthC = pickup;

		GameObject car = Touchable ("Car", root, b + new Vector3 (-40f, 0f, 40f));
		for (int i = 1; i <= 4; i++)
			Add<wheelRotate> (Obj ("Wheel" + i, car));
		Add<NavMeshAgent> (car).speed = 5f;
		// The car walks between two points at speed 5, and the walker below walks between its own
		// two points at 1.5.
		Add<MoveObjects> (car).points = new [] { Point ("CarPoint1", root, b + new Vector3 (-40f, 0f, 60f)), Point ("CarPoint2", root, b + new Vector3 (-60f, 0f, 60f)) };

		GameObject walker = Touchable ("Walker", root, b + new Vector3 (40f, 0f, -38f));
		Add<Animator> (walker);
		Add<NavMeshAgent> (walker).speed = 1.5f;
		Add<HumanAI> (walker).Points = new [] { Point ("WalkPoint1", root, b + new Vector3 (40f, 0f, -30f)), Point ("WalkPoint2", root, b + new Vector3 (40f, 0f, -40f)) };

		Add<DrawGizmo> (At (Obj ("Marker", root), b + new Vector3 (0f, 0f, 5f)));
		return root;
	}

	static Transform Point (string name, GameObject root, Vector3 position) { return At (Obj (name, root), position).transform; }

	/// <summary>An EnemyAI or PoliceMan with its animator, agent, body, sounds and two attack colliders.</summary>
	static GameObject Enemy (string name, GameObject parent, Vector3 position, bool police, GameObject money)
	{
		// Every enemy is tagged "Enemy" and placed at an absolute position, whatever its parent
		// is.
		GameObject g = At (Obj (name, parent, true, "Enemy"), position);
		Add<CapsuleCollider> (g);
		// Gravity is off, so the body does not fall.
		Add<Rigidbody> (g).useGravity = false;
		Add<Animator> (g);
		Add<NavMeshAgent> (g);
		Add<bl_MiniMapItem> (g);
		// The cast to object gives the conditional a type. dynamic then lets one block set the
		// same-named fields on either a PoliceMan or an EnemyAI; a field that is missing on one of
		// them fails only at run time.
		dynamic e = police ? (object)Add<PoliceMan> (g) : Add<EnemyAI> (g);
		e.Health = 6;
		e.Male = true;
		e.Money = money;
		e.HitAudioSource = Add<AudioSource> (g);
		e.HitSound = Clip ("HitSound");
		e.HitSoundF = Clip ("HitSoundF");
		e.DeathSound = Clip ("DeathSound");
		e.DeathSoundF = Clip ("DeathSoundF");
		// Two inactive attack objects, each with its own collider and a TriggerEnter.
		var attacks = new GameObject [2];
		for (int i = 0; i < 2; i++) {
			attacks [i] = Obj ("Attack" + (i + 1), g, false);
			Add<Collider> (attacks [i]);
			Add<TriggerEnter> (attacks [i]);
		}
		e.AttackCollider = attacks;
		return g;
	}
}
