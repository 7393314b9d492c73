/*
 * When the player touches a Money-tagged trigger, this adds 30 to the shared GamePlay.Score and
 * spawns PS two units above this object. It then hides and destroys the pickup and plays a sound
 * through the MoveBehaviour found at Start.
 */
using UnityEngine;

public class Money : MonoBehaviour
{
    MoveBehaviour MoveBehaviourScript;
    public ParticleSystem PS;

    // Use this for initialization
    void Start()
    {
        MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Money")
        {
            GamePlay.Score = GamePlay.Score + 30;
            Instantiate(PS, new Vector3(transform.position.x, transform.position.y + 2, transform.position.z), transform.rotation);
            // The minimap item is hidden before Destroy because Destroy only takes effect at the
            // end of the frame.
            other.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            Destroy(other.gameObject);
            MoveBehaviourScript.MoneySoundE();
        }
    }
}
