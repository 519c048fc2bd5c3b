/*
 * Shows a one-frame UV animation for 0.6 seconds each time playAni is called; Update then
 * deactivates the object, which stops its own updates until the next playAni.
 */
using UnityEngine;

public class OverheatReady : MonoBehaviour {
	
	private UVAnimation ani;
	private Texture effect;
	// Use this for initialization
	
	private float lifeTime = 0.6f;

	void Awake () {
		effect = gameObject.renderer.material.mainTexture;
		gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2 (0.0f, 0.0f));
		gameObject.renderer.material.SetTextureScale ("_MainTex", new Vector2 (1.0f, 1.0f));
		ani = gameObject.AddComponent("UVAnimation") as UVAnimation;
		ani.initAnimation (gameObject, effect, 1, 1, 0.2f);
	}
	
	public void playAni(){
		// The timer must be reset before reactivating, or the negative value left from last time
		// would hide the object again on its first Update.
		lifeTime = 0.6f;
		gameObject.active = true;
		ani.start (3);
	}
	
	// Update is called once per frame
	void Update () {
		lifeTime -= Time.deltaTime;
		if (lifeTime < 0) {
			gameObject.active = false;		
		}
	}
}
