using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Spawns two coin planes every 0.01 seconds for half a second, each flying on a curve through a
/// random one of controlPoints to this object's position.
/// </summary>
public class MoneyAni : MonoBehaviour {
	public GameObject moneyPlane;

	private GameObject clone;
	private GameObject clone1;

	private Vector3[] controlPoints;
	

	void Awake () {
		// Five fixed curve points; both paths pick from these by index 0 to 4.
		controlPoints = new Vector3[]{new Vector3(-0.698f, 1.278f, 9.8f), new Vector3(0.202f, 1.278f, 9.8f), 
								new Vector3(0.142f, 0.482f, 9.8f), new Vector3(-0.213f, 0.482f, 9.8f), new Vector3(-0.65f, 0.482f, 9.8f)};
		
		StartCoroutine (this.waitForMoneyAni(0.01f));
		StartCoroutine (this.waitForDestroy(0.5f));
	}

	IEnumerator waitForDestroy (float waitTime) {
		yield return new WaitForSeconds(waitTime);
		Destroy (gameObject);
	}

	IEnumerator waitForMoneyAni (float waitTime) {
		yield return new WaitForSeconds(waitTime);

		clone = (GameObject)Instantiate (moneyPlane, new Vector3(-0.36f, 1.81f, 9.8f), Quaternion.Euler (0, 0, 0));
		clone1 = (GameObject)Instantiate (moneyPlane, new Vector3(-0.36f, 1.81f, 9.8f), Quaternion.Euler (0, 0, 0));

		System.Random random = new System.Random ();

		//첫번째 움직임 베지어선 생성
		int rand = random.Next (5);
		Vector3[] path = new Vector3[]{controlPoints[rand], gameObject.transform.position};
		
		//두번째 움직임 베지어선 생성
		rand = (rand + 2) % 5;
		Vector3[] path2 = new Vector3[]{controlPoints[rand], gameObject.transform.position};
		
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

		// Re-arms itself every 0.01 seconds; the chain stops only when waitForDestroy removes the
		// object.
		StartCoroutine (this.waitForMoneyAni (0.01f));
	}
}
