using UnityEngine;

public class Globalscorescript : MonoBehaviour {

	public GUISkin myguiskin;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Escape returns to the score menu. Unity also reports the Android back key as escape.
		if (Input.GetKeyDown ("escape"))
			Application.LoadLevel ("scoremenu");
	}
}
