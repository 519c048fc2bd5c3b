/*
 * Shows the z-power image on its own material in Awake, before the inherited one-second timer
 * starts.
 */
using UnityEngine;

public class CutSceneSpecial_Strike : CutSceneSpecial {
	void Awake(){
		gameObject.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/z-power") as Texture2D);
		gameObject.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		gameObject.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
	}
}
