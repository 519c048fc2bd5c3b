/*
 * A four-kind pickup stone whose kind is set from outside through Kind rather than rolled. Awake
 * pushes the box collider's center 10 units along z for 0.3 seconds, which keeps early hits off
 * the stone. Start applies the texture, so Kind must be set before the first frame. The first hit
 * flies the stone to slotPosition, or to pointPosition for kind 3, and leaves a tapering trail;
 * after one second it credits ZRobot and destroys the stone.
 */
using UnityEngine;
using System.Collections;

public class PowerStoneMini : MonoBehaviour {
	private GameObject zRobot;
	public GameObject bling;
	public GameObject powerStoneGetSound;
	

	private const int POWERSTONEKIND_ = 4;
	private const float m_ChangeTime = 1.0f;
	
	public Texture blueStone;
	public Texture redStone;
	public Texture greenStone;
	public Texture jewelleryStone;
	
	public Texture blingTexture;

	public GameObject stoneFlyEff;
	private GameObject effClone;
	
	private UVAnimation blingAni;
	private Animation collectedMark;
	
	private int m_Kind;
	private float m_rastChangeColor;

	private BoxCollider coll;
	private Rigidbody rigi;
	
	private Texture[] m_Texture = new Texture[POWERSTONEKIND_];
	
	private float lifeTime = 5.0f;

	private float effScale = 0.8f;

	//유저 획득시 이동좌표
	private Vector3 slotPosition = new Vector3(0.3241242f, 2.002466f, 9.0f);
	
	//포인트 획득사 이동좌표
	private Vector3 pointPosition = new Vector3(-1.85f, 2.33f, 7.0f);
	
	/// <summary>
	/// Must be 0 to 3 by the time Start runs; any other value makes m_Texture[m_Kind] throw
	/// IndexOutOfRangeException.
	/// </summary>
	public int Kind{
		get{
			return m_Kind;
		}
		set{
			m_Kind = value;
		}
	}
	// Use this for initialization
	void Awake () {
		rigi = gameObject.GetComponent<Rigidbody>();
		m_Texture [0] = redStone;
		m_Texture [1] = greenStone;
		m_Texture [2] = blueStone;
		m_Texture [3] = jewelleryStone;
		
		coll = gameObject.GetComponent<BoxCollider> ();
		// The collider stays shifted 10 units until waitForAppearColl moves it back to the center.
		coll.center = new Vector3 (0, 0, -10.0f);
		StartCoroutine (this.waitForAppearColl (0.3f));
	}

	IEnumerator waitForAppearColl (float waitTime) {
		yield return new WaitForSeconds(waitTime);
		coll.center = new Vector3 (0, 0, 0);
	}
	void Start () {
		// This is done in Start rather than Awake because Instantiate runs Awake immediately, so a
		// Kind set right after Instantiate would come too late for Awake but is in place by Start.
		gameObject.renderer.material.SetTexture ("_MainTex", m_Texture [m_Kind]);
		
		Vector3 position = gameObject.transform.position;
		position.z = 5.0f;
		gameObject.transform.position = position;
		
		blingAni = bling.AddComponent("UVAnimation") as UVAnimation;
		blingAni.initAnimation (bling, blingTexture, 4, 4, 0.6f);
		blingAni.start ();
	}
	// Update is called once per frame
	void Update () {
		lifeTime -= Time.deltaTime;
		if(gameObject.transform.position.x >= 4.0f || lifeTime < 0.0f){
			Destroy(gameObject);
		}
		
	}
	
	void OnCollisionEnter(Collision collision) {
		// Destroys the colliding object unless it is tagged BlackHole, ZolraBeam or ZolraPower,
		// and this happens even on later hits that the guard below turns away.
		if (!collision.gameObject.CompareTag ("BlackHole")&& !collision.gameObject.CompareTag ("ZolraBeam")
		    && !collision.gameObject.CompareTag ("ZolraPower")) {
			
			Destroy (collision.gameObject);
		}
		
		
		// Adding the Animation component marks the stone as collected, so only the first hit
		// schedules the flight and reward.
		if (!collectedMark) {
			collectedMark = gameObject.AddComponent("Animation") as Animation;
			
		}else {
			return ;
		}
		// The restored lifetime outlasts the one-second flight, so Update won't remove the stone
		// before waitForMove credits it.
		lifeTime = 5.0f;
		zRobot = GameObject.Find ("ZROBOT");
		ZRobot zRobotScript = zRobot.GetComponent ("ZRobot") as ZRobot;
		
		
		// Only kind 3 (jewel) goes to pointPosition, and red, green and blue all head for
		// slotPosition.
		if (m_Kind == 3) {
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
		
		StartCoroutine (this.waitForCreateEff (0.02f));
		StartCoroutine (this.waitForMove(m_ChangeTime, zRobotScript));
	}
	
	IEnumerator waitForCreateEff (float waitTime) {
		yield return new WaitForSeconds(waitTime);
		if (gameObject) {
			effClone = (GameObject)Instantiate (stoneFlyEff, gameObject.transform.position, Quaternion.Euler (0, 0, 0));
			Vector3 tscale = effClone.transform.localScale;
			tscale.x += effScale;
			tscale.y += effScale;
			effClone.transform.localScale = tscale;
			
			// The scale bonus shrinks by 0.05 per piece down to none, so the trail tapers.
			if (effScale > 0.0f)
				effScale -= 0.05f;
			StartCoroutine (this.waitForCreateEff (0.02f));
		}
	}
	
	/// <summary>
	/// Kind 3 counts toward GetJewelStone and every other kind toward GetPowerStone; unlike the
	/// six-kind stone, there is no money or heal branch.
	/// </summary>
	IEnumerator waitForMove (float waitTime, ZRobot zRobotScript) {
		yield return new WaitForSeconds(waitTime);
		zRobotScript.getPowerStone (m_Kind);
		if (m_Kind == 3) {
			zRobotScript.WaveScript.GetJewelStone++;
		}else{
			zRobotScript.WaveScript.GetPowerStone++;
		}
		if (gameObject) {
			Destroy (gameObject);
		}
	}
}
