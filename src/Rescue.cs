/*
 * Keeps three hospital objects hidden until a Rescue-tagged collider enters this trigger. That
 * first entry scores 30 once and reveals PickDes, the hospitals and Injured. It hides three
 * particle objects and removes the rescued object's indicator, minimap item and the object itself.
 */
using UnityEngine;

public class Rescue : MonoBehaviour 
{
	MoveBehaviour MoveBehaviourScript;
	GameObject Player;

	public GameObject Injured;

	public GameObject hospital, Particles, particle9, particle17, hospital2, hospital3;

	public GameObject PickDes;
	
	bool ScoreBool;
 
  
    void Start () 
	{
		// MoveBehaviourScript must be found here before any trigger, since OnTriggerEnter plays
		// its sound without a null check.
		MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();

        ScoreBool = true;

        hospital.gameObject.SetActive(false);
        hospital2.gameObject.SetActive(false);
        hospital3.gameObject.SetActive(false);
    }
	
	
	void Update () 
	{
		
	}

	void OnTriggerEnter(Collider other)
	{
        if (other.gameObject.tag == "Rescue")
        {
            if (ScoreBool)
            {
                GamePlay.Score = GamePlay.Score + 30;
            }

            ScoreBool = false;

            PickDes.gameObject.SetActive(true);
				
				hospital.gameObject.SetActive (true);
				hospital2.gameObject.SetActive (true);
				hospital3.gameObject.SetActive (true);
				Injured.gameObject.SetActive (true);

				// "this." selects the Particles field, not the class of the same name.
				this.Particles.gameObject.SetActive (false);
				particle9.gameObject.SetActive (false);
				particle17.gameObject.SetActive (false);

				// The indicator and minimap item belong to the rescued object, so they are cleared
				// before Destroy runs at frame end.
				GamePlay.manager.GetComponent<Ralnetia.OffScreenIndicator>().RemoveIndicator(other.transform);
				other.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
				Destroy(other.gameObject);
				MoveBehaviourScript.MoneySoundE();
		}
	}

}
