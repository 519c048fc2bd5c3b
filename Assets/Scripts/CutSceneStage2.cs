/*
 * Skins the stage 2 cut scene when it starts. Each step finds one child by a path built from this
 * object's name, loads a texture from Resources and assigns it as the main texture. It also resets
 * offset and tiling so the whole image fills the plane. The steps are independent of one another,
 * but all run in one Start.
 */
using UnityEngine;

public class CutSceneStage2 : CutScene {

	// Use this for initialization
	void Start () {
		//2-3 stage_1
		GameObject polygon = GameObject.Find(gameObject.name + "/2-3 stage_1");
		// If the path above matches no object, polygon is null and this line throws, so the
		// textures after it are not applied. A missing or non-texture asset yields a null texture
		// through the as cast.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1") as Texture2D);
		// An offset of 0 and a scale of 1 show exactly one copy of the image, replacing any tiling
		// the material had before.
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_1_ka
		polygon = GameObject.Find(gameObject.name + "/2-3 stage_1_ka");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_ka") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_1_kr
		polygon = GameObject.Find(gameObject.name + "/2-3 stage_1_kr");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_kr") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_1_ma
		polygon = GameObject.Find(gameObject.name + "/2-3 stage_1_ma");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_ma") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_1_ma/*1-2 stage_1_d03*/
		polygon = GameObject.Find(gameObject.name + "/2-3 stage_1_ma/1-2 stage_1_d03");
		// This nested child keeps its own scene name while it receives a stage 2 texture, so the
		// path follows the hierarchy and the asset name follows the image files.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_he") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_2
		polygon = GameObject.Find(gameObject.name + "/2-3 stage_2");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_2") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_2/*1-2 stage_1_d04*/
		polygon = GameObject.Find(gameObject.name + "/2-3 stage_2/1-2 stage_1_d04");
		// The three children under stage_2 each get a different stage_1 texture, in the same find,
		// load, reset pattern as above.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_ch") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_2/*1-2 stage_1_d05*/
		polygon = GameObject.Find(gameObject.name + "/2-3 stage_2/1-2 stage_1_d05");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_dd") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//2-3 stage_2/*1-2 stage_1_d06*/
		polygon = GameObject.Find(gameObject.name + "/2-3 stage_2/1-2 stage_1_d06");
		// This is the last step. The cut scene is fully skinned only if every earlier path and
		// asset resolved.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/2-3 stage_1_ja") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
	}
}
