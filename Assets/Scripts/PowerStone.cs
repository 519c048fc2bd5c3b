/*
 * Drives a pickup stone from spawn to collection. Awake rolls one of six kinds, textures the stone
 * and starts its bling animation, and Update removes it after five seconds or once x reaches 4.
 * The first collision starts collection: the stone flies by iTween to slotPosition for kinds 0–2
 * or pointPosition for kinds 3–5, spawning a tapering trail as it goes. After m_ChangeTime,
 * waitForMove applies the reward through the ZRobot script on the object named ZROBOT and destroys
 * the stone.
 */
using UnityEngine;
using System.Collections;

public class PowerStone : MonoBehaviour {
	private GameObject zRobot;
	public GameObject bling;
	public GameObject powerStoneGetSound;

	private const int POWERSTONEKIND_ = 6;
	private const float m_ChangeTime = 1.0f;

	public Texture blueStone;
	public Texture redStone;
	public Texture greenStone;
	public Texture jewelleryStone;
	public Texture moneyStone;
	public Texture healStone;

	public Texture blingTexture;

	public GameObject stoneFlyEff;
	private GameObject effClone;

	private UVAnimation blingAni;
	private Animation collectedMark;
	
	private int m_Kind;
	private float m_rastChangeColor;

	// One generator for every stone: generators made in the same tick share their time seed
	// and would roll the same kind.
	private static System.Random rand = new System.Random ();

	private int stoneMoney = 500;
	private int stoneHeal = 500;

	private Texture[] m_Texture = new Texture[POWERSTONEKIND_];

	private float lifeTime = 5.0f;

	private float effScale = 0.8f;

	//유저 획득시 이동좌표
	private Vector3 slotPosition = new Vector3(0.3241242f, 2.002466f, 9.0f);
	
	//포인트 획득사 이동좌표
	private Vector3 pointPosition = new Vector3(-1.85f, 2.33f, 7.0f);

	// Use this for initialization
	void Awake () {

		// Next(6) returns 0 to 5 with equal odds, one value for each of the six textures filled
		// below.
		m_Kind = rand.Next(POWERSTONEKIND_);
		m_Texture [0] = redStone;
		m_Texture [1] = greenStone;
		m_Texture [2] = blueStone;
		m_Texture [3] = jewelleryStone;
		m_Texture [4] = moneyStone;
		m_Texture [5] = healStone;
		gameObject.renderer.material.SetTexture ("_MainTex", m_Texture [m_Kind]);
	
		Vector3 position = gameObject.transform.position;
		position.z = 5.0f;
		gameObject.transform.position = position;

		blingAni = bling.AddComponent("UVAnimation") as UVAnimation;
		blingAni.initAnimation (bling, blingTexture, 4, 4, 0.6f);
		blingAni.start ();
       }

	void Start(){

	}
	// Update is called once per frame
	void Update () {
		lifeTime -= Time.deltaTime;
		if(gameObject.transform.position.x >= 4.0f || lifeTime < 0.0f){
			Destroy(gameObject);
		}

	}

	void OnCollisionEnter(Collision collision) {
		// Whatever hits the stone is destroyed unless it is tagged BlackHole, ZolraBeam or
		// ZolraPower. This runs before the guard below, so hits during the flight still destroy
		// their colliders.
		if (!collision.gameObject.CompareTag ("BlackHole")&& !collision.gameObject.CompareTag ("ZolraBeam")
						&& !collision.gameObject.CompareTag ("ZolraPower")) {
						
						Destroy (collision.gameObject);
		}


		// collectedMark serves only as a flag: the Animation component added on the first hit
		// makes every later call return here, so the reward is scheduled just once.
		if (!collectedMark) {
			collectedMark = gameObject.AddComponent("Animation") as Animation;

		}else {
			return ;
		}
		// Setting lifeTime back to 5 keeps Update from destroying the stone during its one-second
		// flight.
		lifeTime = 5.0f;
		// GameObject.Find returns null when no active object is named ZROBOT, and GetComponent on
		// the next line would then throw.
		zRobot = GameObject.Find ("ZROBOT");
		ZRobot zRobotScript = zRobot.GetComponent ("ZRobot") as ZRobot;


		// Kinds 3 to 5 (jewel, money and heal textures) fly to pointPosition, and kinds 0 to 2
		// (red, green and blue) fly to slotPosition.
		if (m_Kind >= 3) {
			Hashtable ht2 = new Hashtable();
			ht2.Add("time",m_ChangeTime);
			ht2.Add("easetype","easeInExpo");
			ht2.Add("position",pointPosition);
			iTween.MoveTo(gameObject, ht2);
		}else{
			Hashtable ht1 = new Hashtable();
			ht1.Add("time",m_ChangeTime);
			ht1.Add("easetype","easeInExpo");
			ht1.Add("position",slotPosition);
			iTween.MoveTo(gameObject, ht1);
		}

		//파워스톤 사운드
		Instantiate (powerStoneGetSound);

		// Both coroutines run in parallel: the trail spawns every 0.02 seconds while the reward
		// waits for the flight time.
		StartCoroutine (this.waitForCreateEff (0.02f));
		StartCoroutine (this.waitForMove(m_ChangeTime, zRobotScript));
	}

	IEnumerator waitForCreateEff (float waitTime) {
		yield return new WaitForSeconds(waitTime);
		if (gameObject) {
			effClone = (GameObject)Instantiate (stoneFlyEff, gameObject.transform.position, Quaternion.Euler (0, 0, 0));
			Vector3 tscale = effClone.transform.localScale;
			// Each trail piece grows less than the last: +0.8, +0.75, +0.7 and so on, down to
			// no bonus after 16 steps.
			tscale.x += effScale;
			tscale.y += effScale;
			effClone.transform.localScale = tscale;

			if (effScale > 0.0f)
				effScale -= 0.05f;
			StartCoroutine (this.waitForCreateEff (0.02f));
		}
	}
	
	/// <summary>
	/// Runs when the flight ends, and getPowerStone receives the kind in every case. For example,
	/// kind 4 adds 500 to UserInfo.money. Kind 5 adds 500 HP, so 800 HP with a maximum of 1000
	/// becomes 1300 and is then clamped to 1000.
	/// </summary>
	IEnumerator waitForMove (float waitTime, ZRobot zRobotScript) {
		yield return new WaitForSeconds(waitTime);
		zRobotScript.getPowerStone (m_Kind);
		if (m_Kind == 3) {
			zRobotScript.WaveScript.GetJewelStone++;
		}else if(m_Kind == 4){
			UserInfo.money += stoneMoney;
			zRobotScript.mainUI.setUIPointMoney();
		}else if(m_Kind == 5){
			zRobotScript.Hp += stoneHeal;
			if(zRobotScript.Hp > UserInfo.maxHp){
				zRobotScript.Hp = UserInfo.maxHp;
			}
			zRobotScript.mainUI.UpDateHp();
			zRobotScript.UpDateHpBar();
		}else{
			zRobotScript.WaveScript.GetPowerStone++;
		}
		if (gameObject) {
			Destroy (gameObject);
		}
	}
}
