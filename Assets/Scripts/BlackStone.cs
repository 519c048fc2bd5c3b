using UnityEngine;

/// <summary>
/// Enemy stone that hurts the robot on contact and removes itself after three seconds or past x
/// 4.7.
/// </summary>
public class BlackStone : MonoBehaviour {

	GameObject zRobot;
	protected ZRobot zRobotScript;
	protected int m_Att;
	protected int s_Kind;
	
	public GameObject boomEffect;
	public Texture2D stoneTex;
	//사라질 시간
	protected float lifeTime=3.0f;
	
	// Use this for initialization
	void Awake () {
		zRobot=GameObject.Find("ZROBOT");
		zRobotScript=zRobot.GetComponent<ZRobot>();
		
		//스타일 적용
		gameObject.renderer.material.SetTexture("_MainTex", stoneTex);		
		
		// The base attack is set first, so a subclass value set in setAtt stands.
		m_Att=50;
		setAtt();
		
		if(UserInfo.gameMode==2){
			// In game mode 2 damage grows by 10 per infinity level, e.g. level 3 gives 50 + 30 =
			// 80.
			m_Att+=UserInfo.infinityLevel*10;
		}
	}
	
	// 각각의 흑요석 속성을 셋팅해줌
	public virtual void setAtt()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
		lifeTime-=Time.deltaTime;
		if(lifeTime<0 || gameObject.transform.position.x>4.7f){
			Destroy(gameObject);
		}
		
	}
	
	void OnCollisionEnter(Collision collision){
		//로봇에 부딪혔을 경우 로봇 피 감소
		if(collision.gameObject.CompareTag("ZRobot")){
			zRobotScript.ZRobotHpControl(m_Att);
			// Destroy takes effect at frame end, so the position read below is still valid.
			Destroy(gameObject);
			
			// The effect is placed at z 5.1 regardless of the stone's own depth.
			Vector3 v3=new Vector3(gameObject.transform.position.x+0.0f, gameObject.transform.position.y, 5.1f);
			Instantiate(boomEffect, v3, Quaternion.Euler(0, 0, 0));
		}
	}
}
