using UnityEngine;

/// <summary>
/// Freezes game time while shown and resumes it when a collider tagged UI_Next is tapped.
/// </summary>
public class CutSceneWithNotAni: MonoBehaviour
{
	void Awake()
	{
		// Set in Awake so the game is paused before the first frame of any other script runs.
		Time.timeScale = 0.0F;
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
