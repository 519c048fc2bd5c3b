/*
 * Skins the stage 3 cut scene when it starts. Each step finds a child by a path under this
 * object's name, loads its texture from Resources and assigns it as the main texture. It resets
 * offset and scale so the full image shows once. Children sit both under the two stage panels and
 * directly under this object.
 */
using UnityEngine;

public class CutSceneStage3 : CutScene {

	// Use this for initialization
	void Start () {
		//3-4 stage_1
		GameObject polygon = GameObject.Find(gameObject.name + "/3-4 stage_1");
		// A missing path leaves polygon null, and this line then throws, skipping every later
		// texture. A missing or non-texture asset gives a null texture through the as cast.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1") as Texture2D);
		// Offset 0 and scale 1 map the whole image once onto the plane, undoing any tiling set on
		// the material.
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//3-4 stage_1/*Plane02*/
		polygon = GameObject.Find(gameObject.name + "/3-4 stage_1/Plane02");
		// Plane02 and Plane03 are children of the stage_1 panel. Their textures are chosen by
		// asset name, not by the plane's name.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1_tok") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//3-4 stage_1/*Plane03*/
		polygon = GameObject.Find(gameObject.name + "/3-4 stage_1/Plane03");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1_br") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//3-4 stage_2
		polygon = GameObject.Find(gameObject.name + "/3-4 stage_2");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_2") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//3-4 stage_2/*Plane04*/
		polygon = GameObject.Find(gameObject.name + "/3-4 stage_2/Plane04");
		// Plane04 sits under stage_2 but takes a texture from the stage_1 set.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1_bump") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//3-4 stage_2/*Plane05*/
		polygon = GameObject.Find(gameObject.name + "/3-4 stage_2/Plane05");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1_gi") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//Plane01
		polygon = GameObject.Find(gameObject.name + "/Plane01");
		// Plane01, Plane06 and Plane07 hang directly under this object rather than under a stage
		// panel.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1_ka") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//Plane06
		polygon = GameObject.Find(gameObject.name + "/Plane06");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1_thud") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//Plane07
		polygon = GameObject.Find(gameObject.name + "/Plane07");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_2_robot") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
	}
}
