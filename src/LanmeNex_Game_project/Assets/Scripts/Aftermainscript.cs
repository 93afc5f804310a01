/*
 * Runs the end-of-game screen and a five-place high-score table. Awake loads saved names and
 * scores, then Start places MainScript.score into the first slot it beats and records that slot in
 * i. While firsttime is set, OnGUI shows the score and, for a new entry, a name box tied to that
 * slot. Continue is accepted only once a real name is typed, and the name and score then go to
 * aftergameglobalscript. Afterwards each of the three menu buttons writes the table back to
 * PlayerPrefs before leaving.
 */
using UnityEngine;

public class Aftermainscript : MonoBehaviour {

	public GUISkin myguiskin;
	/// <summary>
	/// Text bound to the name box; textFieldStringcopy keeps the prompt unchanged so OnGUI can tell
	/// whether anything new was typed.
	/// </summary>
	public string textFieldString = "Enter your name for high score";
	public string textFieldStringcopy = "Enter your name for high score";
	public string empty = string.Empty;
	/// <summary>
	/// True during the name-entry phase of OnGUI, false once the restart, menu and quit buttons are
	/// shown.
	/// </summary>
	public bool firsttime;
	/// <summary>
	/// Latches a click on Continue across OnGUI passes; cleared when the typed name is rejected, so
	/// the player must click again.
	/// </summary>
	public bool keypressed;
	/// <summary>
	/// Index 0 to 4 of the slot the new score took in Start, or -1 for none.
	/// </summary>
	public int i;

	public int score1;
	public int score2;
	public int score3;
	public int score4;
	public int score5;

	public string textFieldString1 = "Enter your name for high score";
	public string textFieldString2 = "Enter your name for high score";
	public string textFieldString3 = "Enter your name for high score";
	public string textFieldString4 = "Enter your name for high score";
	public string textFieldString5 = "Enter your name for high score";

	// Use this for initialization
	public virtual void Awake ()
	{
		// Set existing PlayerPrefs, or defaults if not avoiding null reference error
		if (PlayerPrefs.HasKey("Username1"))
			getUserPrefs();
	}

	// Fetch and set preferences
	public virtual void getUserPrefs (){
		// Awake calls this only when Username1 is saved; otherwise names keep the prompt and
		// scores stay 0, so any positive score enters the table.
		textFieldString1 = PlayerPrefs.GetString("Username1");
		textFieldString2 = PlayerPrefs.GetString("Username2");
		textFieldString3 = PlayerPrefs.GetString("Username3");
		textFieldString4 = PlayerPrefs.GetString("Username4");
		textFieldString5 = PlayerPrefs.GetString("Username5");

		score1 = PlayerPrefs.GetInt("score1");
		score2 = PlayerPrefs.GetInt("score2");
		score3 = PlayerPrefs.GetInt("score3");
		score4 = PlayerPrefs.GetInt("score4");
		score5 = PlayerPrefs.GetInt("score5");

	}

	// Save current preferences
	public virtual void saveUserPrefs (){
		// Called only from the menu-phase buttons, so the table changed in Start is stored only
		// when one of them is clicked.
		PlayerPrefs.SetString("Username1",textFieldString1);
		PlayerPrefs.SetString("Username2",textFieldString2);
		PlayerPrefs.SetString("Username3",textFieldString3);
		PlayerPrefs.SetString("Username4",textFieldString4);
		PlayerPrefs.SetString("Username5",textFieldString5);

		PlayerPrefs.SetInt("score1",score1);
		PlayerPrefs.SetInt("score2",score2);
		PlayerPrefs.SetInt("score3",score3);
		PlayerPrefs.SetInt("score4",score4);
		PlayerPrefs.SetInt("score5",score5);

		
		PlayerPrefs.Save();
	}

	// Use this for initialization
	public virtual void Start () {

		firsttime = true;
		keypressed = false;
		// Stays -1 when the score beats no slot, which makes OnGUI skip name entry.
		i = -1;
		robotscript.playing = false;
		

		// The first slot from the top that is strictly lower gets the score; entries below move
		// down one and the fifth drops out. With 50, 40, 30, 20, 10 and a score of 35, the third
		// branch gives 50, 40, 35, 30, 20 and i = 2.
		if (score1 < MainScript.score) {
				score5 = score4;
				score4 = score3;
				score3 = score2;
				score2 = score1;
				textFieldString5 = textFieldString4;
				textFieldString4 = textFieldString3;
				textFieldString3 = textFieldString2;
				textFieldString2 = textFieldString1;
				// The new slot's name is not cleared here; OnGUI overwrites it from the name box
				// on every pass.
				score1 = MainScript.score;
				i = 0;

			} 
		else if (score2 < MainScript.score) {
				score5 = score4;
				score4 = score3;
				score3 = score2;
				textFieldString5 = textFieldString4;
				textFieldString4 = textFieldString3;
				textFieldString3 = textFieldString2;
				score2 = MainScript.score;
				i = 1;
			} 
		else if (score3 < MainScript.score) {
				score5 = score4;
				score4 = score3;
				textFieldString5 = textFieldString4;
				textFieldString4 = textFieldString3;
				score3 = MainScript.score;
				i = 2;
			} 
		else if (score4 < MainScript.score) {
				score5 = score4;
				textFieldString5 = textFieldString4;
				score4 = MainScript.score;
				i = 3;
			}	
		 else if (score5 < MainScript.score) {
				score5 = MainScript.score;
				i = 4;
			}	
	}
	
