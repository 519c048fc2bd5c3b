/*
 * Shows an exit confirmation dialog. Start textures the panel and its ok and no children, and tags
 * them so raycasts can tell them apart. Pressing a button swaps in its highlighted texture.
 * Releasing restores both normal textures, then kills the process if the release lands on ok. A
 * release on no restores time scale 1 and removes the dialog.
 */
using UnityEngine;
using System.Diagnostics;

public class GameExit : CutSceneWithNotAni {
	GameObject ok;
	GameObject no;

	// Use this for initialization
	void Start () {
		gameObject.renderer.material.SetTexture("_MainTex", Resources.Load("GameExit/exit_game") as Texture2D);
		
		ok=GameObject.Find(gameObject.name + "/ok");
		ok.renderer.material.SetTexture("_MainTex", Resources.Load("GameExit/okBT") as Texture2D);
		ok.tag="Exit_Ok";
		
		no=GameObject.Find(gameObject.name + "/no");
		no.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/cancelBT") as Texture2D);
		no.tag="Exit_No";
	}
	
	// Update is called once per frame
	void Update() {
		if(Input.GetMouseButtonUp(0))
		{
			// Both buttons are reset on every release, so a highlight left by a press that slid
			// off its button is cleared.
			ok.renderer.material.SetTexture("_MainTex", Resources.Load("GameExit/okBT") as Texture2D);
			no.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/cancelBT") as Texture2D);
		
		
			//터치 상태인 상황의 touch 위치와 카메라를 이용해서 ray를 만든다
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			//raytrace를 이용해서 터치한 곳에 collider가 있는 지 확인
			if(Physics.Raycast(ray, out hit, 10)){
				
				//게임종료
				if(hit.collider.CompareTag("Exit_Ok")){
					Time.timeScale = 1.0F;
					Process.GetCurrentProcess().Kill();
					
					Destroy(gameObject);
				}
				
				if(hit.collider.CompareTag("Exit_No")){
					Time.timeScale = 1.0F;
					Destroy(gameObject);
				}
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit, 10)){
				
				//게임종료
				if(hit.collider.CompareTag("Exit_Ok")){
					ok.renderer.material.SetTexture("_MainTex", Resources.Load("GameExit/okBT_on") as Texture2D);
				}
				
				if(hit.collider.CompareTag("Exit_No")){
					no.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/cancelBT_on") as Texture2D);
				}
			}
		}
	}
}
