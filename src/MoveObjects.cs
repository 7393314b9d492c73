/*
 * Drives a NavMeshAgent around the points array in a loop, moving to the next point whenever it
 * comes within half a unit of the current one. A trigger contact with a Player- or Enemy-tagged
 * collider stops the agent and the wheel spinners. Leaving that trigger starts them again.
 */
using UnityEngine;
using UnityEngine.AI;

public class MoveObjects : MonoBehaviour
{
    public Transform[] points;
    private int destPoint = 0;
    private NavMeshAgent agent;
    private Animation Anim;
    private wheelRotate wheelRotateScript;
    public bool Break;

    // Use this for initialization
    void Start()
    {
        wheelRotateScript= FindObjectOfType<wheelRotate>();
        agent = GetComponent<NavMeshAgent>();
        Anim= GetComponent<Animation>();
        // With autoBraking off, the agent keeps its speed into each waypoint instead of slowing,
        // so the hand-off to the next point stays smooth.
        agent.autoBraking = false;
        GotoNextPoint();
    }

    void GotoNextPoint()
    {
        if (points.Length == 0)
            return;

        agent.destination = points[destPoint].position;

        // The index wraps with modulo, so with three points the order is 0, 1, 2, 0 and so on.
        destPoint = (destPoint + 1) % points.Length;
    }

    void Update()
    {
        // Checking agent.enabled first skips path queries while a trigger has switched the agent
        // off.
        if (agent.enabled && !agent.pathPending && agent.remainingDistance < 0.5f)
            GotoNextPoint();

         
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag== "Player" || other.gameObject.tag == "Enemy")
        {
            // Expects at least four children, each with a wheelRotate. The one found by
            // FindObjectOfType is toggled separately.
            for (int i = 0; i < 4; i++) {

                transform.GetChild(i).GetComponent<wheelRotate>().enabled = false;

            }
            wheelRotateScript.enabled = false;
            agent.enabled = false;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Enemy")
        {
            for (int i = 0; i < 4; i++)
            {

                transform.GetChild(i).GetComponent<wheelRotate>().enabled = true;

            }
            wheelRotateScript.enabled = true;
            agent.enabled = true;
        }
    }

}
