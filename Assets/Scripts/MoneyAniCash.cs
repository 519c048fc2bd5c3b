/*
 * Emits a burst of coin planes toward one fixed point. Every 0.01 seconds for half a second, it
 * spawns two moneyPlane copies at x 1.62 and sends each along an iTween path through a random
 * control point to (-0.357, 1.8, 10). The start height depends on the spawner's own x position,
 * which Awake reads once.
 */
using UnityEngine;
using System;
using System.Collections;

public class MoneyAniCash : MonoBehaviour {
	public GameObject moneyPlane;
	
	private GameObject clone;
	private GameObject clone1;
	
	private Vector3[] controlPoints;
	private int kind;
	
	void Awake () {
		// The cast truncates toward zero: x 1.7 gives kind 1 and a start y of 0.81, while x 0.9 or
		// 2.3 gives the lower start y of -0.12.
		kind = (int)gameObject.transform.position.x;
		controlPoints = new Vector3[]{new Vector3(0.63f, 1.73f, 10.0f), new Vector3(1.0f, 1.61f, 10.0f), 
								new Vector3(0.75f, 1.3f, 10.0f), new Vector3(0.32f, 1.0f, 10.0f), new Vector3(0.38f, 0.74f, 10.0f)};
		
		StartCoroutine (this.waitForMoneyAni(0.01f));
		StartCoroutine (this.waitForDestroy(0.5f));
	}
	
	IEnumerator waitForDestroy (float waitTime) {
		yield return new WaitForSeconds(waitTime);
		Destroy (gameObject);
	}
	
	IEnumerator waitForMoneyAni (float waitTime) {
		yield return new WaitForSeconds(waitTime);
		float positionY = 0;
		
		if(kind == 1){
			positionY = 0.81f;
		}else{
			positionY = -0.12f;
		}
		clone = (GameObject)Instantiate (moneyPlane, new Vector3(1.62f, positionY, 10.0f), Quaternion.Euler (0, 0, 0));
		clone1 = (GameObject)Instantiate (moneyPlane, new Vector3(1.62f, positionY, 10.0f), Quaternion.Euler (0, 0, 0));
		
		System.Random random = new System.Random ();
		
		//첫번째 움직임 베지어선 생성
		int rand = random.Next (5);
		Vector3[] path = new Vector3[]{controlPoints[rand], new Vector3(-0.357f, 1.8f, 10.0f)};
		
		//두번째 움직임 베지어선 생성
		rand = (rand + 2) % 5;
		Vector3[] path2 = new Vector3[]{controlPoints[rand], new Vector3(-0.357f, 1.8f, 10.0f)};
		
		Hashtable ht = new Hashtable ();
		ht.Add ("time", 0.3f);
		ht.Add ("easetype", "linear");
		ht.Add ("path", path);
		iTween.MoveTo(clone, ht);
		
		Hashtable ht1 = new Hashtable ();
		ht1.Add ("time", 0.3f);
		ht1.Add ("easetype", "linear");
		ht1.Add ("path", path2);
		iTween.MoveTo(clone1, ht1);
		
		// Reschedules itself every tick, and the loop ends only when waitForDestroy removes the
		// object at 0.5 seconds.
		StartCoroutine (this.waitForMoneyAni (0.01f));
	}
}
