/*
 * Intro cut scene built on CutScene: Start textures four child planes, one of them nested under
 * int_1. Its Update keeps the base tap logic, but on closing it restores time, moves the object to
 * z -5 and starts a two-second wait. The wait then destroys the object and creates the tutorial
 * unless ZRobot's wave state is 100.
 */
using UnityEngine;
using System.Collections;

public class CutSceneInt : CutScene {
	/// <summary>
	/// Object cloned once the cut scene closes; it is skipped when the wave state is 100.
	/// </summary>
	public GameObject tutorial;
	void Start(){
		GameObject polygon = GameObject.Find(gameObject.name+"/int_1");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/int_1") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		polygon = GameObject.Find(gameObject.name+"/int_2");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/int_2") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		polygon = GameObject.Find(gameObject.name+"/int_1_ha");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/int_1_ha") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		polygon = GameObject.Find(gameObject.name+"/int_1/int_1_no");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/int_1_no") as Texture2D);
		polygon.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		polygon.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
	}
	void Update(){
		if(Input.GetMouseButtonUp(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit,10)){
				if(hit.collider.gameObject.CompareTag("UI_Next")){
					if(count == 0){
						if(ani.IsPlaying("Take 001")){
							ani.Stop("Take 001");
							ani["Take 001"].speed = 500000000;
							ani.Play("Take 001");
						}					
						else{	
							// Time must be restored before the wait: WaitForSeconds uses scaled
							// time, so at 0.000001 two seconds would in practice never pass.
							Time.timeScale = 1;
							gameObject.transform.position = new Vector3(0,0,-5f);
							StartCoroutine(waitForTutorial(2f));
						}
					}
					else if(count == 1){
						Time.timeScale = 1;
						gameObject.transform.position = new Vector3(0,0,-5f);
						StartCoroutine(waitForTutorial(2f));
					}
					count ++;
					

				}
			}
		}
	}
	IEnumerator waitForTutorial(float waitTime){
		yield return new WaitForSeconds(waitTime);
		// Destroy only takes effect at the end of the frame, so the lookup and Instantiate below
		// still run.
		Destroy(gameObject);
		ZRobot zRobotScript = GameObject.Find("ZROBOT").GetComponent<ZRobot>();
		if(zRobotScript.WaveScript.GameState != 100)
			Instantiate(tutorial);
	}
}
