using UnityEngine;

/// <summary>
/// Same pattern again; a failed Find or a missing texture asset stops Start partway, leaving later
/// panels untextured.
/// </summary>
public class CutSceneStage4 : CutScene {

	// Use this for initialization
	void Start () {
		//4-5 stage_1
		GameObject ani = GameObject.Find(gameObject.name + "/4-5 stage_1");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//4-5 stage_1/*Plane03*/
		ani = GameObject.Find(gameObject.name + "/4-5 stage_1/Plane03");
		// The path through the parent matters because several cutscenes reuse names like Plane03
		// at different depths.
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1_zi") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//4-5 stage_1/*Plane04*/
		ani = GameObject.Find(gameObject.name + "/4-5 stage_1/Plane04");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1_fl") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//4-5 stage_2
		ani = GameObject.Find(gameObject.name + "/4-5 stage_2");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_2") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//4-5 stage_2/*Plane02*/
		ani = GameObject.Find(gameObject.name + "/4-5 stage_2/Plane02");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_2_1") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//4-5 stage_2/*Plane05*/
		ani = GameObject.Find(gameObject.name + "/4-5 stage_2/Plane05");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1_ch") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//4-5 stage_2/*Plane07*/
		ani = GameObject.Find(gameObject.name + "/4-5 stage_2/Plane07");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1_ee") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//Plane01
		ani = GameObject.Find(gameObject.name + "/Plane01");
		// Plane08 is found below Plane01, so Plane01 must exist and keep its name for both lookups
		// to succeed.
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_2_robot") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//Plane01/*Plane08*/
		ani = GameObject.Find(gameObject.name + "/Plane01/Plane08");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1_zol") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//Plane06
		ani = GameObject.Find(gameObject.name + "/Plane06");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1_sl") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
	}
}
