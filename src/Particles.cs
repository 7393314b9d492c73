/*
 * A Player-tagged collider entering this trigger scores 30 once and removes this object's
 * off-screen indicator. It then destroys the object, plays a trigger sound and hides its minimap
 * item. On six level/score pairs read from PlayerPrefs "LevelNumber" and GamePlay.Score, it also
 * reveals InGameDes and GreenPoint.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Particles : MonoBehaviour
{
    MoveBehaviour MoveBehaviourScript;
    public GameObject InGameDes;
    public GameObject GreenPoint;
    bool ScoreBool;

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
        // Destruction is deferred, so a second trigger event this frame could reach here again.
        // ScoreBool keeps the award to one.
        if (ScoreBool)
        {
            GamePlay.Score = GamePlay.Score + 30;
        }
        ScoreBool = false;
        // These calls still work after Destroy(gameObject, 0f), since the object is removed only
        // after the current update.
        GamePlay.manager.GetComponent<Ralnetia.OffScreenIndicator>().RemoveIndicator(transform);
        Destroy(gameObject, 0f);
        MoveBehaviourScript.triggerSoundT();
        gameObject.GetComponent<bl_MiniMapItem>().HideItem();

        // The check uses the score after this award. If only 30-point awards were counted, 210 on
        // level 3 would mean seven of them.
        if ((PlayerPrefs.GetInt("LevelNumber") == 3 && GamePlay.Score == 210)
            || (PlayerPrefs.GetInt("LevelNumber") == 11 && GamePlay.Score == 330)
            || (PlayerPrefs.GetInt("LevelNumber") == 13 && GamePlay.Score == 510)
            || (PlayerPrefs.GetInt("LevelNumber") == 7 && GamePlay.Score == 60)
            || (PlayerPrefs.GetInt("LevelNumber") == 16 && GamePlay.Score == 690)
            || (PlayerPrefs.GetInt("LevelNumber") == 20 && GamePlay.Score == 690)
            )
        {
            InGameDes.gameObject.SetActive(true);
            GreenPoint.gameObject.SetActive(true);
        }

    }

}
