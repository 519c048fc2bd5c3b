/*
 * Leaves a trail: 0.01 seconds after creation, and then every 0.1 seconds, it spawns a moneyFlyEff
 * copy at its current position. It destroys itself after one second, and that also stops the trail
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class Money : MonoBehaviour {
	public GameObject moneyFlyEff;
	private GameObject effClone;

	private float effScale = 0.8f;

	void Awake () {
		StartCoroutine (this.waitForCreateEff (0.01f));
	StartCoroutine (this.waitForDestroy (1f));
	}

	IEnumerator waitForCreateEff (float waitTime) {
		yield return new WaitForSeconds(waitTime);
		if (gameObject) {
			effClone = (GameObject)Instantiate (moneyFlyEff, gameObject.transform.position, Quaternion.Euler (0, 0, 0));
			StartCoroutine (this.waitForCreateEff (0.1f));
		}
	}

	IEnumerator waitForDestroy (float waitTime) {
		yield return new WaitForSeconds(waitTime);
		Destroy (gameObject);
	}
}
