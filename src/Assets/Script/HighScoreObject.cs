/*
 * Shows a five-row high-score table whose names and scores come from PlayerPrefs. Awake loads all
 * ten values only when the "Username1" key exists; otherwise the fields keep their serialized
 * values. Update keeps the attached AudioSource in step with optionsscript.soundoff and returns to
 * the "scoremenu" scene on Escape. OnGUI redraws the table every GUI pass, sizing fonts and
 * positions from the current screen size. A row shows its name and score only when that score is
 * above zero, and dashes otherwise.
 */
using UnityEngine;

using System;
using System.Text;


[Serializable]
public class HighScoreObject : MonoBehaviour
{
	public GUISkin myguiskin;

    public int i;

    /// <summary>
    /// Scores for ranks 1 to 5. A value of zero or below makes OnGUI draw "---" in place of both
    /// the name and the score for that rank.
    /// </summary>
    public int score1, score2, score3, score4, score5;

    /// <summary>
    /// Name for rank 1. It is overwritten from the "Username1" key when Awake finds that key; the
    /// other four names follow the same pattern with keys 2 to 5.
    /// </summary>
    public string textFieldString1 = "Enter your name for high score";
                	
    public string textFieldString2 = "Enter your name for high score";
	
    public string textFieldString3 = "Enter your name for high score";

    public string textFieldString4 = "Enter your name for high score";
	
    public string textFieldString5 = "Enter your name for high score";
	
	/// <summary>
	/// Only "Username1" is checked. When it exists, all ten keys are read, and any key that is
	/// absent comes back as the PlayerPrefs default of an empty string or 0.
	/// </summary>
	public virtual void Awake()
	{
        if (PlayerPrefs.HasKey("Username1"))
        getUserPrefs();
	}

    public virtual void getUserPrefs()
    {
        textFieldString1  = PlayerPrefs.GetString("Username1");
        
        textFieldString2 =  PlayerPrefs.GetString("Username2");
        
        textFieldString3 =  PlayerPrefs.GetString("Username3");
        
        textFieldString4 =  PlayerPrefs.GetString("Username4");
        
        textFieldString5 =  PlayerPrefs.GetString("Username5");

        score1 = PlayerPrefs.GetInt("score1");

        score2 = PlayerPrefs.GetInt("score2");

        score3 = PlayerPrefs.GetInt("score3");

        score4 = PlayerPrefs.GetInt("score4");

        score5 = PlayerPrefs.GetInt("score5");
    }
	
	public virtual void Start()
	{
		
	}
	
	/// <summary>
	/// While sound is off the source is stopped every frame. Otherwise Play is called only when
	/// nothing is playing, so the clip is not restarted each frame.
	/// </summary>
	public virtual void Update()
	{
        if (optionsscript.soundoff == true)
        audio.Stop();
        else if (!audio.isPlaying)
    	audio.Play();

        if (Input.GetKeyDown("escape"))
        {
        Application.LoadLevel("scoremenu");
        }
	}
	
