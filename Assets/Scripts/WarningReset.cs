using UnityEngine;

/// <summary>
/// Reset confirmation: on OK it clears the robot's stones, the saved user data and the current wave
/// state, then removes the dialog.
/// </summary>
public class WarningReset : CutSceneWithNotAni {
	GameObject ok;
	GameObject no;
	Wave wave;
	
	/// <summary>
	/// Must be assigned by whoever creates the dialog before OK is tapped, or the wave state
	/// assignment throws.
	/// </summary>
	public Wave WaveScript{
		get{
			return wave;
		}
		set{
			wave=value;
		}
	}
	
	// Use this for initialization
	void Start () {
		gameObject.renderer.material.SetTexture("_MainTex", Resources.Load("ETC/reset_warning") as Texture2D);
		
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
			ok.renderer.material.SetTexture("_MainTex", Resources.Load("GameExit/okBT") as Texture2D);
			no.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/cancelBT") as Texture2D);
		
		
			//터치 상태인 상황의 touch 위치와 카메라를 이용해서 ray를 만든다
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			//raytrace를 이용해서 터치한 곳에 collider가 있는 지 확인
			if(Physics.Raycast(ray, out hit, 10)){
				
				if(hit.collider.CompareTag("Exit_Ok")){
					Time.timeScale = 1.0F;
					
					ZRobot zRobotScript=GameObject.Find("ZROBOT").GetComponent<ZRobot>();
					// The stone count is zeroed first and stoneKindCheck then refreshes the robot
					// from that count.
					zRobotScript.PowerStoneCount=0;
					zRobotScript.stoneKindCheck();
					
					//데이터 초기화
					UserInfo.ResetUserInfo();
					
					//wave 초기화 상태
					this.WaveScript.GameState=11;
					
					//몹 삭제- 몹의 대쉬가 남아있어서 몹도 삭제시켜줘야 대쉬가 안남는다
					GameObject[] mobs=GameObject.FindGameObjectsWithTag ("NormalEnemy");
					// Enemies are removed so a dash still in progress does not carry over into the
					// reset game.
					for(int i=0;i<mobs.Length;i++){
						if(mobs[i]){
							Destroy(mobs[i]);
						}
					}
					
					//경고창 삭제
					Destroy(gameObject.transform.parent.gameObject);
					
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
