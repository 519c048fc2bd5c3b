/*
 * Stage one cut scene on the tap-driven base: Start looks up seven child planes by path under this
 * object's name and gives each a Resources image at zero offset and full scale.
 */
using UnityEngine;

public class CutSceneStage1 : CutScene {
	void Start(){
		// Each Find returns null if the path is missing or renamed, and the renderer access on the
		// next line then throws.
		GameObject polygon = GameObject.Find(gameObject.name+"/1-2 stage_1");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/1-2 stage_1") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		// Nested path: this child sits under 1-2 stage_1, and its image name matches the child
		// name.
		polygon = GameObject.Find(gameObject.name+"/1-2 stage_1/1-2 stage_1_d");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/1-2 stage_1_d") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		polygon = GameObject.Find(gameObject.name+"/1-2 stage_1/1-2 stage_1_tell");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/1-2 stage_1_tell") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		// From here on, child and image names differ: 1-2 stage_1_ka receives the 1-2 stage_2_ka
		// image.
		polygon = GameObject.Find(gameObject.name+"/1-2 stage_1_ka");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/1-2 stage_2_ka") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		polygon = GameObject.Find(gameObject.name+"/1-2 stage_2");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/1-2 stage_2") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		// Child 1-2 stage_1_d01 under 1-2 stage_2 gets 1-2 stage_2_go; d02 below it gets 1-2
		// stage_2_at.
		polygon = GameObject.Find(gameObject.name+"/1-2 stage_2/1-2 stage_1_d01");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/1-2 stage_2_go") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		polygon = GameObject.Find(gameObject.name+"/1-2 stage_2/1-2 stage_1_d02");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/1-2 stage_2_at") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
	}
}
