using UnityEngine;

/// <summary>
/// Help screen that inherits the pause-on-Awake and closes on a tap on a UI_Next collider.
/// </summary>
public class Tutorial : CutSceneWithNotAni {
	Texture2D mainTex;
	Texture2D closeTex;

	// Use this for initialization
	void Start () {
		mainTex = Resources.Load("CutScene/cut_png/game_help_android") as Texture2D;
		closeTex = Resources.Load("CutScene/cut_png/game_help_close") as Texture2D;
		gameObject.renderer.material.SetTexture("_MainTex", mainTex);
		
		GameObject Close=GameObject.Find(gameObject.name + "/Close");
		Close.renderer.material.SetTexture("_MainTex", closeTex);
	}
	
	// Update is called once per frame
	void Update() {
		if(Input.GetMouseButtonUp(0))
		{
			//터치 상태인 상황의 touch 위치와 카메라를 이용해서 ray를 만든다
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			//raytrace를 이용해서 터치한 곳에 collider가 있는 지 확인
			if(Physics.Raycast(ray, out hit, 10) && hit.collider.CompareTag("UI_Next")){
				Time.timeScale = 1.0F;
				Destroy(gameObject);
			}
		}
	}
}
