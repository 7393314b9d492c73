/*
 * Drives a melee enemy that chases the object tagged Player with a NavMeshAgent, chooses run or
 * kick-punch animations from the squared distance and the player's height, and plays out a death
 * sequence when Health reaches zero. Each Update first consumes a pending hit flag set by gotHit,
 * then steers while alive, then handles death. Death runs once, since it sets Death and disables
 * this component. Hit and death sounds pick male or female clips, and audiocheck throttles the hit
 * sound played from gotHit.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyAI : MonoBehaviour {


	public Transform Player;
	public Animator EnemyAnimator;
	public NavMeshAgent agent;
	public Rigidbody EnemyRigdbody;
	public bool once = false;
	public bool Death = false;
	public bool follow = false;
	public bool IsHit = false;
	public bool ScoreAd = true;
	public int Health;

	public AudioClip HitSound;
	public AudioClip DeathSound;
	public AudioClip DeathSoundF;
	public AudioClip HitSoundF;
	public AudioSource HitAudioSource;
	public bool audiocheck = true;

	public GameObject Money;

	GamePlay GameplayScript;
	public bool Male, Female;

	private float SqrMag;

	public GameObject[] AttackCollider;


	// Use this for initialization
	void Start () {
		// Player must exist with the "Player" tag, or the next lookup throws.
		GameplayScript = FindObjectOfType<GamePlay>();
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		EnemyAnimator = GetComponent<Animator>();
		agent = GetComponent<NavMeshAgent>();
		EnemyRigdbody = GetComponent<Rigidbody>();

		follow = IsHit = Death = false;
		audiocheck = true;
		ScoreAd = true;
	}

	// Update is called once per frame
	void Update () {



		if (IsHit && Death == false) {
			EnemyAnimator.SetBool("Run", false);
			EnemyAnimator.SetBool("KickPunch", false);
			// Fires the Hit trigger and clears IsHit in the same frame, so each gotHit call yields
			// one trigger.
			EnemyAnimator.SetTrigger("Hit");
            if (once)
            {
				once = false;

			}		
			
				IsHit = false;
			
		}


		if (Health > 0 && Death == false) {

			

			agent.SetDestination(Player.position);

			// Squared distance avoids a square root: 500 is about 22.4 units, 150 about 12.2, 5
			// about 2.24. Values from 150 up to 500 match no branch, so speed and animator flags
			// keep their previous values.
			SqrMag = (Player.position - transform.position).sqrMagnitude;

			if (SqrMag >= 500) {
				EnemyAnimator.SetBool("Run", false);
				EnemyAnimator.SetBool("KickPunch", false);
				agent.speed = 0;
			} else if (SqrMag > 5 && SqrMag < 150) {
				agent.speed = 5;

				// Both SpiderFly cases are listed for each band, so this passes when IsHit is
				// false and the player's y lies in 9–25, 29–32 or 35–38.
				if ((IsHit == false && FlyBehaviour.SpiderFly == true && Player.transform.position.y > 9 && Player.transform.position.y < 25) || (IsHit == false && FlyBehaviour.SpiderFly == false && Player.transform.position.y > 9 && Player.transform.position.y < 25) || (IsHit == false && FlyBehaviour.SpiderFly == true && Player.transform.position.y > 29 && Player.transform.position.y < 32) || (IsHit == false && FlyBehaviour.SpiderFly == false && Player.transform.position.y > 29 && Player.transform.position.y < 32) || (IsHit == false && FlyBehaviour.SpiderFly == true && Player.transform.position.y > 35 && Player.transform.position.y < 38) || (IsHit == false && FlyBehaviour.SpiderFly == false && Player.transform.position.y > 35 && Player.transform.position.y < 38)) {
					EnemyAnimator.SetBool("Run", true);
					EnemyAnimator.SetBool("KickPunch", false);
				
				} else {
					agent.speed = 0;
					EnemyAnimator.SetBool("Run", false);
					EnemyAnimator.SetBool("KickPunch", false);
				}

			}
			else if ((SqrMag <= 5 && FlyBehaviour.SpiderFly == true) || (SqrMag <= 5 && FlyBehaviour.SpiderFly == false)) {

				agent.speed = 0;

				if (IsHit == false || (SqrMag > 5 && FlyBehaviour.SpiderFly == false && Player.position.y < 1 && SqrMag < 3)) {
					transform.LookAt(Player.position);
					EnemyAnimator.SetBool("Run", false);
					EnemyAnimator.SetBool("KickPunch", true);
				} else {
					EnemyAnimator.SetBool("Run", false);
					EnemyAnimator.SetBool("KickPunch", false);
				}

			}


		}


		// Requiring IsHit false delays death by a frame if a hit is still pending.
		if (Health <= 0 && IsHit == false && Death == false) {
			IsHit = false;
			once = true;
			Death = true;
			agent.enabled = false;
			EnemyAnimator.SetBool("Run", false);
			EnemyAnimator.SetBool("KickPunch", false);
			DeathSoundpPlay();
			EnemyRigdbody.useGravity = true;
			GetComponent<CapsuleCollider>().direction = 2;
			EnemyAnimator.SetTrigger("Death");
			GetComponent<bl_MiniMapItem>().HideItem();
			GetComponent<EnemyAI>().enabled = false;
			Destroy(gameObject, 5f);
			// GamePlay's enemy count drops and, while ScoreAd is true, the shared score gains 30.
			GameplayScript.TotalEnemy = GameplayScript.TotalEnemy - 1;
			if (ScoreAd == true) {

				GamePlay.Score = GamePlay.Score + 30;

			}
			ScoreAd = false;

		}

	}
	public void gotHit()
	{
         // Hits on a dead enemy set no flags and play no sound.
         if (Health > 0)
         {
            IsHit = true;
			once = true;
			// audiocheck is true again only after a male sound method runs, so female enemies play
			// this hit sound once.
			if(audiocheck==true)
			{
				HitAudioSource.PlayOneShot(HitSound);
				audiocheck = false;
			}
			
		}
		
		
	}

    public void HitSoundPlay()
	{
		if(Male == true)
		{
			audiocheck = true;
			HitAudioSource.PlayOneShot(HitSound);
		}
		else
		{
			HitAudioSource.PlayOneShot(HitSoundF);
		}
		
	}

	public void DeathSoundpPlay()
	{
		if (Male == true)
		{
			audiocheck = true;
			HitAudioSource.PlayOneShot(DeathSound);
		}
		else
		{
			HitAudioSource.PlayOneShot(DeathSoundF);
		}
		
	}

	public void FncAttack(bool isOn)
	{
		// AttackCollider needs at least two entries; both are toggled together.
		AttackCollider[0].SetActive(isOn);
		AttackCollider[1].SetActive(isOn);

	}

}
