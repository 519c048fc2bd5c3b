using UnityEngine;

public class PowerStoneEff : MonoBehaviour {

	private float lifeTime = 0.3f;

	// Update is called once per frame
	void Update () {
		lifeTime -= Time.deltaTime;
		if(lifeTime < 0){
			Destroy (gameObject);
		}
	}
}
