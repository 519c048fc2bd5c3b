/*
 * Plays the clip at speed 10 under time scale 0.1 (net 1×), then after 0.2 scaled seconds, about 2
 * real ones, restores time and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class CutSceneBoss : MonoBehaviour {
	private Animation ani;
	private int count;
	
	void Awake(){
		Time.timeScale = 0.1f;
		ani = gameObject.GetComponent<Animation>();
		if(ani["Take 001"]){
			ani["Take 001"].speed = 10f;
			ani.Play("Take 001");
		}
		else		count++;
		StartCoroutine(waitForDestroy(0.2f));
	}
	IEnumerator waitForDestroy(float waitTime){
		yield return new WaitForSeconds(waitTime);
		Time.timeScale = 1;
		Destroy(gameObject);
	}
}
