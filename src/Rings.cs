/*
 * A ring that scores 30 once when a Player-tagged collider passes through it. It then removes its
 * indicator if it has one, destroys itself, plays a trigger sound and hides its minimap item. When
 * the shared score is exactly 60 afterwards, it reveals InGameDes and Enemy.
 */
using UnityEngine;

public class Rings : MonoBehaviour
{
    MoveBehaviour MoveBehaviourScript;
    public GameObject InGameDes;
    public GameObject Enemy;
    bool ScoreBool;
    // Use this for initialization
    void Start()
    {
        MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();

        ScoreBool = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag != "Player")
            return;
        if (ScoreBool)
        {
            GamePlay.Score = GamePlay.Score + 30;
        }
        // Only rings carrying an IndicatorScript are registered with OffScreenIndicator, so others
        // skip removal.
        if (gameObject.GetComponent<IndicatorScript>())
        {
            GamePlay.manager.GetComponent<Ralnetia.OffScreenIndicator>().RemoveIndicator(gameObject.transform);
        }
        ScoreBool = false;
        Destroy(gameObject, 0f);
        MoveBehaviourScript.triggerSoundT();
        gameObject.GetComponent<bl_MiniMapItem>().HideItem();

        // Exact equality fires only on the award that lands on 60. Starting from zero with only
        // 30-point awards, that is the second one.
        if (GamePlay.Score == 60)
        {
            InGameDes.gameObject.SetActive(true);
            Enemy.gameObject.SetActive(true);
        }
    }
}
