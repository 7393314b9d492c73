using UnityEngine;

public class DrawGizmo : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        

    }
    /// <summary>
    /// Editor-only marker: a yellow sphere of radius 1 at this object's position.
    /// </summary>
    private void OnDrawGizmos()
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawSphere(transform.position, 1f);
        }
}
