/*
 * When this trigger touches an Enemy-tagged object while MoveBehaviour.IsFightKick is set, it
 * deals kick damage and spawns PunchParticle at this position. Targets without an EnemyAI are
 * handled as PoliceMan.
 */
using UnityEngine;

public class PlayerKickP : MonoBehaviour
{
    public ParticleSystem PunchParticle;

    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Enemy" && MoveBehaviour.IsFightKick)
        {
            if (Other.gameObject.GetComponent<EnemyAI>())
            {
                Other.gameObject.GetComponent<EnemyAI>().gotHit();
                Other.gameObject.GetComponent<EnemyAI>().HitSoundPlay();
                // Health drops by 3 only after gotHit has run, so gotHit still sees the earlier
                // value. A PoliceMan at 3 health therefore plays its hit reaction and dies on its
                // next Update.
                Other.gameObject.GetComponent<EnemyAI>().Health -= 3;
            }
            else
            {
                Other.gameObject.GetComponent<PoliceMan>().gotHit();
                Other.gameObject.GetComponent<PoliceMan>().HitSoundPlay();
                Other.gameObject.GetComponent<PoliceMan>().Health -= 3;
            }
            Instantiate(PunchParticle, transform.position, transform.rotation);



        }

    }
}
