using UnityEngine;

/// <summary>
/// Same pattern as the stage two cutscene: each child of this object gets a texture from the
/// cut_png folder in Start.
/// </summary>
public class CutSceneStage3 : CutScene {

	// Use this for initialization
	void Start () {
		//3-4 stage_1
		GameObject ani = GameObject.Find(gameObject.name + "/3-4 stage_1");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//3-4 stage_1/*Plane02*/
		ani = GameObject.Find(gameObject.name + "/3-4 stage_1/Plane02");
		// Child planes reuse generic names like Plane02, so the mapping from plane to image lives
		// only in these paths.
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1_tok") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//3-4 stage_1/*Plane03*/
		ani = GameObject.Find(gameObject.name + "/3-4 stage_1/Plane03");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1_br") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//3-4 stage_2
		ani = GameObject.Find(gameObject.name + "/3-4 stage_2");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_2") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//3-4 stage_2/*Plane04*/
		ani = GameObject.Find(gameObject.name + "/3-4 stage_2/Plane04");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1_bump") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//3-4 stage_2/*Plane05*/
		ani = GameObject.Find(gameObject.name + "/3-4 stage_2/Plane05");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1_gi") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//Plane01
		ani = GameObject.Find(gameObject.name + "/Plane01");
		// Planes found directly under this object sit outside the stage groups and stay visible
		// whichever stage group is shown.
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1_ka") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//Plane06
		ani = GameObject.Find(gameObject.name + "/Plane06");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_1_thud") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//Plane07
		ani = GameObject.Find(gameObject.name + "/Plane07");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/3-4 stage_2_robot") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
	}
}
