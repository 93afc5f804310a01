/*
 * Drives whole levels through Host and checks the screen text and object state it reports: the
 * game run, steering, bullets, the enemy probe, game over, pause, high scores and options. Each
 * Host.Do line returns a screen, possibly empty. The scripts keep state in static fields and
 * PlayerPrefs, so the constructor resets them, and the assembly attribute runs the tests one at a
 * time.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads a level the way play/ builds it and drives it with play's commands.
public class GameTests
{
	public GameTests ()
	{
		// Statics outlive a test, so sound, mode 0, tilt and saved prefs start from the same
		// values each time.
		optionsscript.soundoff = false;
		optionsscript.mode = 0;
		Input.acceleration = Vector3.zero;
		PlayerPrefs.values.Clear ();
	}

	// Loads the level, carries out the lines, returns the last screen printed.
	static string Play (string level, params string[] lines)
	{
		Host.Load (level);
		return Do (lines);
	}

	/// <summary>
	/// Last with a predicate throws when every line prints an empty screen, so each call needs a
	/// line that prints.
	/// </summary>
	static string Do (params string[] lines) => lines.Select (Host.Do).Last (screen => screen != "");

	static Transform Of (string name) => Host.Find (name).transform;

	/// <summary>
	/// Only whole lines equal to the item count, not text inside a longer line.
	/// </summary>
	static int Count (string screen, string item) => screen.Split ('\n').Count (line => line == item);

	[Fact]
	public void GameRunBuildsTheTunnelScoresAndPlacesObstacles ()
	{
		// The score rises once per frame, so 99 frames read 99, and the tunnel already holds 15
		// segments.
		string screen = Play ("sleepyscene", "frames 99");
		Assert.Contains ("label Score : 99\nlabel Bullets : 0\nlabel Player \ntexture 200x24\n", screen);
		Assert.Contains ("cylinder(Clone) 15", screen);
		Assert.Equal (2, Count (screen, "texture 72x72"));
		Assert.DoesNotContain ("obstacle", screen);
		Assert.DoesNotContain ("label Enemy", screen);
		Assert.Contains ("obstacle1(Clone) 1, obstacle2(Clone) 1", Do ("frames 1"));
	}

	[Fact]
	public void KeysTurnTheTubeAndLeanTheRobotUpTo35StepsThenEaseBack ()
	{
		Play ("sleepyscene", "down left", "frames 40");
		// The tube turns one step per held frame, so 40 frames give 40, while the lean stops at
		// -35.
		Assert.Equal (40, Of ("Cube").rotation.z);
		Assert.Equal (-35, Of ("Player").rotation.y);
		Do ("up left", "frames 12");
		Assert.Equal (40, Of ("Cube").rotation.z);
		// After release the tube holds and the lean eases back 3 a frame: -35 + 12 × 3 = 1.
		Assert.Equal (1, Of ("Player").rotation.y);
	}

	[Fact]
	public void ClassicTouchSteersOnTheOuterQuartersOnly ()
	{
		// With width 800, x 100 is in the left quarter; steering lasts from began to ended even
		// though touches are cleared each frame.
		Play ("sleepyscene", "touch 100 240 began", "frames 5", "touch 100 240 ended", "frames 5");
		Assert.Equal (5, Of ("Cube").rotation.z);
		Do ("touch 400 240 began", "frames 5", "touch 700 240 began", "frames 2");
		// A middle touch does not steer, and 2 frames at x 700 turn back from 5 to 3.
		Assert.Equal (3, Of ("Cube").rotation.z);
	}

	[Fact]
	public void BulletsArePickedUpAndFiredByKeyOrMiddleTouch ()
	{
		string screen = Play ("sleepyscene", "frames 250", "down up", "frames 1");
		Assert.DoesNotContain ("sphere", screen);
		screen = Do ("trigger Player collectible(Clone)", "trigger Player collectible(Clone)", "frames 1");
		Assert.Contains ("label Bullets : 2", screen);
		// Two pickups from a wave of five leave three collectibles.
		Assert.Contains ("collectible(Clone) 3", screen);
		screen = Do ("down up", "frames 1");
		Assert.Contains ("label Bullets : 1", screen);
		Assert.True (Host.Find ("Player").audio.isPlaying);
		screen = Do ("touch 400 240 began", "frames 1");
		Assert.Contains ("label Bullets : 0", screen);
		Assert.Contains ("sphere(Clone) 2", screen);
	}

	[Fact]
	public void NextWaveOfCollectiblesComes4SecondsAfterTheLastIsPickedUp ()
	{
		Play ("sleepyscene", "frames 250");
		for (int n = 0; n < 5; n++)
			Host.Do ("trigger Player collectible(Clone)");
		// 240 frames, 4 seconds at 60 frames a second, still show no wave; by 250 five
		// collectibles stand at z 15.
		Assert.DoesNotContain ("collectible", Do ("frames 240"));
		Assert.Contains ("collectible(Clone) 5", Do ("frames 10"));
		Assert.Equal (15, Of ("collectible(Clone)").position.z);
	}

	[Fact]
	public void EnteringATunnelSegmentAddsOnePastTheLast ()
	{
		Play ("sleepyscene", "frames 1", "trigger Player cylinder(Clone)", "frames 1");
		GameObject[] segments = Scene.objects.Where (o => o.name == "cylinder(Clone)" || o.name == "pipe(Clone)").ToArray ();
		Assert.Equal (16, segments.Length);
		Assert.True (segments.Last ().transform.position.z >= 90);
	}

	[Fact]
	public void EnemyProbeComesAtFrame800FiresAndDiesAfterThreeHits ()
	{
		string screen = Play ("sleepyscene", "frames 799");
		Assert.DoesNotContain ("enemy", screen);
		screen = Do ("frames 1");
		// The probe appears on frame 800 with a health bar 200 wide.
		Assert.Contains ("enemy(Clone) 1", screen);
		Assert.Contains ("label Enemy \ntexture 200x24", screen);
		Assert.Contains ("enemybullet(Clone) 1", Do ("frames 100"));
		for (int hit = 1; hit <= 3; hit++) {
			// Each hit needs a fresh bullet: pick one up, fire it, then report the sphere striking
			// the probe.
			Do ("trigger Player collectible(Clone)", "down up", "frames 1");
			Host.Do ("trigger enemy(Clone) sphere(Clone)");
			Assert.Equal (hit, MainScript.enemyhit);
		}
		screen = Do ("frames 1");
		Assert.DoesNotContain ("enemy(Clone)", screen);
		Assert.DoesNotContain ("sphere", screen);
		Assert.DoesNotContain ("label Enemy", screen);
		// The next probe comes 800 frames after the kill: 1 + 798 frames show none, one more shows
		// it.
		Assert.DoesNotContain ("enemy(Clone)", Do ("frames 798"));
		Assert.Contains ("enemy(Clone) 1", Do ("frames 1"));
	}

	[Fact]
	public void EnemyBulletsFlyTurnWithTheSteeringAndHitThePlayer ()
	{
		Play ("sleepyscene", "frames 900");
		Transform bullet = Of ("enemybullet(Clone)");
		int angle = enemyscript.angle;
		Do ("down left", "frames 1");
		// One frame after it appears the bullet sits 0.35 short of z 10, and its x follows the
		// enemy angle raised by 2.
		Assert.Equal (10 - 0.35f, bullet.position.z, 3);
		Assert.Equal (1.5f * Mathf.Cos ((angle + 2) * 3.14f / 180), bullet.position.x, 3);
		for (int n = 0; n < 3; n++)
			Host.Do ("trigger enemybullet(Clone) Player");
		// Three bullet hits cut the player's bar from 200 to 50; the fourth ends the run.
		Assert.Contains ("texture 50x24", Do ("frames 1"));
		Assert.False (robotscript.khatam);
		Host.Do ("trigger enemybullet(Clone) Player");
		Assert.True (robotscript.khatam);
		Assert.DoesNotContain ("enemybullet", Do ("frames 60"));
	}

	[Fact]
	public void GameOverStopsScoringThenShowsTheAfterGameScreen ()
	{
		Play ("sleepyscene", "frames 100", "trigger Player obstacle1(Clone)", "frames 1");
		Assert.Equal (100, MainScript.score);
		// The score holds at 100 after the crash; the level stays 120 frames, then switches within
		// 5 more.
		Assert.Contains ("level sleepyscene", Do ("frames 119"));
		string screen = Do ("frames 5");
		Assert.Contains ("level aftermain\nlabel Your Score     100\n", screen);
		Assert.False (robotscript.playing);
	}

	[Fact]
	public void PauseByEscapeOrBackgroundWithResumeRestartAndMainMenu ()
	{
		string screen = Play ("sleepyscene", "frames 5", "down escape", "frames 10");
		Assert.Contains ("label Pause Menu\nbutton Resume\nbutton Restart\nbutton Main Menu\n", screen);
		Assert.Equal (5, MainScript.score);
		Assert.Contains ("label Score : 5", Do ("click Resume", "frames 1"));
		Assert.Contains ("label Pause Menu", Do ("background", "frames 1"));
		Assert.Contains ("label Score : 6", Do ("down escape", "frames 1"));
		Assert.Contains ("label Score : 1\n", Do ("down escape", "frames 1", "click Restart", "frames 2"));
		Assert.Contains ("level mainmenu", Do ("down escape", "frames 1", "click Main Menu", "frames 1"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void AfterGameTakesANameAtItsRankAndShiftsTheRestDown ()
	{
		string[] names = { "A", "B", "C", "D", "E" };
		for (int n = 1; n <= 5; n++) {
			PlayerPrefs.SetString ("Username" + n, names[n - 1]);
			// Saved ranks score 500 down to 100, so 350 belongs at rank 3.
			PlayerPrefs.SetInt ("score" + n, 600 - n * 100);
		}
		MainScript.score = 350;
		string screen = Play ("aftermain", "frames 1", "click Continue", "frames 1");
		Assert.Contains ("label Your Score     350\nbutton Continue\nfield Enter your name for high score\n", screen);
		// An empty name is not accepted: the field stays, now empty.
		Assert.Contains ("field \n", Do ("type ", "click Continue", "frames 1"));
		screen = Do ("type Ann", "click Continue", "frames 1");
		Assert.Contains ("button Restart Game\nbutton Main Menu\nbutton Quit\n", screen);
		Assert.Contains ("level mainmenu", Do ("click Main Menu", "frames 1"));
		Assert.Equal ("A B Ann C D", string.Join (" ", Enumerable.Range (1, 5).Select (n => PlayerPrefs.GetString ("Username" + n))));
		// Ann takes rank 3, C and D move down one, and E, the lowest, drops out.
		Assert.Equal ("500 400 350 300 200", string.Join (" ", Enumerable.Range (1, 5).Select (n => PlayerPrefs.GetInt ("score" + n))));
		Assert.Contains ("Username3\tAnn", File.ReadAllLines ("playerprefs.txt"));

		MainScript.score = 100;
		// With ranks now down to 200, a score of 100 skips the name field.
		Assert.Contains ("button Restart Game", Play ("aftermain", "frames 1"));
	}

	[Fact]
	public void HighScoresListTheSavedRowsAndDashesForEmptyOnes ()
	{
		PlayerPrefs.SetString ("Username1", "Ann");
		PlayerPrefs.SetInt ("score1", 120);
		string screen = Play ("highscore", "frames 1");
		Assert.Contains ("label 1.\nlabel Ann\nlabel 120\nlabel 2.\nlabel ---\nlabel ---\n", screen);
		// Rows 2 to 5 show a dash for name and for score: 4 × 2 = 8.
		Assert.Equal (8, Count (screen, "label ---"));
	}

	[Theory]
	[InlineData ("highscore", "scoremenu")]
	[InlineData ("helpandabout", "mainmenu")]
	[InlineData ("globalscore", "scoremenu")]
	[InlineData ("options", "mainmenu")]
	public void EscapeLeavesAScreen (string level, string to)
	{
		Assert.Contains ("level " + to + "\n", Play (level, "frames 1", "down escape", "frames 1"));
	}

	[Fact]
	public void HelpAndAboutShowsItsText ()
	{
		string screen = Play ("helpandabout", "frames 1");
		Assert.Contains ("label Help & About\nlabel Help\n", screen);
		Assert.Contains ("label You need to hit the space probe 3 times to destroy it.\n", screen);
	}

	[Fact]
	public void OptionsSwitchSoundAndModeAndEveryScreenFollows ()
	{
		string screen = Play ("options", "frames 1");
		Assert.Contains ("label Options\nbutton Sound On\nbutton Classic\n", screen);
		Assert.True (Host.Find ("options").audio.isPlaying);
		screen = Do ("click Sound On", "frames 1", "click Classic", "frames 1");
		Assert.Contains ("button Sound Off\nbutton Accelerometer\n", screen);
		Assert.False (Host.Find ("options").audio.isPlaying);

		screen = Play ("sleepyscene", "tilt 0.5", "frames 10");
		// A tilt of 0.5 turns the tube -1 a frame, so 10 frames give -10, and the two 72x72
		// textures are gone.
		Assert.Equal (-10, Of ("Cube").rotation.z);
		Assert.DoesNotContain ("texture 72x72", screen);
		Assert.False (Host.Find ("sleepyscene").audio.isPlaying);
		Do ("tilt 0", "frames 240", "trigger Player collectible(Clone)", "touch 100 240 began", "frames 1");
		// Here a left-quarter touch fires instead of steering, and with sound off firing plays
		// nothing.
		Assert.Equal (-10, Of ("Cube").rotation.z);
		Assert.Equal (1, Scene.objects.Count (o => o.name == "sphere(Clone)"));
		Assert.False (Host.Find ("Player").audio.isPlaying);

		screen = Play ("options", "click Sound Off", "frames 1", "click Accelerometer", "frames 1");
		Assert.Contains ("button Sound On\nbutton Classic\n", screen);
		Assert.True (Host.Find ("options").audio.isPlaying);
	}
}
