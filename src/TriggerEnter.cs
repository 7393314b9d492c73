using UnityEngine;

public class TriggerEnter : MonoBehaviour
{

    MoveBehaviour MoveBehaviourScript;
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
        if (other.gameObject.tag == "Player")
        {
            MoveBehaviourScript.PlayerHit();
        }
    }
}
