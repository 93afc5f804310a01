/*
 * Draws a fixed help and about screen with Unity's immediate-mode GUI. Every label is rebuilt on
 * each OnGUI call, with positions and font sizes scaled from the current screen size. Update keeps
 * the background audio in step with optionsscript.soundoff and returns to the main menu scene on
 * Escape.
 */
using UnityEngine;

public class HelpandAboutScript : MonoBehaviour {

	/// <summary>
	/// Skin set from the Inspector and applied at the start of every OnGUI pass.
	/// </summary>
	public GUISkin myguiskin;
	// Use this for initialization
	public virtual void Awake () {
		
	}
	public virtual void Start () {

	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (optionsscript.soundoff == true)
			audio.Stop ();
		else if (audio.isPlaying == false)
			audio.Play ();
		// Escape is checked every frame, whatever the sound setting.
		if (Input.GetKeyDown ("escape"))
			Application.LoadLevel ("mainmenu");
	}

	public virtual void OnGUI ()
	{
		
		GUI.skin = myguiskin;
		
		// Font sizes follow screen width after integer division: at 1280 pixels, buttons get 32
		// and labels 35.
		GUI.skin.button.fontSize = Screen.width/40;
		GUI.skin.label.fontSize = Screen.width/36;
		GUI.Label (new Rect(Screen.width/2 - Screen.width/30, Screen.height/35, Screen.width/5, Screen.height/10),"Help & About");
		GUI.Label (new Rect(Screen.width/2 , Screen.height/10, Screen.width/5, Screen.height/10),"Help");
		// Help lines start at one sixth of the height and step down by height/15; at 720 pixels
		// high they sit at 120, 168, 216 and so on.
		GUI.Label (new Rect(Screen.width/40 , Screen.height/6, Screen.width - Screen.width/40, Screen.height/10),"Travel through universe escaping obstacles, destroying space probes for high scores.");
		GUI.Label (new Rect(Screen.width/40 , Screen.height/6 + Screen.height/15, Screen.width - Screen.width/40, Screen.height/10),"Change the mode of gameplay between classic touch and accelerometer in options section.");
		GUI.Label (new Rect(Screen.width/40 , Screen.height/6 + Screen.height/15 * 2, Screen.width - Screen.width/40, Screen.height/10),"Touch on the left side of the screen to move the robot left in classic mode.");
		GUI.Label (new Rect(Screen.width/40 , Screen.height/6 + Screen.height/15 * 3, Screen.width - Screen.width/40, Screen.height/10),"Touch on the right side of the screen to move the robot right in classic mode.");
		GUI.Label (new Rect(Screen.width/40 , Screen.height/6 + Screen.height/15 * 4, Screen.width - Screen.width/40, Screen.height/10),"Collect bullets while flying in the universe. Touch the middle portion of the screen to fire.");
		GUI.Label (new Rect(Screen.width/40 , Screen.height/6 + Screen.height/15 * 5, Screen.width - Screen.width/40, Screen.height/10),"You need to hit the space probe 3 times to destroy it.");
		GUI.Label (new Rect(Screen.width/40 , Screen.height/6 + Screen.height/15 * 6, Screen.width - Screen.width/40, Screen.height/10),"Player robot explodes if it is hit by the enemy 4 times or if it hits obstacle.");
		// The About block continues the same step from index 7 onward, below the seventh help
		// line.
		GUI.Label (new Rect(Screen.width/2 , Screen.height/6 + Screen.height/15 * 7, Screen.width/5, Screen.height/10),"About");
		GUI.Label (new Rect(Screen.width/2 - Screen.width/11 , Screen.height/6 + Screen.height/15 * 8, Screen.width, Screen.height/10),"Developed by: Dalbevan Studios");
		GUI.Label (new Rect(Screen.width/2 - Screen.width/30 , Screen.height/6 + Screen.height/15 * 9, Screen.width, Screen.height/10),"Version: 1.0.0");
		GUI.Label (new Rect(Screen.width/2 - Screen.width/4 , Screen.height/6 + Screen.height/15 * 10, Screen.width, Screen.height/10),"Customer Service: Send email to support@jouerstudios.example");
	}
}
