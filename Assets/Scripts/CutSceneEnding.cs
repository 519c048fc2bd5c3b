/*
 * Tap-driven base cut scene whose own material shows the ending image, at zero offset and full
 * scale.
 */
using UnityEngine;

public class CutSceneEnding : CutScene {
	void Start(){
		gameObject.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/ending") as Texture2D);
		gameObject.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		gameObject.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
	}
}
