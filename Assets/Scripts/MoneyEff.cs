using UnityEngine;

/// <summary>
/// Short-lived trail piece that removes itself after 0.1 seconds.
/// </summary>
public class MoneyEff : MonoBehaviour {

	private float lifeTime = 0.1f;

	// Update is called once per frame
	void Update () {
		lifeTime -= Time.deltaTime;
		if(lifeTime < 0){
			Destroy (gameObject);
		}
	}
}
