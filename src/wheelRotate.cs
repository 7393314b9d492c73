using UnityEngine;

public class wheelRotate : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
          
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(7f, 0f, 0f);
    }
}
