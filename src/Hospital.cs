/*
 * Goal trigger that registers an off-screen indicator for itself at Start. When the Player enters,
 * it awards score once, plays sounds, shows Enemy and DroDes, hides hospital and Injured, then
 * removes its indicator and destroys itself.
 */
using UnityEngine;

public class Hospital : MonoBehaviour
{
    private bool ScoreBool;
    
    private MoveBehaviour MoveBehaviourScript;
    private GameObject Player;
    public GameObject Injured;
    public GameObject hospital, Enemy, DroDes;
    // Start is called before the first frame update
    void Start()
    {
        GamePlay.manager.gameObject.GetComponent<Ralnetia.OffScreenIndicator>().AddIndicator(transform, 0);

        MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
        ScoreBool = true;
        hospital.gameObject.SetActive(true);

    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // ScoreBool makes sure repeated trigger entries before destruction add the 30 points
            // only once.
            if (ScoreBool)
            {
                GamePlay.Score += 30;
            }
            ScoreBool = false;
            MoveBehaviourScript.triggerSoundT();
            Enemy.gameObject.SetActive(true);
            DroDes.gameObject.SetActive(true);
            hospital.gameObject.SetActive(false);
            Injured.gameObject.SetActive(false);
            GamePlay.manager.gameObject.GetComponent<Ralnetia.OffScreenIndicator>().RemoveIndicator(transform);
            // Destroy with a delay of 0 still runs at the end of the frame, so the bl_MiniMapItem
            // and sound calls below still work.
            Destroy(gameObject, 0);
            gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            MoveBehaviourScript.MoneySoundE();
        }
    }

}
