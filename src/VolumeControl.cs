using UnityEngine;

public class VolumeControl : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
		
	

	}
 
	// Update is called once per frame
	void Update () 
	{
		
	}
}
