/*
 * Destroys its object one scaled second after Start; subclasses only assign the texture.
 */
using UnityEngine;
using System.Collections;

public class CutSceneSpecial : MonoBehaviour {
	void Start(){
		StartCoroutine(waitForDestroy(1f));
	}
	IEnumerator waitForDestroy(float waitTime){
		yield return new WaitForSeconds(waitTime);
		Destroy(gameObject);
	}
}
