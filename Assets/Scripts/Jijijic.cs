/*
 * Plays a 4x4-frame UV animation on request: StartJijijik shows the object and starts the
 * animation, and a coroutine stops it and hides the object again 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Jijijic : MonoBehaviour {
	private UVAnimation ani;

	public Texture effect;

	// Use this for initialization
	void Awake () {
		gameObject.active = false;
		ani = gameObject.AddComponent("UVAnimation") as UVAnimation;
		ani.initAnimation (gameObject, effect, 4, 4, 0.4f);
	}

	public void StartJijijik(){
		gameObject.active = true;
		ani.start ();
		StartCoroutine (this.waitForStop (1.5f));
	}

	IEnumerator waitForStop (float waitTime) {
		yield return new WaitForSeconds(waitTime);
		ani.stop ();
		gameObject.active = false;
	}
}
