using UnityEngine;

public class IndicatorScript : MonoBehaviour {

	void Start () {
		// Needs GamePlay.manager, which is set in GamePlay's Awake and so before this Start. The
		// manager's object must carry a Ralnetia.OffScreenIndicator.
		GamePlay.manager.gameObject.GetComponent<Ralnetia.OffScreenIndicator> ().AddIndicator (transform , 0);
	}

	void Update () {

	}
}
