using UnityEngine;


/// <summary>
/// Pause dialog that restores whatever time scale was in effect before it opened, rather than
/// forcing 1.
/// </summary>
public class MainPause : CutSceneWithNotAni {
	float originTimeScale;
	/// <summary>
	/// Hides the base Awake; the prior time scale must be saved before it is set to zero or it
	/// would read as 0.
	/// </summary>
	void Awake()
	{
		originTimeScale=Time.timeScale;
		Time.timeScale = 0.0F;
	}
	// Update is called once per frame
	void Update() {
		if(Input.GetMouseButtonUp(0))
		{
			GameObject resume=GameObject.Find(gameObject.name + "/resumeBT");
			resume.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/resumeBT") as Texture2D);
			
			//터치 상태인 상황의 touch 위치와 카메라를 이용해서 ray를 만든다
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			//raytrace를 이용해서 터치한 곳에 collider가 있는 지 확인
			if(Physics.Raycast(ray, out hit, 10) && hit.collider.CompareTag("MainPause")){
				// Resuming also clears the global pause flag, which other code reads to know the
				// game is running.
				Time.timeScale = originTimeScale;
				UserInfo.isPause=false;
				Destroy(gameObject);
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			//터치 상태인 상황의 touch 위치와 카메라를 이용해서 ray를 만든다
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			//raytrace를 이용해서 터치한 곳에 collider가 있는 지 확인
			if(Physics.Raycast(ray, out hit, 10) && hit.collider.CompareTag("MainPause")){
				GameObject resume=GameObject.Find(gameObject.name + "/resumeBT");
				resume.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/resumeBT_on") as Texture2D);
			}
		}
	}
}
