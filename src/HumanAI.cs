/*
 * Loops a NavMeshAgent through Points, picking the next point once the path is computed and the
 * agent is within 0.7 units.
 */
using UnityEngine;
using UnityEngine.AI;
public class HumanAI : MonoBehaviour
{ 
    public Transform[] Points;
    private Animator Anim;
    private int DestPoint;

    private NavMeshAgent agent;

    void Start()
    {
        Anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        NextPoint();
    }

    void Update()
    {
        if (!agent.pathPending && agent.remainingDistance < 0.7f)
        {
            NextPoint();
        }

    }

    void NextPoint()
    {
        // With no points the agent keeps whatever destination it had.
        if (Points.Length == 0)
            return;
        agent.destination = Points[DestPoint].position;
        // Wraps the index: with 3 points the order is 0, 1, 2, 0.
        DestPoint = (DestPoint + 1) % Points.Length;
    }
}
