/*
 * Runs the options screen, where two buttons flip the static sound and control-mode flags that
 * other scripts can read. Each frame Update starts or stops this object's audio to match the sound
 * flag, and escape asks for "mainmenu".
 */
using UnityEngine;

public class optionsscript : MonoBehaviour {

	public GUISkin myguiskin;
	public static bool soundoff;
	public static int mode;

	// Update is called once per frame
	public virtual void Update () {
		if (soundoff == true)
			audio.Stop ();
		else if (audio.isPlaying == false)
			audio.Play ();
		if (Input.GetKeyDown ("escape"))
			Application.LoadLevel ("mainmenu");
	}

	public virtual void OnGUI ()
	{
		
		GUI.skin = myguiskin;
		
		GUI.skin.button.fontSize = Screen.width/40;
		GUI.skin.label.fontSize = Screen.width/36;
		GUI.Label (new Rect(Screen.width/2 - Screen.width/30, Screen.height/35, Screen.width/5, Screen.height/10),"Options");
		if (GUI.Button (new Rect(Screen.width/2 - Screen.width/15, Screen.height/2 - Screen.height/5, Screen.width/5, Screen.height/10), soundoff ? "Sound Off" : "Sound On"))
			soundoff = !soundoff;
		if (GUI.Button (new Rect(Screen.width/2 - Screen.width/15, Screen.height/2, Screen.width/5, Screen.height/10), mode == 1 ? "Accelerometer" : "Classic"))
			mode = 1 - mode;
	}
}