	/// <summary>
	/// Font sizes use integer division of the screen width. For example, at 1280 pixels wide
	/// buttons get 32 and labels get 35.
	/// </summary>
	public virtual void OnGUI()
	{
	GUI.skin = myguiskin;
	GUI.skin.button.fontSize = Screen.width / 40;
	GUI.skin.label.fontSize = Screen.width / 36;
	
	GUI.Label(new Rect(Screen.width / 2 - Screen.width / 30, Screen.height / 20,Screen.width / 5, Screen.height / 10),"High Scores");
	
    // Rows start at a quarter of the screen height and are spaced one eighth apart. Columns sit at
    // width/3 for the rank, width/3 + width/30 for the name, and width/3 + 3*width/10 for the
    // score. At 1280x720 that gives x = 426, 468 and 810, and row 1 sits at y = 180.
    if (score1 > 0 )
	    {
        GUI.Label(new Rect(Screen.width/3 , Screen.height/4,Screen.width / 5,Screen.height / 8),"1.");

        GUI.Label(new Rect(Screen.width/3 + Screen.width / 30, Screen.height/4,Screen.width / 5,Screen.height / 8),string.Empty+textFieldString1);

        // Concatenating with string.Empty turns the int score into label text.
        GUI.Label(new Rect(Screen.width/3 + Screen.width / 10 * 3, Screen.height/4,Screen.width / 5,Screen.height / 8),string.Empty+score1);
	    }
    else
        {
        GUI.Label(new Rect(Screen.width/3 , Screen.height/4,Screen.width / 5,Screen.height / 8),"1.");

        GUI.Label(new Rect(Screen.width/3 + Screen.width / 30, Screen.height/4,Screen.width / 5,Screen.height / 8),"---");

        GUI.Label(new Rect(Screen.width/3 + Screen.width / 10 * 3, Screen.height/4,Screen.width / 5,Screen.height / 8),"---");
        }
        
	// Row 2 is offset by one row height, Screen.height/8, which is 270 at 720 pixels tall.
	if (score2 > 0)
	    {
        GUI.Label(new Rect(Screen.width/3 , Screen.height/4 + Screen.height/8,Screen.width / 5,Screen.height / 8),"2.");
        
        GUI.Label(new Rect(Screen.width/3 + Screen.width / 30, Screen.height/4 + Screen.height/8,Screen.width / 5,Screen.height / 8),string.Empty+textFieldString2);

        GUI.Label(new Rect(Screen.width/3 + Screen.width / 10*3, Screen.height/4 + Screen.height/8,Screen.width / 5,Screen.height / 8),string.Empty+score2);
	    }
	else
	    {
        GUI.Label(new Rect(Screen.width/3 , Screen.height/4 + Screen.height/8,Screen.width / 5,Screen.height / 8),"2.");
        
        GUI.Label(new Rect(Screen.width/3 + Screen.width / 30, Screen.height/4 + Screen.height/8,Screen.width / 5,Screen.height / 8),"---");

        GUI.Label(new Rect(Screen.width/3 + Screen.width / 10*3, Screen.height/4 + Screen.height/8,Screen.width / 5,Screen.height / 8),"---");
	    }
	if (score3 > 0)
	    {
        GUI.Label(new Rect(Screen.width/3 , Screen.height/4 + Screen.height/8 * 2,Screen.width / 5,Screen.height / 8),"3.");
        
        GUI.Label(new Rect(Screen.width/3 + Screen.width / 30, Screen.height/4 + Screen.height/8 * 2,Screen.width / 5,Screen.height / 8),string.Empty+textFieldString3);

        GUI.Label(new Rect(Screen.width/3 + Screen.width / 10*3, Screen.height/4 + Screen.height/8 * 2,Screen.width / 5,Screen.height / 8),string.Empty+score3);
	    }
	else
	    {
        GUI.Label(new Rect(Screen.width/3 , Screen.height/4 + Screen.height/8 *2,Screen.width / 5,Screen.height / 8),"3.");
        
        GUI.Label(new Rect(Screen.width/3 + Screen.width / 30, Screen.height/4 + Screen.height/8 * 2,Screen.width / 5,Screen.height / 8),"---");

        GUI.Label(new Rect(Screen.width/3 + Screen.width / 10*3, Screen.height/4 + Screen.height/8 * 2,Screen.width / 5,Screen.height / 8),"---");
        }
        
	if (score4 > 0)
	    {
        GUI.Label(new Rect(Screen.width/3 , Screen.height/4 + Screen.height/8 * 3,Screen.width / 5,Screen.height / 8),"4.");
        
        GUI.Label(new Rect(Screen.width/3 + Screen.width / 30, Screen.height/4 + Screen.height/8 * 3,Screen.width / 5,Screen.height / 8),string.Empty+textFieldString4);

        GUI.Label(new Rect(Screen.width/3 + Screen.width / 10*3, Screen.height/4 + Screen.height/8 * 3,Screen.width / 5,Screen.height / 8),string.Empty+score4);
	    }
	else
	    {
        GUI.Label(new Rect(Screen.width/3 , Screen.height/4 + Screen.height/8 * 3,Screen.width / 5,Screen.height / 8),"4.");
        
        GUI.Label(new Rect(Screen.width/3 + Screen.width / 30, Screen.height/4 + Screen.height/8 * 3,Screen.width / 5,Screen.height / 8),"---");

        GUI.Label(new Rect(Screen.width/3 + Screen.width / 10*3, Screen.height/4 + Screen.height/8 * 3,Screen.width / 5,Screen.height / 8),"---");
        }
        
	// Row 5 starts at three quarters of the screen height, so its label ends at seven eighths.
	if (score5 > 0)
	    {
        GUI.Label(new Rect(Screen.width/3 , Screen.height/4 + Screen.height/8 * 4,Screen.width / 5,Screen.height / 8),"5.");
        
        GUI.Label(new Rect(Screen.width/3 + Screen.width / 30, Screen.height/4 + Screen.height/8 * 4,Screen.width / 5,Screen.height / 8),string.Empty+textFieldString5);

        GUI.Label(new Rect(Screen.width/3 + Screen.width / 10*3, Screen.height/4 + Screen.height/8 * 4,Screen.width / 5,Screen.height / 8),string.Empty+score5);
	    }
	else
	    {
        GUI.Label(new Rect(Screen.width/3 , Screen.height/4 + Screen.height/8 * 4,Screen.width / 5,Screen.height / 8),"5.");
        
        GUI.Label(new Rect(Screen.width/3 + Screen.width / 30, Screen.height/4 + Screen.height/8 * 4,Screen.width / 5,Screen.height / 8),"---");

        GUI.Label(new Rect(Screen.width/3 + Screen.width / 10*3, Screen.height/4 + Screen.height/8 * 4,Screen.width / 5,Screen.height / 8),"---");
        }

	}

	public virtual void Main()
	{
	}
}
