/*
 * Extends the boss cut scene by texturing the child planes Plane01 and Plane03 with the images
 * 01_1 and 01_2 loaded from Resources.
 */
using UnityEngine;

public class CutSceneBoss1 : CutSceneBoss {
	void Start(){
		GameObject polygon = GameObject.Find(gameObject.name+"/Plane01");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/01_1") as Texture2D);
		// Offset 0 and scale 1 show the whole image, not one tile of a sheet.
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		polygon = GameObject.Find(gameObject.name+"/Plane03");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/01_2") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
	}
}
