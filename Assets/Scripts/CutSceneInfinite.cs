/*
 * Tap-driven base cut scene that, in Start, textures its children infinite_1 and infinite_2 with
 * Resources images of the same names.
 */
using UnityEngine;

public class CutSceneInfinite : CutScene {
	void Start(){
		// Find takes a path that starts from this object's name; a missing child gives null, and
		// the renderer access then throws.
		GameObject polygon = GameObject.Find(gameObject.name+"/infinite_1");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/infinite_1") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		polygon = GameObject.Find(gameObject.name+"/infinite_2");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/infinite_2") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
	}
}
