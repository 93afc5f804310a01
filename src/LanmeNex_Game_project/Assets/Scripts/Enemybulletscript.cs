/*
 * Moves an enemy bullet 0.35 along -z each unpaused frame. It stays on a radius-1.5 circle around
 * the z axis, and the left and right key flags shift its angle by 2 degrees per frame. Once it
 * passes z = -10, it is destroyed.
 */
using UnityEngine;

public class Enemybulletscript : MonoBehaviour {
	public int angle;

	// Use this for initialization
	public virtual void Start () {

		angle = enemyscript.angle;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (!MainScript.pause) {
						transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 0.35f);

						if (MainScript.leftkey)
								angle += 2;
						if (MainScript.rightkey)
								angle += -2;
						if (angle > 360)
								angle = 0;

						transform.position = new Vector3 (1.5f * Mathf.Cos (angle * 3.14f / 180), transform.position.y, transform.position.z);

						transform.position = new Vector3 (transform.position.x, 1.5f * Mathf.Sin (angle * 3.14f / 180), transform.position.z);

						if (transform.position.z < -10) {
								transform.active = false;
								Destroy (gameObject);
						}
				}
		
	}


	public virtual void OnTriggerEnter (Collider other) {
		if (other.gameObject.name == "Player"){
			robotscript.hit = true;
			robotscript.counter = 0;
			MainScript.playerhit += 1;
			// Each hit takes Screen.width/16 off playerhealth, which is 50 at 800 pixels wide; the
			// fourth hit sets robotscript.khatam.
			MainScript.playerhealth -= (Screen.width/16);
			if (MainScript.playerhit == 4)
					robotscript.khatam = true;
		}
	}
}
