/*
 * Handles the player's triggers. Touching an obstacle clone sets khatam, and Update then waits two
 * seconds of game time before asking for "aftermain". A collectible clone adds a coin and is
 * destroyed, and a cylinder or pipe sets MainScript.activate.
 */
using UnityEngine;

public class robotscript : MonoBehaviour {
	public static bool playing;
	public static bool hit;
	public static int counter;
	public static bool khatam;
	float blasttime;

	// Use this for initialization
	public virtual void Start () {
		playing = false;
		hit = false;
		counter = 0;
		khatam = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Setting playing records blasttime once, so the delay starts from the first frame after
		// the hit.
		if (khatam && !playing) {
			playing = true;
			blasttime = Time.time;
		}
		if (playing && Time.time > blasttime + 2)
			Application.LoadLevel ("aftermain");
	}

	public virtual void OnTriggerEnter (Collider other) {
		string name = other.gameObject.name;
		if (name == "obstacle1(Clone)" || name == "obstacle2(Clone)")
			khatam = true;
		if (name == "collectible(Clone)") {
			MainScript.coins += 1;
			MainScript.coinswrap -= 1;
			Destroy (other.gameObject);
		}
		if (name == "cylinder(Clone)" || name == "pipe(Clone)")
			MainScript.activate = true;
	}
}
