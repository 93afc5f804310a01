/*
 * Runs one gameplay scene frame by frame: the track, spawning, input, the HUD and the pause menu.
 * Awake resets the static fields that other scripts share, so each load of the scene starts from
 * the same values. Start lays out the first 15 track cylinders and sets the timers. While the game
 * is unpaused, Update does the following each frame: counts frames, spawns collectible batches,
 * enemies and obstacles, and extends the track when the static activate flag is set. It also turns
 * tilt, touch and keyboard input into steering flags and sphere shots. OnGUI draws either the HUD
 * or the pause menu, depending on the shared pause flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainScript : MonoBehaviour
{
	public GUISkin myguiskin;
	
	// Game Objects
	public GameObject enemy;
	public GameObject cylinder;
	public GameObject hero;
	public GameObject cube;
	public GameObject sphere;
	public GameObject obstacle1;
	public GameObject obstacle2;
	public GameObject pipe;
    public GameObject collectible;
    
    // Game Variables
    public Vector3 position = Vector3.zero;
    public Vector3 sphereposition = Vector3.zero;
    public Vector3 collectibleposition = Vector3.zero;
    public Vector3 obstacleposition = Vector3.zero;
    public Vector3 rotation = Vector3.zero;
	
	/// <summary>
	/// The most recent track segment. Its z position and localScale.y decide where the next segment
	/// and the obstacles go, so Update relies on Start having assigned it.
	/// </summary>
	public GameObject clone;
    [System.NonSerialized]
	public static bool leftkey;
    [System.NonSerialized]
	public static bool rightkey;
    [System.NonSerialized]
	public static bool upkey;
    /// <summary>
    /// Bullet count, shown as "Bullets". Every sphere fired from tilt, touch or keyboard input
    /// costs one, and none can be fired at 0.
    /// </summary>
    [System.NonSerialized]
	public static int coins;
    [System.NonSerialized]
	public static int score;
    /// <summary>
    /// Picked once per collectible batch as (int)(Random.value*360), which ranges from 0 to 360.
    /// </summary>
    [System.NonSerialized]
	public static int collectibleangle;
	/// <summary>
	/// How many degrees the hero has yawed to each side. The count is capped at 35 while steering
	/// and unwound 3 per frame after release.
	/// </summary>
	public int counterleft;
	public int counterright;
	/// <summary>
	/// Counts unpaused frames. Obstacles spawn on frames where it is a multiple of 100.
	/// </summary>
	public int timecounter;
    public int enemycounter;
    public int i;
    [System.NonSerialized]
	public static bool activate;
	public int randvalue;
	public float timevar;
	/// <summary>
	/// Set when a collectible batch is pending. The batch spawns once firetime seconds have passed
	/// after createtime.
	/// </summary>
	public bool create;
    /// <summary>
    /// Collectibles still to spawn in the current batch, one per frame.
    /// </summary>
    public int coincounter;
    [System.NonSerialized]
    public static int coinswrap;
	
	//Enemy
    [System.NonSerialized]
	public static bool createenemy;
	public Vector3 enemyposition = Vector3.zero;
	
	//Health Bar
    public Texture2D aTexture;
    public Texture2D bTexture;
    [System.NonSerialized]
    public static int playerhealth;
    [System.NonSerialized]
    public static int enemyhealth;

    public Texture2D LeftTexture;
    public Texture2D RightTexture;
	
	//Pause
    [System.NonSerialized]
    public static bool pause;

    // Sound
    public float createtime;
    public float firetime;
    public bool cointime;
    [System.NonSerialized]
    public static int enemyhit;
	//Audio
	public float stopaudio;
	public float fireaudio;
    [System.NonSerialized]
    public static int playerhit;
/// <summary>
/// Update calls counted over the last full real-time second, published into cps once per second.
/// </summary>
public int cps = 0;
public int cyclesThisSecond = 0;
public double lastCPSTime;

public double MAX_CPS;
public double MS_PER_FRAME;
public double cycleStartTime;
public double timeSinceStart;

public float oldTime = 0;
public float theDeltaTime = 0;
public float curTime;
public float timeTaken = 0;
public int frameRate = 60;

    /// <summary>
    /// Time.timeScale is reset here because a scale of 0 left by the pause menu would carry over
    /// into a newly loaded scene.
    /// </summary>
    public virtual void Awake()
	{
	leftkey = false;
	rightkey = false;
    upkey = false;
	coins = 0;
	score = 0;
    collectibleangle = 0;
	activate = false;
    coinswrap = 5;
    createenemy = true;
    // Health bar addition
    playerhealth = Screen.width / 4;
    enemyhealth = 0;
    pause = false;
    enemyhit = 0;
    playerhit = 0;
    Time.timeScale = 1;
	}

    public virtual void Start()
    {
oldTime = 0;
theDeltaTime = 0;
curTime = 0;
timeTaken = 0;
frameRate = 60;
// One frame at 60 fps, about 0.0167 seconds.
theDeltaTime = 1f / frameRate;
  oldTime = Time.realtimeSinceStartup;
		cps = 0;
    cyclesThisSecond = 0;
    lastCPSTime = Time.realtimeSinceStartup;
	//audio
	stopaudio = 0;
	fireaudio = 1;
    cointime = false;
    createtime = 0;
    firetime = 4;
    createenemy = true;
    enemycounter = 0;
    coincounter = 0;
	timevar = 0;
	create = true;
	counterleft = 0;
	counterright = 0;
	
	position.x = 0;
	position.y = 0;
	position.z= 15;
	
    sphereposition.x = 0;
    sphereposition.y = -1;
    sphereposition.z = -4.5f;
    
    // Enemy getting created
    enemyposition.x = 0;
    enemyposition.y = 0;
    enemyposition.z= 10;
    
    // Obstacle getting created
    obstacleposition.x = 0;
    obstacleposition.y = 0;
    obstacleposition.z= 15;
    
    // Collectible getting created
    collectibleposition.x = 0;
    collectibleposition.y = 0;
    collectibleposition.z = 15;
    
	rotation.x = 90;
	coinswrap = 5;
    timecounter = 0;
    // Places cylinders at z = 15, 20, and so on up to 85. position.z is left at 90, and clone ends
    // up as the segment at 85.
    for (i = 0; i < 15; i++)
	    {
        clone = (GameObject)Instantiate(cylinder,position, transform.rotation);

        position.z = position.z + 5;
	    }
	}

    /// <summary>
    /// Waits theDeltaTime minus timeTaken seconds. With the values from Start, that is 1/60 of a
    /// second.
    /// </summary>
    public virtual IEnumerator wait()
    {
              yield return new WaitForSeconds(1 * (theDeltaTime - timeTaken));
    }

    public virtual void Update()
    {
// realtimeSinceStartup keeps running while timeScale is 0, so this count also advances during
// pause. The frame that rolls the second over is not itself counted.
if (Time.realtimeSinceStartup - lastCPSTime > 1) {
        lastCPSTime = Time.realtimeSinceStartup;
        cps = cyclesThisSecond;
        cyclesThisSecond = 0;
    } else {
        cyclesThisSecond++;
    }
        if (optionsscript.soundoff == true)
        audio.Stop();
        else if (!audio.isPlaying)
    	audio.Play();

        // Escape toggles pause. A timeScale of 0 freezes Time.time, which holds the batch and
        // audio timers still.
        if(Input.GetKeyDown("escape"))
        {
            if (pause == false)
            {
                pause = true;
                Time.timeScale = 0;
            }
            else
            {
                pause = false;
                Time.timeScale = 1;
            }
        }
        if (pause == false)
        {
                timecounter += 1;
            // Arms a batch when the wrap count has run out and none is pending. cointime makes the
            // next step stamp createtime on this same frame.
            if (coinswrap < 1 && create == false)
            {
                create = true;
                cointime = true;
            }
            if (cointime == true)
            {
                cointime = false;
                createtime = Time.time;
            }
            // The first batch needs no arming, because create starts true and createtime starts at
            // 0, so it fires once Time.time passes 4. After that, a batch armed at 10 s fires on
            // the first frame after 14 s.
            if (create == true && Time.time > createtime + firetime)
            {
            create = false;
            collectibleangle = (int)(Random.value*360);
                coincounter = 5;
                coinswrap = 5;
                collectibleposition.z = 15;
            
            }
        // Spawns the batch one per frame at z = 15, 16.5, 18, 19.5 and 21.
        if (coincounter > 0)
        {
            coincounter = coincounter - 1;
        
         Instantiate(collectible,collectibleposition, transform.rotation);
        
            collectibleposition.z = collectibleposition.z +1.5f;
	
        }
	
	
	
        
        // enemycounter only advances while createenemy is true and is never reset. Each spawn
        // stops the counting, and the next spawn comes after another 800 counted frames once the
        // flag is set true again. Each enemy appears at z = 10, turned 90 degrees about y.
        if (createenemy == true)
		{
		enemycounter +=1;		
            if (enemycounter == 800)
            {
            createenemy = false;
            Instantiate(enemy, enemyposition, Quaternion.Euler(0,90,0));
            }
            
            else if (enemycounter %800 == 0)
            {
            createenemy = false;
            Instantiate(enemy, enemyposition, Quaternion.Euler(0,90,0));
            }
		}
        
        //Obstacles
        if (robotscript.playing == false)
        {
        score = score + 1;
        obstacleposition.z = clone.transform.position.z + 5;
        // Instantiate obstacles
          if (timecounter %100 == 0)
            {
            Instantiate(obstacle1,obstacleposition, Quaternion.Euler(180,0,0));
            Instantiate(obstacle2,obstacleposition, Quaternion.Euler(0,0,90));
           }
        }
        // activate is cleared on use, so each time it is set, exactly one segment is added.
        // (int)(Random.value*10) is 0 to 7 for values below 0.8, which gives a cylinder, and 8 to
        // 10 otherwise, which gives a pipe. The gap grows when the previous segment's localScale.y
        // is 120: 10 instead of 5 for a cylinder, and 15 instead of 8 for a pipe.
        if (activate == true)
        {
        activate = false;
        randvalue = (int)(Random.value*10);
        if (randvalue <= 7)
         {

            if (clone.transform.localScale.y == 120)
            position.z = clone.transform.position.z + 10;
            else
                position.z = clone.transform.position.z + 5;

            clone = (GameObject)Instantiate(cylinder,position, transform.rotation);
         }
        else
        {
            if (clone.transform.localScale.y == 120)
            position.z = clone.transform.position.z + 15;
            else
            position.z = clone.transform.position.z + 8;

         clone = (GameObject)Instantiate(pipe, position, transform.rotation);
         }
        }



	if (robotscript.playing ==false){
	// Tilt mode. Tilt above 0.2 sets rightkey, tilt below -0.13 sets leftkey, and tilt strictly
	// between the two clears both. A reading of exactly 0.2 or -0.13 leaves the flags as they
	// were.
	if (optionsscript.mode == 1)
	{
		if(Input.acceleration.x > 0.2f)
           	{
		    rightkey = true;
           	}
          
          	else if (Input.acceleration.x < -0.13f)
          	{
		    leftkey = true;
          	}
          
          	else if (Input.acceleration.x < 0.2f && Input.acceleration.x > -0.13f)
          	{
           	leftkey = false;
           	rightkey = false;
          	}

            // Only the first touch is read, and only its Began phase fires a shot. Firing starts
            // the hero sound when sound is on and it is not already playing. With no bullets, the
            // tap stops the hero sound instead.
            if (Input.touchCount > 0) {
	        	Touch touch = Input.GetTouch (0);
	        	if (touch.phase == TouchPhase.Began) {
                    if (coins > 0)
		    	{
						if (!optionsscript.soundoff && !hero.audio.isPlaying)
						{
							hero.audio.Play();
							stopaudio = Time.time;
						}
		   				coins = coins - 1;
			
                        Instantiate(sphere,sphereposition, transform.rotation);
		        	}
					else if (hero.audio.isPlaying == true)
					{
							hero.audio.Stop();
					}
                } else if (touch.phase == TouchPhase.Ended) {
                }
            }
	}
            
	else 
	{
            // Every touch is checked. At 1280 wide, Began below x = 320 steers left, above 960
            // steers right, and strictly between the two fires. A touch at exactly 320 does
            // neither. Ended in a side zone clears that side's flag.
            if (Input.touchCount > 0) {
            for(int i = 0; i < Input.touchCount; i++){
	        	Touch touch = Input.GetTouch (i);
	        	if (touch.phase == TouchPhase.Began) {
                    if (touch.position.x < Screen.width/4)
                    {
                    leftkey = true;
                    }
                    else if (touch.position.x > Screen.width - Screen.width/4)
                    {
                    rightkey = true;
                    }
                    if (touch.position.x > Screen.width/4)
                    {
                    if (touch.position.x < Screen.width - Screen.width/4)
                    {
                        if (coins > 0)
		    	{
						if (!optionsscript.soundoff && !hero.audio.isPlaying)
						{
							hero.audio.Play();
							stopaudio = Time.time;
						}
		   				coins = coins - 1;
			
                        Instantiate(sphere,sphereposition, transform.rotation);
		        	}
					else if (hero.audio.isPlaying == true)
					{
							hero.audio.Stop();
					}
                    }
                    }
                } else if (touch.phase == TouchPhase.Ended) {
                    if (touch.position.x < Screen.width/4)
                    {
                    leftkey = false;
                    }
                    else if (touch.position.x > Screen.width - Screen.width/4)
                    {
                    rightkey = false;
                    }
                    else if (touch.position.x > Screen.width/4)
                    {
                    if (touch.position.x < Screen.width - Screen.width/4)
                    {
                    }
                    }
                }
            }
            }
                }
     	
	    	// Arrow keys work in every mode, alongside tilt and touch.
	    	if(Input.GetKeyDown("left")) { leftkey = true; }
            if(Input.GetKeyUp("left")) { leftkey = false; }
            if(Input.GetKeyDown("right")) { rightkey = true; }
            if(Input.GetKeyUp("right")) { rightkey = false; }
            // upkey is true only on the frame a shot is fired with the up key, and is cleared on
            // any frame without a fresh press.
            if(Input.GetKeyDown("up"))
	    {
		    
		    if (coins > 0)
		    {
		    upkey = true;
			    if (!optionsscript.soundoff && !hero.audio.isPlaying)
			    {
					hero.audio.Play();
			   		stopaudio = Time.time;
			    }
		    coins = coins - 1;
			
                Instantiate(sphere,sphereposition, transform.rotation);
		    }
			else if (hero.audio.isPlaying == true)
		    {
			    hero.audio.Stop();
		    }
	    }
           else
           {
               upkey = false;
           }
           // While a steering flag is held, the cube rolls 1 degree per frame. The hero yaws 1
           // degree per frame for at most 35 frames, and is skipped if it has been destroyed.
           if (leftkey == true)
           {
               cube.transform.Rotate(0, 0, 1);

               if (counterleft < 35)
               {
                   counterleft = counterleft + 1;
                    
                   if(hero) hero.transform.Rotate(0, -1, 0,Space.World);
               }
           }
           if (rightkey == true)
           {
               cube.transform.Rotate(0, 0, -1);

               if (counterright < 35)
               {
                   counterright = counterright + 1;
                    
                   if(hero) hero.transform.Rotate(0, 1, 0,Space.World);
               }
           }

           // After release, each frame turns the hero back 3 degrees. From 35 this takes twelve
           // frames, as the counter goes 35, 32, and so on down to 2, then -1.
           if (leftkey == false)
           {
               if (counterleft > 0)
               {
                   counterleft = counterleft - 3;

                   if(hero) hero.transform.Rotate(0, 3, 0,Space.World);
               }
           }
           if (rightkey == false)
           {
               if (counterright > 0)
               {
                   counterright = counterright - 3;

                   if(hero) hero.transform.Rotate(0, -3, 0,Space.World);
               }
           }
    }
    // Audio
    if (Time.time > stopaudio + fireaudio)
	    {
	    hero.audio.Stop();		
	    }
        }
        else
        {
            leftkey = false;
            rightkey = false;
        }
    }
    
    /// <summary>
    /// Losing focus pauses the game, but regaining it does not resume. The player must use Resume
    /// or press Escape.
    /// </summary>
    public virtual void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == true)
        {
            pause = true;
            Time.timeScale = 0;
        }
    }
    public virtual void OnGUI()
    {
        GUI.skin = myguiskin;
        GUI.skin.button.fontSize = Screen.width / 40;
        GUI.skin.label.fontSize = Screen.width / 36;
        
        if (pause == false)
        {
        
        GUI.Label(new Rect(Screen.width - Screen.width/5, Screen.height/15,Screen.width / 2, Screen.height / 10), "Score : " + score.ToString());
        GUI.Label(new Rect(Screen.width - Screen.width/5, Screen.height/8,Screen.width / 2, Screen.height / 10), "Bullets : " + coins.ToString());
        
        
        // Sample strings are measured so each health bar starts just past its label's width.
        Vector2 guiSize = GUI.skin.label.CalcSize(new GUIContent("Playerrrr"));
        Vector2 guiSize1 = GUI.skin.label.CalcSize(new GUIContent("Enemyyii"));
        Rect guiSize2 = new Rect (Screen.width / 50, Screen.height/15,guiSize.x,Screen.height / 10);
        GUI.Label(guiSize2, "Player ");
        GUI.DrawTexture(new Rect(Screen.width / 50 + guiSize2.width, Screen.height/15,playerhealth, Screen.height/20), aTexture);
        
        // When enemyhealth is 0, this rectangle stays zero-sized, so the bar is drawn at width/50
        // with zero width.
        Rect guiSize3 = new Rect();
        if (enemyhealth != 0)
        {
        guiSize3 = new Rect (Screen.width / 50, Screen.height/7,guiSize1.x,Screen.height / 10);
        
        
        
        GUI.Label(guiSize3, "Enemy ");
        }
        GUI.DrawTexture(new Rect(Screen.width / 50 + guiSize3.width, Screen.height/7,enemyhealth, Screen.height/20), bTexture);

        // The left and right arrow overlays are drawn only in mode 0.
        if (optionsscript.mode == 0)
        {
        GUI.DrawTexture(new Rect(Screen.width /12, Screen.height - Screen.height/3,Screen.width / 11, Screen.width / 11), LeftTexture);
        GUI.DrawTexture(new Rect(Screen.width - Screen.width /6, Screen.height - Screen.height/3,Screen.width / 11, Screen.width / 11), RightTexture);
        }
        }
        else
        {
        GUI.Label(new Rect(Screen.width/2 - Screen.width / 30, Screen.height/10,Screen.width / 5, Screen.height / 10), "Pause Menu");
        if(GUI.Button(new Rect(Screen.width /2 - Screen.width /15, Screen.height/2 - Screen.height/5,Screen.width / 5, Screen.height / 10), "Resume")) 
        { 
        pause = false;
        Time.timeScale = 1;
        }
        // Restart reloads the scene without clearing pause or timeScale here.
        if(GUI.Button(new Rect(Screen.width /2 - Screen.width /15, Screen.height/2,Screen.width / 5, Screen.height / 10), "Restart"))
        Application.LoadLevel("sleepyscene");
        if(GUI.Button(new Rect(Screen.width /2 - Screen.width /15, Screen.height/2 + Screen.height/5, Screen.width / 5, Screen.height / 10), "Main Menu")) 
        {
        // Static fields and Time.timeScale persist across scene loads, so the pause state, time
        // scale and robotscript.playing are reset here before the menu takes over.
        Application.LoadLevel("mainmenu");
        pause = false;
        Time.timeScale = 1;
        robotscript.playing = false;
        }
        
        }
    }
    
	public virtual void Main()
	{
	}
}
