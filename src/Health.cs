/*
 * Pickup trigger: when a Player-tagged collider enters, hides HealthC and adds 10 to the CurrentHp
 * of the HealthSystem found at Start.
 */
using UnityEngine;
public class Health : MonoBehaviour
{
    private HealthSystem HS;
    public GameObject HealthC;
    void Start()
    {     
        HS = FindObjectOfType<HealthSystem>();
        
    }
    void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            HealthC.gameObject.SetActive(false);
            HS.CurrentHp += 10;
        }
    }
}