	// Update is called once per frame
	public virtual void Update () {

		// Checked every frame, so music stops when sound is off and restarts when it is on but not
		// playing.
		if (optionsscript.soundoff == true)
						audio.Stop ();
				else if (audio.isPlaying == false)
						audio.Play ();
	}

	public virtual void OnGUI ()
	{
		
		GUI.skin = myguiskin;
		
		// Font sizes follow the screen width: at 800 pixels, button text is 20 and label text 22
		// after integer division.
		GUI.skin.button.fontSize = Screen.width/40;
		GUI.skin.label.fontSize = Screen.width/36;
		
		if (firsttime == true) {
			GUI.Label (new Rect(Screen.width/2 - Screen.width/20, Screen.height/10, Screen.width/2, Screen.height/10),"Your Score     "+MainScript.score);
			if (GUI.Button (new Rect(Screen.width*3/4 + Screen.width/15, Screen.height/2, Screen.width/7, Screen.height/6), "Continue"))
				keypressed = true;
			// No new entry, so the menu buttons appear from the next pass.
			if(i == -1)
				firsttime = false;
			else if (i == 0){
				// The box's current text becomes the slot's name on every pass, even the unchanged
				// prompt, until a name is accepted.
				textFieldString = GUI.TextField (new Rect (Screen.width/4, Screen.height/2, Screen.width/2, Screen.height/6), textFieldString);
				textFieldString1 = textFieldString;
				if (keypressed == true){
					// Accept only a name that is neither the prompt nor empty; acceptance starts
					// the menu phase and hands the name and this run's score to
					// aftergameglobalscript.
					if (!textFieldString1.Equals (textFieldStringcopy) && !textFieldString1.Equals (empty)){
                		firsttime = false;
						aftergameglobalscript.playerName = textFieldString1;
						aftergameglobalscript.totalScore = MainScript.score;
					}
					else
						keypressed = false;
				}
			}
			else if (i == 1){
				textFieldString = GUI.TextField (new Rect (Screen.width/4, Screen.height/2, Screen.width/2, Screen.height/6), textFieldString);
				textFieldString2 = textFieldString;
				if (keypressed == true){
					if (!textFieldString2.Equals (textFieldStringcopy) && !textFieldString2.Equals (empty)){
						firsttime = false;
						aftergameglobalscript.playerName = textFieldString2;
						aftergameglobalscript.totalScore = MainScript.score;
					}
					else
                		keypressed = false;
				}
			}
			else if (i == 2){
				textFieldString = GUI.TextField (new Rect (Screen.width/4, Screen.height/2, Screen.width/2, Screen.height/6), textFieldString);
				textFieldString3 = textFieldString;
				if (keypressed == true){
					if (!textFieldString3.Equals (textFieldStringcopy) && !textFieldString3.Equals (empty)){
                		firsttime = false;
						aftergameglobalscript.playerName = textFieldString3;
						aftergameglobalscript.totalScore = MainScript.score;
					}
					else
						keypressed = false;
				}
			}	
			else if (i == 3){
				textFieldString = GUI.TextField (new Rect (Screen.width/4, Screen.height/2, Screen.width/2, Screen.height/6), textFieldString);
				textFieldString4 = textFieldString;
				if (keypressed == true){
					if (!textFieldString4.Equals (textFieldStringcopy) && !textFieldString4.Equals (empty)){
						firsttime = false;
						aftergameglobalscript.playerName = textFieldString4;
						aftergameglobalscript.totalScore = MainScript.score;
					}
					else
                		keypressed = false;
				}
			}	
			else if (i == 4){
				textFieldString = GUI.TextField (new Rect (Screen.width/4, Screen.height/2, Screen.width/2, Screen.height/6), textFieldString);
				textFieldString5 = textFieldString;
				if (keypressed == true){
					if (!textFieldString5.Equals (textFieldStringcopy) && !textFieldString5.Equals (empty)){
                		firsttime = false;
						aftergameglobalscript.playerName = textFieldString5;
						aftergameglobalscript.totalScore = MainScript.score;
					}
					else
						keypressed = false;
				}
			}
		}
		else {
			GUI.Label (new Rect(Screen.width/2 - Screen.width/20, Screen.height/10, Screen.width/2, Screen.height/10),"Your Score     "+MainScript.score);
			if (GUI.Button (new Rect(Screen.width/2 - Screen.width/15, Screen.height/2 - Screen.height/5, Screen.width/5, Screen.height/10), "Restart Game")){
				// Each button saves first, since loading another scene or quitting ends this
				// screen.
				saveUserPrefs ();
				Application.LoadLevel ("sleepyscene");
			}
			if (GUI.Button (new Rect(Screen.width/2 - Screen.width/15, Screen.height/2, Screen.width/5, Screen.height/10), "Main Menu")){
				saveUserPrefs ();
				Application.LoadLevel ("mainmenu");
			}
			if (GUI.Button (new Rect(Screen.width/2 - Screen.width/15, Screen.height/2 + Screen.height/5, Screen.width/5, Screen.height/10), "Quit")){
				saveUserPrefs ();
                Application.Quit();
			}
		}
	}
}
