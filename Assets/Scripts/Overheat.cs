/*
 * Animates the object's own material texture as a two-frame, one-row strip from Awake onward, and
 * playTargetingAni restarts it through start(1).
 */
using UnityEngine;

public class Overheat : MonoBehaviour {
	
	private UVAnimation ani;
	private Texture effect;

	// Use this for initialization
	void Awake () {
		effect = gameObject.renderer.material.mainTexture;
		// Resets offset and scale, so UVAnimation slices the whole texture rather than any tiling
		// the material carried.
		gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2 (0.0f, 0.0f));
		gameObject.renderer.material.SetTextureScale ("_MainTex", new Vector2 (1.0f, 1.0f));
		ani = gameObject.AddComponent("UVAnimation") as UVAnimation;
		ani.initAnimation (gameObject, effect, 2, 1, 0.5f);
		ani.start ();
	}

	public void playTargetingAni(){
		ani.stop ();
		ani.start (1);
	}

}
