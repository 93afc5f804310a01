/*
 * Circles an enemy at radius 1.5 in x and y, turned by the player's left and right keys, and
 * spawns an enemy bullet every 100 unpaused frames. Its health and hit count sit in MainScript's
 * statics.
 */
using UnityEngine;

public class enemyscript : MonoBehaviour {
	public static int angle;
	public GameObject enemybullet;
	int firecounter;

	// Use this for initialization
	public virtual void Start () {
		angle = (int)(Random.value * 360);
		MainScript.enemyhealth = Screen.width / 4;
		MainScript.enemyhit = 0;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (!MainScript.pause) {
						if (MainScript.leftkey)
								angle += 2;
						if (MainScript.rightkey)
								angle += -2;
						if (angle > 360)
								angle = 0;

						transform.position = new Vector3 (1.5f * Mathf.Cos (angle * 3.14f / 180), 1.5f * Mathf.Sin (angle * 3.14f / 180), transform.position.z);

						firecounter += 1;
						if (firecounter % 100 == 0)
								Instantiate (enemybullet, transform.position, transform.rotation);
				}
	}

	public virtual void OnTriggerEnter (Collider other) {
		if (other.gameObject.name == "sphere(Clone)"){
			Destroy (other.gameObject);
			MainScript.enemyhit += 1;
			MainScript.enemyhealth -= (Screen.width/12);
			// At width 800 health starts at 200 and each hit takes 66, leaving 2 after three, so
			// the third hit sets it to zero before asking for a new enemy.
			if (MainScript.enemyhit == 3) {
				MainScript.enemyhealth = 0;
				MainScript.createenemy = true;
				Destroy (gameObject);
			}
		}
	}
}
