using UnityEngine;

/// <summary>
/// Binds each named panel under this object to its own texture from Resources when the scene
/// starts; every path below must match a child name exactly.
/// </summary>
public class CutSceneStage2 : CutScene {

	// Use this for initialization
	void Start () {
		//2-3 stage_1
		GameObject ani = GameObject.Find(gameObject.name + "/2-3 stage_1");
		// GameObject.Find returns null for a missing child, so renaming a panel in the scene
		// throws here and skips every later panel.
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1") as Texture2D);
		// Offset zero and scale one show the whole texture once, undoing any tiling left on the
		// shared material.
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_1_ka
		ani = GameObject.Find(gameObject.name + "/2-3 stage_1_ka");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_ka") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_1_kr
		ani = GameObject.Find(gameObject.name + "/2-3 stage_1_kr");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_kr") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_1_ma
		ani = GameObject.Find(gameObject.name + "/2-3 stage_1_ma");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_ma") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_1_ma/*1-2 stage_1_d03*/
		ani = GameObject.Find(gameObject.name + "/2-3 stage_1_ma/1-2 stage_1_d03");
		// This child takes a texture whose name differs from the object's, so the object name and
		// the asset name must be kept in step by hand.
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_he") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_2
		ani = GameObject.Find(gameObject.name + "/2-3 stage_2");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_2") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_2/*1-2 stage_1_d04*/
		ani = GameObject.Find(gameObject.name + "/2-3 stage_2/1-2 stage_1_d04");
		// Nested children are found by the full path from this object, so moving a panel to
		// another parent breaks the lookup.
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_ch") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_2/*1-2 stage_1_d05*/
		ani = GameObject.Find(gameObject.name + "/2-3 stage_2/1-2 stage_1_d05");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_dd") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_2/*1-2 stage_1_d06*/
		ani = GameObject.Find(gameObject.name + "/2-3 stage_2/1-2 stage_1_d06");
		ani.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_ja") as Texture2D);
		ani.renderer.material.mainTextureOffset = new Vector2(0, 0);
		ani.renderer.material.mainTextureScale = new Vector2(1, 1);
		
	}
}
