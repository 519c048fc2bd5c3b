/*
 * Controls the player robot in a stage. Update reads touch and gamepad input on Android and
 * iPhone, or mouse and keyboard in the Windows editor. From that input it moves the robot between
 * a top and bottom height, aims the arm, fires through Attack, raises or retracts a shield,
 * pushes, swaps guns through changeGun and fires a power-stone special. Chains of coroutines time
 * the animations and hand back the isMoving, isDefense and crrPosition flags that gate later
 * input. Attack adds per-gun heat that CoolingGuns drains and UpDateReds draws, while
 * ZRobotHpControl and ZRobotRepair change HP and move the HP bar.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Builds on Character, which supplies the m_Hp, m_Att, m_Armor and m_MoveSpeed used below. Move is
/// overridden with an empty body, and Attack fires the current gun.
/// </summary>
public class ZRobot : Character
{
	/// <summary>
	/// Subtracted from the raw aim angle so the 0 to 90 degree sweep of the right pad becomes -45
	/// to 45, where 0 aims straight along negative x.
	/// </summary>
	const float m_AttDegree = 45;//총알 각도 조정.
	
	/// <summary>
	/// Holds 0 to 3. getPowerStone stops counting at 3, and the special attack and stoneClear reset
	/// it to 0.
	/// </summary>
	int m_powerStoneCount = 0;		//파워스톤 개수
	/// <summary>
	/// Kinds in arrival order, oldest first. Once three are held, a new stone pushes the oldest
	/// out, so only the first m_powerStoneCount entries are current.
	/// </summary>
	int[] m_powerStoneBag = new int[3];	//뽑은 종류와 순서
	/// <summary>
	/// Result of stoneKindCheck, saved when a stone is collected: 0 to 2 for three matching kinds,
	/// 3 for a mix, 5 for fewer than three. The special attack reads this saved value, not a fresh
	/// check.
	/// </summary>
	int m_stoneCase = 0;
	
	public GameObject balsterCut;

	public GameObject blackholeCut;

	public GameObject strikeCut;
	
	/// <summary>
	/// Child of the current gun, found by changeGun. Bullets, the muzzle effect and the aim ray all
	/// start at its position, so it is replaced on every gun change.
	/// </summary>
	GameObject spawnPoint;
	
	public GameObject bullet;

	public GameObject bullet2;

	/// <summary>
	/// Parent of the instantiated gun. Aiming rotates it about z, which carries the gun and
	/// spawnPoint with it, and fixSpawnJoint gets the same rotation.
	/// </summary>
	public GameObject armJoint;
	public GameObject fixSpawnJoint;

	/// <summary>
	/// Target marker moved onto the enemy under the aim ray and parked at (0,0,-1) when nothing is
	/// targeted. focusScript plays its targeting animation only on a fresh hit.
	/// </summary>
	public GameObject focus;
	Overheat focusScript;

	public GameObject gameExitPopup;

	//bullet kind
	public GameObject specialBullet;
	public GameObject crossBullet;

	public GameObject rightPadButton;
	public GameObject leftPadButton;
	
	public GameObject gunFireEffect;
	public GameObject gunSelectBox;
	
	public GameObject bulletSound;
	
	public GameObject blackHole;

	public GameObject zolraBeam;

	public GameObject shield;

	public GameObject zolraPower;

	public GameObject number;
	
	public GameObject gun1;
	public GameObject gun2;
	public GameObject gun3;
	public GameObject gun4;
	GameObject crrGun;

	public GameObject leftPad;
	
	public Animation armAni;
	public Animation bodyAni;

	int crrStage;	
	int crrWave;
	
	/// <summary>
	/// Index 0 to 3 of the current gun. It indexes gunSelectBoxPositionX, m_AttSpeed4, the
	/// four-entry heat arrays and the gun icon textures.
	/// </summary>
	protected int gunType;
	
	GameObject bulletClone;

	/// <summary>
	/// Aim angle in degrees, -45 to 45, taken from the latest touch or mouse position on the right
	/// pad. It is copied to targetAngle, which Attack and the keyboard and gamepad aim use.
	/// </summary>
	float angle;

	int crrEnemyNum;

	bool isPause;

	GameObject bodyShield;

	bool isAnimation = false;
	
	/// <summary>
	/// Seconds gathered while fire is held. A shot goes off once it exceeds m_AttSpeed4[gunType],
	/// and it then restarts at 0. Starting at 0.6 lets the first press fire at once for any gun
	/// whose rate is below 0.6.
	/// </summary>
	float interval = 0.6f;
	
	Vector3 movingPoint;
	
	/// <summary>
	/// Seconds between shots for each gun, set from outside through AttSpeed4. Attack also adds the
	/// same amount to the gun's heat for each shot. Every fire path indexes it by gunType, so it
	/// must be assigned before the first fire input.
	/// </summary>
	float[] m_AttSpeed4;
	
	/// <summary>
	/// isDefenseAction marks a shield raised by mouse or the Z key in the editor. isDefense is true
	/// while the shield is up and halves damage. isRedefense is set once retraction has started, so
	/// retraction is not started twice.
	/// </summary>
	bool isDefenseAction = false;
	bool isDefense = false;
	/// <summary>
	/// isFireButton, isUpDownButton and isLeftButton record that a fire, move-pad or Left input was
	/// seen this frame. Update clears all three at its end, so they carry nothing across frames.
	/// </summary>
	bool isFireButton = false;
	bool isUpDownButton = false;
	bool isLeftButton = false;
	bool isRedefense = false;
	bool isDefenseClick = false;
	
	/// <summary>
	/// Set false at game over and during zRobotDefence. It blocks touch and mouse handling; the
	/// gamepad and keyboard checks do not read it.
	/// </summary>
	bool controllerEnable  = true;

	/// <summary>
	/// False while a push or shield action runs, and set back to true by the coroutines that end
	/// those actions. The move pads, push, most shield inputs and touch firing check it.
	/// </summary>
	bool isMoving = true;
	bool isLeftButtonEnable = true;
	bool isHeadFire = false;

	float normalBulletSpeed = GameDB.NormalBulletSpeed;
	
	/// <summary>
	/// Stance: 1 standing, 0 seated, -1 rising from the seat, -2 sitting down. Push and shield
	/// choose the standing animations for 1 and -1 and the seated ones for 0 and -2.
	/// </summary>
	int crrPosition = 1;
	bool ableSeatDown = true;

	/// <summary>
	/// Time.time of the last repair. Update calls ZRobotRepair once more than chargeHpTime seconds
	/// have passed. Because it starts at 0, the first repair waits until Time.time passes 2.
	/// </summary>
	float lastChargeHpTime = 0f;
	float chargeHpTime = 2f;

	//position

	float[] positionY_3 = new float[3];
	
	/// <summary>
	/// Aim height on the right pad, kept within -1.86 to -0.8. Keyboard aim moves it by targetSpeed
	/// per frame and gamepad aim by four times that, while a touch on the pad sets it directly.
	/// </summary>
	float targetPosition = -1.3f;
	float targetSpeed = 0.005f;
	
	float targetAngle;

	float cutSceneTime;

	public GameObject ui_Gun1;
	public GameObject ui_Gun2;
	public GameObject ui_Gun3;
	public GameObject ui_Gun4;
	
	//overheat
	GameObject ui_OverheatMessage;
	
	GameObject ui_Gun1OverHeatRed;
	GameObject ui_Gun2OverHeatRed;
	GameObject ui_Gun3OverHeatRed;
	GameObject ui_Gun4OverHeatRed;
	GameObject[] overHeatRed ;
	
	GameObject ui_Gun1OverHeatBlack;
	GameObject ui_Gun2OverHeatBlack;
	GameObject ui_Gun3OverHeatBlack;
	GameObject ui_Gun4OverHeatBlack;
	GameObject[] overHeatBlack ;
	
	GameObject ui_Gun1OverHeatMessage;
	GameObject ui_Gun2OverHeatMessage;
	GameObject ui_Gun3OverHeatMessage;
	GameObject ui_Gun4OverHeatMessage;
	GameObject[] overHeatMessage;

	GameObject ui_Gun1OverHeatReady;
	GameObject ui_Gun2OverHeatReady;
	GameObject ui_Gun3OverHeatReady;
	GameObject ui_Gun4OverHeatReady;
	GameObject[] overHeatReady;

	/// <summary>
	/// Per-gun heat. gunHeatingTime rises by the gun's shot interval with each shot and is capped
	/// at gunHeatingTimeFixed, which is set from outside. isGunHeating locks a gun that reached its
	/// cap until CoolingGuns drains its heat to zero.
	/// </summary>
	float[] gunHeatingTimeFixed = new float[4];
	float[] gunHeatingTime = new float[4];
	bool[] isGunHeating = new bool[4];

	public Texture gun1on;
	public Texture gun2on;
	public Texture gun3on;
	public Texture gun4on;

	public Texture gun1off;
	public Texture gun2off;
	public Texture gun3off;
	public Texture gun4off;

	public GameObject zolraPawerSound;
	
	public MainUI mainUI;
	/// <summary>
	/// World x of the selection box for each gun index, read by changeGun.
	/// </summary>
	float[] gunSelectBoxPositionX = new float[]{
		-2.54f,
		-1.786f,
		-1.01f,
		-0.255f,
	};

	public GameObject mainPause;
	public GameObject pausedPopUp;
	GameObject pausedPopUpClone;
	GameObject pauseButton;

	/// <summary>
	/// Gun icons and their selected and unselected textures, filled in Awake in gun order so
	/// changeGun can swap them by index.
	/// </summary>
	GameObject[] gunUi = new GameObject[4];
	Texture[] gunOnTexture = new Texture[4];
	Texture[] gunOffTexture = new Texture[4];

	UVAnimation[] uiButtonAni = new UVAnimation[0];
	
	public MainUI UI
	{
		get { return mainUI;}
		set { mainUI = value;}
	}	
	public bool IsHeadFire
	{
		get { return isHeadFire; }
		set { isHeadFire = value; }
	}
	
	public int GunType
	{
		get { return gunType; }
		set { gunType = value; }
	}
	
	public int CrrStage
	{
		get { return crrStage; }
		set { crrStage = value; }
	}
	
	public int CrrWave
	{
		get { return crrWave; }
		set { crrWave = value; }
	}
	
	public int CrrEnemyNum
	{
		get{ return crrEnemyNum;}
		set{ crrEnemyNum = value;}
	}
	
	public bool IsControl
	{
		get{ return controllerEnable;}
		set{ controllerEnable = value;}
	}
	
	public bool IsPause
	{
		get{ return isPause; }
		set{ isPause = value; }
	}
	
	public float[] AttSpeed4
	{
		get { return m_AttSpeed4; }
		set { m_AttSpeed4 = value;}
	}
	
	public bool IsDefense
	{
		get { return isDefense;}
		set { isDefense = value; }
	}
	
	public int CrrPosition
	{
		get { return crrPosition;}
		set { crrPosition = value;}
	}
	
	public int PowerStoneCount
	{
		get{ return m_powerStoneCount;}
		set { m_powerStoneCount = value;}
	}
	
	public int[] PowerStoneBag
	{
		get { return m_powerStoneBag;}
		set { m_powerStoneBag = value;}
	}
	
	public int StoneCase
	{
		get { return m_stoneCase;}
		set { m_stoneCase = value;}
	}

	Wave wave;
	/// <summary>
	/// The tail of Update reads wave.IsGameOver and wave.GameState every frame, and GetPoint,
	/// GetMoney and the pause menu use it too, so a Wave must be assigned here before the first
	/// Update.
	/// </summary>
	public Wave WaveScript
	{
		get{ return wave;}
		set{ wave = value;}
	}
	
	/// <summary>
	/// Adds to the running point total kept on the assigned Wave. GetMoney does the same for money.
	/// </summary>
	public void GetPoint(int point)
	{
		wave.GetPoint += point;
	}
	
	public void GetMoney(int money)
	{
		wave.GetMoney += money;
	}
	
	/// <summary>
	/// Empties the stone count and refreshes the special button and slot UI through stoneKindCheck.
	/// The bag contents and m_stoneCase are left as they were.
	/// </summary>
	public void stoneClear()
	{
		m_powerStoneCount = 0;
		stoneKindCheck();
	}

	public float[] GunHeatingTimeFixed
	{
		get{ return gunHeatingTimeFixed;}
		set{ gunHeatingTimeFixed = value;}
	}

	public float[] GunHeatingTime
	{
		get{ return gunHeatingTime;}
		set{ gunHeatingTime = value;}
	}

	public bool[] IsGunHeating
	{
		get{ return isGunHeating;}
		set{ isGunHeating = value;}
	}
	public int Att1{
		get{ return att1;}
		set{ att1 = value;}
	}
	public int Att2{
		get{ return att2;}
		set{ att2 = value;}
	}
	public int Att3{
		get{ return att3;}
		set{ att3 = value;}
	}
	public int Att4{
		get{ return att4;}
		set{ att4 = value;}
	}
	public int BossCount{
		get{ return bossCount;}
		set{ bossCount = value;}
	}

	/// <summary>
	/// Runs before any input is handled. UserInfo.initUser is called first because HP and attack
	/// below are read from UserInfo. Every Find path must exist in the scene, since each result is
	/// dereferenced at once.
	/// </summary>
	void Awake()
	{
		UserInfo.initUser();
		Debug.Log("ZRobot.crrHp="+UserInfo.crrHp);
		pauseButton = GameObject.Find("/UI_up/game_UI_mainBT");
		hpBar = GameObject.Find("/UI_up/game_UI_hp");
		bodyShield = GameObject.Find("/ZROBOT/z_shield");
		bodyShield.active = false;
		
		mainUI = GameObject.Find("Main Camera").GetComponent<MainUI>();
		
		focusScript = focus.GetComponent<Overheat>();
		
		ui_OverheatMessage = GameObject.Find("/UI_down/message_overheat");
		ui_OverheatMessage.active = false;
		
		ui_Gun1OverHeatRed = GameObject.Find("/UI_down/game_UI_overheat1");
		ui_Gun2OverHeatRed = GameObject.Find("/UI_down/game_UI_overheat2");
		ui_Gun3OverHeatRed = GameObject.Find("/UI_down/game_UI_overheat3");
		ui_Gun4OverHeatRed = GameObject.Find("/UI_down/game_UI_overheat4");
		
		// Gathered in gun order, so index i in overHeatRed, overHeatBlack, overHeatMessage and
		// overHeatReady belongs to gun i.
		overHeatRed = new GameObject[] {ui_Gun1OverHeatRed,ui_Gun2OverHeatRed,ui_Gun3OverHeatRed,ui_Gun4OverHeatRed};
		
		ui_Gun1OverHeatBlack= GameObject.Find("/UI_down/game_UI_overheat_b1");
		ui_Gun2OverHeatBlack = GameObject.Find("/UI_down/game_UI_overheat_b2");
		ui_Gun3OverHeatBlack = GameObject.Find("/UI_down/game_UI_overheat_b3");
		ui_Gun4OverHeatBlack = GameObject.Find("/UI_down/game_UI_overheat_b4");

		overHeatBlack = new GameObject[]{ui_Gun1OverHeatBlack,ui_Gun2OverHeatBlack,ui_Gun3OverHeatBlack,ui_Gun4OverHeatBlack};
		
		ui_Gun1OverHeatMessage = GameObject.Find("/UI_down/game_UI_overheat_bm1");
		ui_Gun2OverHeatMessage = GameObject.Find("/UI_down/game_UI_overheat_bm2");
		ui_Gun3OverHeatMessage = GameObject.Find("/UI_down/game_UI_overheat_bm3");
		ui_Gun4OverHeatMessage = GameObject.Find("/UI_down/game_UI_overheat_bm4");

		overHeatMessage = new GameObject[]{ui_Gun1OverHeatMessage,ui_Gun2OverHeatMessage,ui_Gun3OverHeatMessage,ui_Gun4OverHeatMessage};

		ui_Gun1OverHeatReady = GameObject.Find("/UI_down/game_UI_ready1");
		ui_Gun2OverHeatReady = GameObject.Find("/UI_down/game_UI_ready2");
		ui_Gun3OverHeatReady = GameObject.Find("/UI_down/game_UI_ready3");
		ui_Gun4OverHeatReady = GameObject.Find("/UI_down/game_UI_ready4");

		overHeatReady = new GameObject[]{ui_Gun1OverHeatReady,ui_Gun2OverHeatReady,ui_Gun3OverHeatReady,ui_Gun4OverHeatReady};

		// Only the first gun's heat widgets are hidden here. UpDateReds and CoolingGuns loop over
		// indices 1 to 3 each frame while the wave runs and do not touch index 0.
		ui_Gun1OverHeatRed.active = false;
		ui_Gun1OverHeatBlack.active = false;
		ui_Gun1OverHeatMessage.active = false;
		ui_Gun1OverHeatReady.active = false;


		for(int i = 0; i < 4;i++)
			gunHeatingTime[i] = 0f;


		// Starting HP is carried over from UserInfo. Attack is the first weapon's level plus 4, so
		// level 1 gives 5.
		m_Hp = UserInfo.crrHp;
		m_Att = UserInfo.weapon_1_Level+4;
		
		gunType = 0;
		
		// Height limits for the robot: 1.38 is the top and -1.26 the bottom. Crossing -0.4
		// switches between the standing and seated stances.
		positionY_3[0] = 1.38f;
		positionY_3[1] = -0.4f;
		positionY_3[2] = -1.26f;


		gunUi[0] = ui_Gun1;
		gunUi[1] = ui_Gun2;
		gunUi[2] = ui_Gun3;
		gunUi[3] = ui_Gun4;

		gunOnTexture[0] = gun1on;
		gunOnTexture[1] = gun2on;
		gunOnTexture[2] = gun3on;
		gunOnTexture[3] = gun4on;

		gunOffTexture[0] = gun1off;
		gunOffTexture[1] = gun2off;
		gunOffTexture[2] = gun3off;
		gunOffTexture[3] = gun4off;

		fixSpawnJoint.active = false;
		armJoint.active = false;

		m_MoveSpeed = GameDB.ZRobotMoveSpeed;
		// Starts in the standing clip, which matches the initial crrPosition of 1.
		bodyAni.Play("jumpidle");

		// Rest positions of the two pad knobs, used to snap each knob back when its pad is let go.
		leftPadButtonPosition0 = leftPadButton.transform.position;
		rightPadButtonPosition0 = rightPadButton.transform.position;
		// The starting gun is built in Awake, so spawnPoint exists before any input runs.
		changeGun(gunType);
		
		m_powerStoneCount = 0;
		
	}
	/// <summary>
	/// Classifies the held stones and pushes the result to the special button and slot UI. Three
	/// equal kinds return that kind, so [2,2,2] gives 2. Three mixed kinds such as [0,1,1] give 3,
	/// and fewer than three give 5. Callers decide whether to keep the result.
	/// </summary>
	public int stoneKindCheck()
	{
		if(m_powerStoneCount==3)
		{
			if(m_powerStoneBag[0]==m_powerStoneBag[1] && m_powerStoneBag[1]==m_powerStoneBag[2])
			{
				mainUI.ChangeSpecialButton(m_powerStoneBag[0]);
				mainUI.ChangePowerStoneSlot(m_powerStoneCount,m_powerStoneBag);
				return m_powerStoneBag[0];
			}
			else
			{
				mainUI.ChangeSpecialButton(3);
				mainUI.ChangePowerStoneSlot(m_powerStoneCount,m_powerStoneBag);
				return 3;
			}
		}
		else
		{
			mainUI.ChangeSpecialButton(5);
			mainUI.ChangePowerStoneSlot(m_powerStoneCount,m_powerStoneBag);
			return 5;
		}
		
	}
	
	/// <summary>
	/// Adds one collected stone. A kind of 3 or above only counts toward the achievement tally. A
	/// valid kind fills the next slot, or shifts the bag left and appends when three are already
	/// held, and the new classification is then stored in m_stoneCase.
	/// </summary>
	public void getPowerStone(int kind)
	{
		// The tally stops at 510.
		if(UserInfo.ach_powerstone_count<510)
			UserInfo.ach_powerstone_count ++;

		if(kind<3)
		{
			// With a full bag, [2,0,0] plus a 0 becomes [0,0,0], which stoneKindCheck then reports
			// as kind 0.
			if(m_powerStoneCount==3)
			{
				m_powerStoneBag[0]=m_powerStoneBag[1];
				m_powerStoneBag[1]=m_powerStoneBag[2];
				m_powerStoneBag[2]=kind;
			}
			else
			{
				m_powerStoneBag[m_powerStoneCount]=kind;
			}
			
			if(m_powerStoneCount<3)
			{
				m_powerStoneCount++;
			}
			
			m_stoneCase = stoneKindCheck();
			
			mainUI.ChangePowerStoneSlot(m_powerStoneCount,m_powerStoneBag);
		}
	}
	
	/// <summary>
	/// Replaces the held gun with the model for gunType, which must be 0 to 3 because
	/// gunSelectBoxPositionX has four entries. It also moves the selection box, finds the new
	/// spawnPoint and swaps the icon textures. The arm is left with no rotation until the next aim
	/// input turns it.
	/// </summary>
	public void changeGun(int gunType)
	{
		if(crrGun)
			Destroy(crrGun);
		
		// Zeroed before the new gun is made, so the gun, created with no rotation, lines up with
		// the arm when it is parented.
		armJoint.transform.rotation = Quaternion.Euler(0,0,0);
		Vector3 gunPosition = armJoint.transform.position;


		Vector3 gunSelectBoxPosition = gunSelectBox.transform.position;
		gunSelectBoxPosition.x = gunSelectBoxPositionX[gunType];
		gunSelectBox.transform.position = gunSelectBoxPosition;


		
		switch(gunType)
		{
		case 0:
			// Each gun has its own offset from the arm joint. Only x and y differ between the
			// guns; z is raised by 0.02 for all four.
			gunPosition.x -= 0.202f;
			gunPosition.y += 0.03f;
			gunPosition.z += 0.02f;
			crrGun = (GameObject)Instantiate(gun1,gunPosition,Quaternion.Euler(0,0,0));
			break;
		case 1:
			gunPosition.x -= 0.19f;
			gunPosition.y += 0.04f;
			gunPosition.z += 0.02f;
			crrGun = (GameObject)Instantiate(gun2,gunPosition,Quaternion.Euler(0,0,0));
			break;
		case 2:
			gunPosition.x -= 0.202f;
			gunPosition.y += 0.02f;
			gunPosition.z += 0.02f;
			crrGun = (GameObject)Instantiate(gun3,gunPosition,Quaternion.Euler(0,0,0));
			break;
		case 3:
			gunPosition.x -= 0.25f;
			gunPosition.y -= 0.01f;
			gunPosition.z += 0.02f;
			crrGun = (GameObject)Instantiate(gun4,gunPosition,Quaternion.Euler(0,0,0));
			break;
		}
		// The fixed name lets the Find below reach this gun's spawnPoint by path.
		crrGun.name = "crrgun";
		crrGun.transform.parent = armJoint.transform;
		
		// Destroy takes effect only at the end of the frame, so the old crrgun may still exist
		// here. Its spawnPoint was deactivated when it was made, and Find returns only active
		// objects, so this lookup picks up the new gun's child. Deactivating the new one keeps
		// that true for the next change.
		spawnPoint = GameObject.Find("crrgun/spawnPoint");
		spawnPoint.active = false;

		// Pops the new gun in: it starts at three times its width and height and springs back to
		// its prefab scale over 0.2 seconds.
		Vector3 originScale = crrGun.transform.localScale;
		crrGun.transform.localScale = new Vector3(3f,3f,1f);
		Hashtable ht = new Hashtable();
		ht.Add("time", 0.2f);
		ht.Add("scale", originScale);
		ht.Add("easetype", "spring");
		iTween.ScaleTo(crrGun,ht);

		// Only the selected icon gets its on texture; the other three get their off textures.
		for(int i = 0; i < 4;i++)
		{
			if(i == gunType)
				gunUi[i].renderer.material.SetTexture("_MainTex",gunOnTexture[i]);
			else
				gunUi[i].renderer.material.SetTexture("_MainTex",gunOffTexture[i]);
				
		}
	}
	
	void Start() {
		crrEnemyNum = 0;
	}
	
	/// <summary>
	/// Ends a pause started from the pause button. Time runs again, the popup is removed and
	/// isPause is flipped back. The pause button tween uses ignoretimescale so it animates whether
	/// or not time is frozen. It also removes the number objects held in stageNumber and waveNumber
	/// through HSNumber.
	/// </summary>
	public void UnPaused()
	{
		UserInfo.isPause = false;
		Time.timeScale = 1f;
		Destroy(pausedPopUpClone);
		isPause = !isPause;
		Hashtable ht = new Hashtable();
		ht.Add("z",0);
		ht.Add("easetype","linear");
		ht.Add("ignoretimescale",true);
		ht.Add("time",0.3f);
		iTween.RotateTo(pauseButton,ht);
		HSNumber.delNumber(stageNumber);
		HSNumber.delNumber(waveNumber);
	}


	GameObject[] stageNumber = new GameObject[10];
	GameObject[] waveNumber = new GameObject[10];

	/// <summary>
	/// Per-frame input and upkeep. Input is read only on Android, iPhone and the Windows editor;
	/// other platforms run just the Escape check and the tail. The tail clears the per-frame button
	/// flags and, while the wave runs, cools guns and repairs HP. Flags set by the input code carry
	/// into the coroutines that time push, shield and stance changes.
	/// </summary>
	void Update()
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// One or two touches are handled. Three or more skip this whole block, including the
			// fire and knob release handling after the loop. Each touch is ray cast up to 10 units
			// and acts on the tag of whatever it hits.
			if(Input.touchCount <= 2 && Input.touchCount > 0 && controllerEnable)
			{
				foreach(Touch t in Input.touches)
				{
					Ray ray = Camera.main.ScreenPointToRay(t.position);
					RaycastHit hit;
					Vector3 worldPoint = Camera.main.ScreenToWorldPoint(t.position);
					if(Physics.Raycast(ray,out hit,10f))
					{
						float touchyFactor = 0f;
						// The move pad responds to any touch phase, so holding it moves the robot
						// every frame.
						if( hit.collider.gameObject.CompareTag("UpDown") && isMoving)
						{
							

							isUpDownButton = true;

							leftPadButton.transform.position = new Vector3( leftPad.transform.position.x,  hit.point.y,  leftPadButtonPosition0.z);

							// The speed factor is the touch's distance from the pad centre divided
							// by 0.9. It is capped at 0.82 with the excess kept in touchyFactor,
							// and below 0.1 it becomes zero as a dead zone. A touch 1.0 above
							// centre gives 1.11, so the robot climbs at 0.82 of m_MoveSpeed and
							// the knob is drawn 0.71 above centre.
							float factor = Mathf.Abs( leftPad.transform.position.y - hit.point.y )/0.9f ;

							if(factor > 0.82f)
							{
								touchyFactor = factor - 0.82f;
								factor = 0.82f;
							}

							if(factor < 0.1f)
								factor = 0f;
							
							if(hit.point.y >= leftPad.transform.position.y)
							{

								leftPadButton.transform.position = new Vector3( leftPad.transform.position.x,  hit.point.y - touchyFactor,  leftPadButtonPosition0.z);




								Vector3 position = this.gameObject.transform.position;
								position.y += Time.deltaTime * m_MoveSpeed * factor;
								
								// Clamped at the top limit; the downward branch clamps at the
								// bottom limit the same way.
								if(position.y > positionY_3[0])
									position.y = positionY_3[0];
								
								this.gameObject.transform.position = position;
								
								// Rising past the middle from the seated stance starts standing
								// up. crrPosition becomes -1 at once, so this fires only once, and
								// waitForJumpIdle settles it to 1 about 1.05 seconds later if no
								// push or shield has started.
								if(position.y >  positionY_3[1] && crrPosition == 0)
								{
									crrPosition = -1;
									bodyAni.Play("seatup");
									StartCoroutine(waitForJumpIdle(0.5f));
								}
								
							}
							else
							{
								leftPadButton.transform.position = new Vector3( leftPad.transform.position.x,  hit.point.y + touchyFactor,  leftPadButtonPosition0.z);
								Vector3 position = this.gameObject.transform.position;
								position.y -= Time.deltaTime * m_MoveSpeed * factor;
								
								if(position.y < positionY_3[2])
									position.y = positionY_3[2];
								
								this.gameObject.transform.position = position;
								
								// Dropping below the middle while standing starts sitting down.
								// crrPosition is -2 now, and waitForSeatDownAni sets 0 half a
								// second later. Passing the middle while the stance is -1 or -2
								// changes nothing.
								if(position.y < positionY_3[1] && crrPosition == 1)
								{
									crrPosition = -2;
									bodyAni.Play("seatdown");
									StartCoroutine(waitForSeatDownAni(0.5f));
								}
							}
						}
						
						// Set on every frame the Left button is held, so the release check at the
						// end of this block does not retract the shield.
						if(hit.collider.gameObject.CompareTag("Left"))
							isLeftButton = true;
						
						// Raising the shield needs a fresh touch, a free robot and no shield
						// already up. isAnimation stays true for 0.3 seconds, and a release during
						// that window delays retraction by 0.3 seconds.
						if(hit.collider.gameObject.CompareTag("Left") && t.phase == TouchPhase.Began &&isMoving && !isDefense)
						{
							isMoving = false;
							isDefense = true;
							isAnimation = true;
							
							bodyShield.active = true;
							
							// Standing stances play the defence clips and slide the shield to
							// local x -0.5; seated stances only slide it to -0.6.
							if(crrPosition == -1 || crrPosition == 1)
							{
								bodyAni.Play("defence");
								armAni.Play("defence");
								
								Hashtable ht = new Hashtable();
								ht.Add("time", 0.2f);
								ht.Add("islocal", true);
								ht.Add("easetype", "linear");
								ht.Add("x", -0.5f);
								iTween.MoveTo(bodyShield,ht);
							}
							else
							{
								Hashtable ht = new Hashtable();
								ht.Add("time", 0.2f);
								ht.Add("islocal", true);
								ht.Add("easetype", "linear");
								ht.Add("x", -0.6f);
								iTween.MoveTo(bodyShield,ht);
							}
							StartCoroutine(waitForEndDefenceAnimation(0.3f));
						}
						
						// A push locks movement, and waitForRePushAnimation reverses it 0.3
						// seconds later. When standing, the robot moves 0.3 left of where it is
						// and later returns to x 3.234254. When seated, it only plays the seated
						// clips.
						if(hit.collider.gameObject.CompareTag("Right") && isMoving && t.phase == TouchPhase.Began)
						{
							isMoving = false;
							if(crrPosition == -1 || crrPosition == 1)
							{
								bodyAni.Play("push");
								armAni.Play("push");
								
								Hashtable ht = new Hashtable();
								ht.Add("time", 0.2f);
								ht.Add("easetype", "linear");
								ht.Add("x",this.gameObject.transform.position.x - 0.3f);
								iTween.MoveTo(this.gameObject,ht);
							}
							else
							{
								bodyAni.Play("seatpush");
								armAni.Play("push");
							}
							
							StartCoroutine(waitForRePushAnimation(0.3f));
						}
						
						// Freezes time and opens the pause popup. isPause is toggled rather than
						// set, which pairs with the toggle in UnPaused. WaitForSeconds runs on
						// scaled time, so push, shield and stance coroutines wait out the pause.
						if(hit.collider.gameObject.CompareTag("UI_GAME_PAUSE") && t.phase == TouchPhase.Began)
						{
							Time.timeScale = 0f;
							pausedPopUpClone = (GameObject) Instantiate(pausedPopUp);
							isPause = !isPause;
							UserInfo.isPause = true;

							Hashtable ht = new Hashtable();
							ht.Add("z",90);
							ht.Add("easetype","linear");
							ht.Add("ignoretimescale",true);
							ht.Add("time",0.3f);
							iTween.RotateTo(pauseButton,ht);
						}
						
						// Fire pad. The !isFireButton test means only the first touch on it in a
						// frame aims and fires. The touch height is clamped to -1.86 to -0.8 and
						// also stored in targetPosition, so keyboard or gamepad aim continues from
						// here.
						if(hit.collider.gameObject.CompareTag("RightPad") && isMoving && !isFireButton)
						{
							isFire = true;
							isFireButton = true;
							float HitY = hit.point.y;
							
							if(hit.point.y < -1.86f)
								HitY = -1.86f;
							
							if(hit.point.y > -0.8f)
								HitY = -0.8f;
							
							targetPosition = HitY;
							
							rightPadButton.transform.position = new Vector3(rightPadButton.transform.position.x,  HitY , rightPadButton.transform.position.z);
							// Maps the 1.06-unit pad height onto 90 degrees, then shifts it by
							// m_AttDegree: -1.86 gives -45, -1.33 gives 0 and -0.8 gives 45. The
							// arm turns by the negative angle, which swings a left-facing arm up
							// and to the left for positive angles.
							angle =  (HitY+1.86f)*84.90566f - m_AttDegree;
							targetAngle = angle;	

							armJoint.transform.rotation = Quaternion.Euler(0,0,-angle);
							fixSpawnJoint.transform.rotation = Quaternion.Euler(0,0,-angle);

							// A shot fires when interval passes the gun's rate; otherwise this
							// frame's time is added. With a rate of 0.25 and frames of 0.02
							// seconds, the interval reaches 0.26 on the thirteenth frame and the
							// shot goes off on the fourteenth, because the firing frame itself
							// adds nothing.
							if(interval > m_AttSpeed4[ gunType ])
							{
								Attack();
								interval = 0f;
							}
							else
								interval += Time.deltaTime;

							// Unit aim direction that matches the bullet velocity in Attack: angle
							// 0 points along negative x, and 45 points up and to the left.
							Vector3 atkDir = new Vector3(-Mathf.Cos(angle * Mathf.Deg2Rad),Mathf.Sin(angle*Mathf.Deg2Rad),0);
														
							RaycastHit atkHit;
							// The aim ray starts at the current gun's spawnPoint, so spawnPoint
							// must have been set by changeGun first.
							if(Physics.Raycast(spawnPoint.transform.position,atkDir,out atkHit,10f))
							{
								// A NormalEnemy hit becomes the remembered target, and the marker
								// jumps to it at z 6 and plays its targeting animation. Any other
								// hit keeps the marker on the remembered target without the
								// animation if that target still exists; otherwise the marker is
								// parked.
								if(atkHit.collider.gameObject.CompareTag("NormalEnemy"))
								{
									targetEnemy = atkHit.collider.gameObject;
									Vector3 focusPosition = new Vector3( targetEnemy.transform.position.x, targetEnemy.transform.position.y, 6 );
									// Name-specific offsets place the marker on each enemy type.
									// The BOOSTER offset is 0.1 on a fresh hit and 0.05 when only
									// following a remembered target.
									if(targetEnemy.name.Equals("BOOSTER"))
									{
										focusPosition.x += 0.1f;
									}
									else if(targetEnemy.name.Equals("LANDROBOT"))
									{
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("MARINE"))
									{
										focusPosition.x += 0.08f;
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("NINJA1"))
									{
										focusPosition.x += 0.13f;
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("NINJA2"))
									{
										focusPosition.x += 0.13f;
										focusPosition.y -= 0.35f ;
									}
									else if(targetEnemy.name.Equals("SKYROBOT"))
									{
										focusPosition.y += 0.2f;
									}
									else if(targetEnemy.name.Equals("TERMINATOR"))
									{
										focusPosition.x -= 0.1f;
									}

									focus.transform.position = focusPosition;
									focusScript.playTargetingAni();
									
								}
								else if(targetEnemy)
								{

									Vector3 focusPosition = new Vector3( targetEnemy.transform.position.x, targetEnemy.transform.position.y, 6 );

									if(targetEnemy.name.Equals("BOOSTER"))
									{
										focusPosition.x += 0.05f;
									}
									else if(targetEnemy.name.Equals("LANDROBOT"))
									{
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("MARINE"))
									{
										focusPosition.x += 0.08f;
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("NINJA1"))
									{
										focusPosition.x += 0.13f;
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("NINJA2"))
									{
										focusPosition.x += 0.13f;
										focusPosition.y -= 0.35f ;
									}
									else if(targetEnemy.name.Equals("SKYROBOT"))
									{
										focusPosition.y += 0.2f;
									}
									else if(targetEnemy.name.Equals("TERMINATOR"))
									{
										focusPosition.x -= 0.1f;
									}

									focus.transform.position = focusPosition;
									
								}
								else
								{
									// Parks the marker at z -1, the position used throughout for
									// no target.
									focus.transform.position = new Vector3(0,0,-1);
								}
							}
							else
							{
								focus.transform.position = new Vector3(0,0,-1);
							}
						}
											
						// Gun icons select a gun directly on a fresh touch.
						if(hit.collider.gameObject.CompareTag("UI_GAME_GUN1") && t.phase == TouchPhase.Began)
						{
							gunType = 0;
							changeGun(gunType);
						}
						
						if(hit.collider.gameObject.CompareTag("UI_GAME_GUN2") && t.phase == TouchPhase.Began)
						{
							gunType = 1;
							changeGun(gunType);
						}
						
						if(hit.collider.gameObject.CompareTag("UI_GAME_GUN3") && t.phase == TouchPhase.Began)
						{
							gunType = 2;
							changeGun(gunType);
						}
						
						if(hit.collider.gameObject.CompareTag("UI_GAME_GUN4") && t.phase == TouchPhase.Began)
						{
							gunType = 3;
							changeGun(gunType);
						}

						// The pause popup's buttons are honoured only while paused. Main menu ends
						// the wave, sets GameState to 11 and then resumes time.
						if(isPause)
						{
							if(hit.collider.gameObject.CompareTag("UI_PAUSED_RESUME") && t.phase == TouchPhase.Began)
							{
								UnPaused();
								
							}
							
							if(hit.collider.gameObject.CompareTag("UI_PAUSED_MAINMENU") && t.phase == TouchPhase.Began)
							{
								wave.ClearWave();
								wave.GameState = 11;
								UnPaused();
							}
						}

						// Special attack, available once three stones are held.
						if(hit.collider.gameObject.CompareTag("UI_GAME_SPECIAL") && t.phase == TouchPhase.Began && m_powerStoneCount == 3)
						{
							// The count is reset and the UI refreshed first. The check's result is
							// discarded, so the effect below comes from m_stoneCase as saved by
							// getPowerStone when the third stone arrived.
							m_powerStoneCount = 0;
							stoneKindCheck();

							if(m_stoneCase == 0)
							{

								Instantiate(strikeCut);
								Instantiate(zolraPawerSound);
																
								// Case 0 schedules ten zolraPower hits 0.2 seconds apart at
								// positions taken now. Up to ten NormalEnemy positions come first,
								// with their tweens stopped, and the leftover slots cycle through
								// Target objects. With 3 enemies and 2 targets, enemies are hit at
								// 0, 0.2 and 0.4 seconds, and the targets alternate from 0.6 to
								// 1.8. With no targets, the leftover slots do nothing.
								GameObject[] enemyE = GameObject.FindGameObjectsWithTag("NormalEnemy");
								GameObject[] enemyT = GameObject.FindGameObjectsWithTag("Target");
								int zolraCount = 10;
								if(enemyE.Length < zolraCount)
								{
									zolraCount = enemyE.Length;
								}
								for(int i = 0; i < zolraCount; i++)
								{
									iTween.Stop(enemyE[i]);
									StartCoroutine(waitForZolraPower(i * 0.2f, enemyE[i].transform.position));
								}
								int k = 0;
								for(; zolraCount < 10; zolraCount++)
								{
									if(enemyT.Length > 0 && enemyT[k])
									{
										StartCoroutine(waitForZolraPower(zolraCount * 0.2f, enemyT[k].transform.position));
										k++;
										if(k > enemyT.Length -1)
											k = 0;
									}
								}	
								Instantiate(shield);
								DeleteEnemyBullet();
							}
							else if(m_stoneCase == 1)
							{
								
								Instantiate(zolraPawerSound);
								Instantiate(blackholeCut);
								// Case 1 spawns the black hole at a fixed world position. Cases 0
								// to 2 all also spawn the shield and clear enemy bullets.
								Instantiate(blackHole,new Vector3(-0.87f,0.22f,4.8f),Quaternion.Euler(0,0,0));
								Instantiate(shield);

								DeleteEnemyBullet();
							}
							else if(m_stoneCase == 2)
							{								
								Instantiate(zolraPawerSound);
								Instantiate(balsterCut);
								
								// Case 2 places the beam left of and slightly below the arm joint
								// and parents it to the robot, so it follows later movement.
								Vector3 BeamPosition = armJoint.transform.position;
								BeamPosition.x -= 1.2f;
								BeamPosition.y -= 0.1f;
								BeamPosition.z += 0.2f;
								 
								GameObject attBeam = (GameObject)Instantiate(zolraBeam,BeamPosition,Quaternion.Euler(0,0,0));
								attBeam.transform.parent = this.gameObject.transform;
								Instantiate(shield);
								DeleteEnemyBullet();
							}
							else if(m_stoneCase == 3)
							{
								// A mixed set, case 3, gives only the shield, with no cut-in,
								// sound or bullet clearing.
								Instantiate(shield);
							}
						}

					}
				}
				// No fire touch this frame, so firing stops, the overheat message is hidden and
				// the focus is cleared. This is what lets guns cool in CoolingGuns.
				if(!isFireButton)
				{
					isFire = false;
					ui_OverheatMessage.active = false;

					focus.transform.position = new Vector3(0,0,-1);
				}

				// With no move-pad touch this frame, the knob returns to the pad centre.
				if(!isUpDownButton)
				{
					leftPadButton.transform.position = leftPad.transform.position;
				}
			}

			// These axis and arrow checks sit outside the touch block, so a gamepad or keyboard
			// can move the robot while touches are handled. Speed is the full m_MoveSpeed, with
			// the same limits and stance changes as the pad.
			if(Input.GetAxis("Vertical") > 0f || Input.GetKey(KeyCode.UpArrow))
			{
				Vector3 position = this.gameObject.transform.position;
				position.y += Time.deltaTime * m_MoveSpeed;
				
				if(position.y > positionY_3[0])
					position.y = positionY_3[0];
				
				this.gameObject.transform.position = position;
				
				if(position.y >  positionY_3[1] && crrPosition == 0)
				{
					crrPosition = -1;
					bodyAni.Play("seatup");
					StartCoroutine(waitForJumpIdle(0.5f));
				}
			}

			if(Input.GetAxis("Vertical") < 0f || Input.GetKey(KeyCode.DownArrow))
			{
				Vector3 position = this.gameObject.transform.position;
				position.y -= Time.deltaTime * m_MoveSpeed;
				
				if(position.y < positionY_3[2])
					position.y = positionY_3[2];
				
				this.gameObject.transform.position = position;
				
				if(position.y < positionY_3[1] && crrPosition == 1)
				{
					crrPosition = -2;
					bodyAni.Play("seatdown");
					StartCoroutine(waitForSeatDownAni(0.5f));
				}
			}

			// A negative Horizontal axis or a LeftArrow press raises the shield, both gated by the
			// isMoving, isAnimation and isDefense checks. Holding the axis keeps isLeftButton true,
			// which delays the retract, as holding the Left touch does.
			if(Input.GetAxis("Horizontal") < 0f)
				isLeftButton = true;
			if((Input.GetAxis("Horizontal") < 0f || Input.GetKeyDown(KeyCode.LeftArrow)) && isMoving && !isAnimation && !isDefense)
			{
				isMoving = false;
				isDefense = true;
				isAnimation = true;
				
				bodyShield.active = true;
				isLeftButton = true;
				
				if(crrPosition == -1 || crrPosition == 1)
				{
					bodyAni.Play("defence");
					armAni.Play("defence");
					
					Hashtable ht = new Hashtable();
					ht.Add("time", 0.2f);
					ht.Add("islocal", true);
					ht.Add("easetype", "linear");
					ht.Add("x", -0.5f);
					iTween.MoveTo(bodyShield,ht);
				}
				else
				{
					Hashtable ht = new Hashtable();
					ht.Add("time", 0.2f);
					ht.Add("islocal", true);
					ht.Add("easetype", "linear");
					ht.Add("x", -0.6f);
					iTween.MoveTo(bodyShield,ht);
				}
				StartCoroutine(waitForEndDefenceAnimation(0.3f));
			}

			// As above, a positive Horizontal axis or a RightArrow press pushes, both gated by
			// isMoving.
			if((Input.GetAxis("Horizontal") > 0f || Input.GetKeyDown(KeyCode.RightArrow)) && isMoving)
			{
				isMoving = false;
				if(crrPosition == -1 || crrPosition == 1)
				{
					bodyAni.Play("push");
					armAni.Play("push");
					
					Hashtable ht = new Hashtable();
					ht.Add("time", 0.2f);
					ht.Add("easetype", "linear");
					ht.Add("x",2.934254f);
					iTween.MoveTo(this.gameObject,ht);
				}
				else
				{
					bodyAni.Play("seatpush");
					armAni.Play("push");
				}
				
				StartCoroutine(waitForRePushAnimation(0.3f));
			}

			// Gamepad special with the same effects as the touch version; the stone count is
			// checked before the buttons are read.
			if(m_powerStoneCount == 3)
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton6) || Input.GetKeyDown(KeyCode.JoystickButton3))
				{
					m_powerStoneCount = 0;
					stoneKindCheck();

					if(m_stoneCase == 0)
					{
						Instantiate(strikeCut);
						Instantiate(zolraPawerSound);
						
						GameObject[] enemyE = GameObject.FindGameObjectsWithTag("NormalEnemy");
						GameObject[] enemyT = GameObject.FindGameObjectsWithTag("Target");
						int zolraCount = 10;
						if(enemyE.Length < zolraCount)
						{
							zolraCount = enemyE.Length;
						}
						for(int i = 0; i < zolraCount; i++)
						{
							iTween.Stop(enemyE[i]);
							StartCoroutine(waitForZolraPower(i * 0.2f, enemyE[i].transform.position));
						}
						int k = 0;
						for(; zolraCount < 10; zolraCount++)
						{
							if(enemyT.Length > 0 && enemyT[k])
							{
								StartCoroutine(waitForZolraPower(zolraCount * 0.2f, enemyT[k].transform.position));
								k++;
								if(k > enemyT.Length -1)
									k = 0;
							}
						}	
						Instantiate(shield);
						DeleteEnemyBullet();
					}
					else if(m_stoneCase == 1)
					{
						Instantiate(zolraPawerSound);
						Instantiate(blackholeCut);
						Instantiate(blackHole,new Vector3(-0.87f,0.22f,4.8f),Quaternion.Euler(0,0,0));
						Instantiate(shield);
						DeleteEnemyBullet();
					}
					else if(m_stoneCase == 2)
					{
						Instantiate(zolraPawerSound);
						Instantiate(balsterCut);
						
						Vector3 BeamPosition = armJoint.transform.position;
						BeamPosition.x -= 1.2f;
						BeamPosition.y -= 0.1f;
						BeamPosition.z += 0.2f;

						GameObject attBeam = (GameObject)Instantiate(zolraBeam,BeamPosition,Quaternion.Euler(0,0,0));
						attBeam.transform.parent = this.gameObject.transform;
						Instantiate(shield);
						DeleteEnemyBullet();
					}
					else if(m_stoneCase == 3)
					{
						Instantiate(shield);
					}
				}
			}

			// Gamepad aim moves targetPosition by 0.02 per frame, so crossing the whole 1.06 range
			// takes 53 frames. The angle and arm follow through the same formula as touch aim.
			if(Input.GetKey(KeyCode.JoystickButton4) || Input.GetAxis("RVertical") > 0f)
			{
				targetPosition += targetSpeed * 4f;
				
				if(targetPosition < -1.86f)
					targetPosition = -1.86f;
				
				if(targetPosition > -0.8f)
					targetPosition = -0.8f;
				
				rightPadButton.transform.position = new Vector3(rightPadButton.transform.position.x,  targetPosition , 8.01f);
				targetAngle =  (targetPosition+1.86f)*84.90566f - m_AttDegree;
				armJoint.transform.rotation = Quaternion.Euler(0,0,-targetAngle);
				fixSpawnJoint.transform.rotation = Quaternion.Euler(0,0,-targetAngle);
			}

			if(Input.GetKey(KeyCode.JoystickButton0) || Input.GetAxis("RVertical") < 0f)
			{
				targetPosition -= targetSpeed * 4f;
				
				if(targetPosition < -1.86f)
					targetPosition = -1.86f;
				
				if(targetPosition > -0.8f)
					targetPosition = -0.8f;
				
				rightPadButton.transform.position = new Vector3(rightPadButton.transform.position.x,  targetPosition , 8.01f);
				targetAngle =  (targetPosition+1.86f)*84.90566f - m_AttDegree;
				armJoint.transform.rotation = Quaternion.Euler(0,0,-targetAngle);
				fixSpawnJoint.transform.rotation = Quaternion.Euler(0,0,-targetAngle);
			}

			// Gamepad fire uses targetAngle. The marker is updated only for guns 0 and 1, whereas
			// touch fire updates it for every gun.
			if(Input.GetKey(KeyCode.JoystickButton7) || Input.GetKey(KeyCode.JoystickButton1))
			{
				if(interval > m_AttSpeed4[ gunType ])
				{
					Attack();
					interval = 0f;
				}
				else
					interval += Time.deltaTime;
				
				Vector3 atkDir = new Vector3(-Mathf.Cos(targetAngle * Mathf.Deg2Rad),Mathf.Sin(targetAngle*Mathf.Deg2Rad),0);

				if(gunType < 2)
				{
					RaycastHit atkHit;

					if(Physics.Raycast(spawnPoint.transform.position,atkDir,out atkHit,10f))
					{
						if(atkHit.collider.gameObject.CompareTag("NormalEnemy"))
						{
							targetEnemy = atkHit.collider.gameObject;
							Vector3 focusPosition = new Vector3( targetEnemy.transform.position.x, targetEnemy.transform.position.y, 6 );

							if(targetEnemy.name.Equals("BOOSTER"))
							{
								focusPosition.x += 0.1f;
							}
							else if(targetEnemy.name.Equals("LANDROBOT"))
							{
								focusPosition.y += 0.35f;
							}
							else if(targetEnemy.name.Equals("MARINE"))
							{
								focusPosition.x += 0.08f;
								focusPosition.y += 0.35f;
							}
							else if(targetEnemy.name.Equals("NINJA1"))
							{
								focusPosition.x += 0.13f;
								focusPosition.y += 0.35f;
							}
							else if(targetEnemy.name.Equals("NINJA2"))
							{
								focusPosition.x += 0.13f;
								focusPosition.y -= 0.35f ;
							}
							else if(targetEnemy.name.Equals("SKYROBOT"))
							{
								focusPosition.y += 0.2f;
							}
							else if(targetEnemy.name.Equals("TERMINATOR"))
							{
								focusPosition.x -= 0.1f;
							}
							
							focus.transform.position = focusPosition;
							focusScript.playTargetingAni();
						}
						else if(targetEnemy)
						{
							Vector3 focusPosition = new Vector3( targetEnemy.transform.position.x, targetEnemy.transform.position.y, 6 );
							
							if(targetEnemy.name.Equals("BOOSTER"))
							{
								focusPosition.x += 0.05f;
							}
							else if(targetEnemy.name.Equals("LANDROBOT"))
							{
								focusPosition.y += 0.35f;
							}
							else if(targetEnemy.name.Equals("MARINE"))
							{
								focusPosition.x += 0.08f;
								focusPosition.y += 0.35f;
							}
							else if(targetEnemy.name.Equals("NINJA1"))
							{
								focusPosition.x += 0.13f;
								focusPosition.y += 0.35f;
							}
							else if(targetEnemy.name.Equals("NINJA2"))
							{
								focusPosition.x += 0.13f;
								focusPosition.y -= 0.35f ;
							}
							else if(targetEnemy.name.Equals("SKYROBOT"))
							{
								focusPosition.y += 0.2f;
							}
							else if(targetEnemy.name.Equals("TERMINATOR"))
							{
								focusPosition.x -= 0.1f;
							}
							
							focus.transform.position = focusPosition;
						}
						else
						{
							focus.transform.position = new Vector3(0,0,-1);
						}
					}
					else
					{
						focus.transform.position = new Vector3(0,0,-1);
					}
				}
			}

			if(Input.GetKeyDown(KeyCode.JoystickButton8))
			{
				gunType++;
				// Cycling is limited to the guns unlocked by UserInfo.stage, at most four, and wraps at
				// both ends. For example, with stage 2 it alternates between 0 and 1.
				if(gunType >= System.Math.Min(UserInfo.stage, 4))
					gunType = 0;
				changeGun(gunType);
			}

			if(Input.GetKeyDown(KeyCode.JoystickButton9))
			{
				gunType--;
				if(gunType < 0)
					gunType = System.Math.Min(UserInfo.stage, 4) - 1;
				changeGun(gunType);
			}

			// Releasing a fire button stops firing and clears the marker; the GetKeyDown check
			// below sets the flags again on a fresh press.
			if(Input.GetKeyUp(KeyCode.JoystickButton7) || Input.GetKeyUp(KeyCode.JoystickButton1))
			{
				isFireButton = false;
				isFire = false;
				ui_OverheatMessage.active = false;

				focus.transform.position = new Vector3(0,0,-1);
			}

			if(Input.GetKeyDown(KeyCode.JoystickButton7) || Input.GetKeyDown(KeyCode.JoystickButton1))
			{
				isFireButton = true;
				isFire = true;
			}

			// Starts retraction when no Left touch or negative Horizontal axis was seen this frame
			// while the shield is up. The wait is 0.3 seconds if the raise is still marked as
			// animating, otherwise none.
			if(!isLeftButton && !isMoving && isDefense && !isRedefense)
			{
				isRedefense = true;
				if(isAnimation)
				{
					StartCoroutine(waitForStartRedefenceAnimation(0.3f));
				}
				else
				{
					StartCoroutine(waitForStartRedefenceAnimation(0f));
				}
			}
		}

		// Editor controls: mouse on the on-screen buttons and pads, W and S to move, the Up and
		// Down arrows to aim, the Left or Right arrow to fire, Z for the shield, X to push and 1
		// to 4 to pick a gun.
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			// Mouse handling runs only while the left button is held, and the cursor is ray cast
			// again on each frame.
			if(Input.GetMouseButton(0) && controllerEnable)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(Physics.Raycast(ray,out hit,10f))
				{
					float touchyFactor = 0f;
					if(hit.collider.gameObject.CompareTag("UI_GAME_GUN1") && Input.GetMouseButtonDown(0))
					{
						gunType = 0;
						changeGun(gunType);
					}
					
					if(hit.collider.gameObject.CompareTag("UI_GAME_GUN2") && Input.GetMouseButtonDown(0))
					{
						gunType = 1;
						changeGun(gunType);
					}
					
					if(hit.collider.gameObject.CompareTag("UI_GAME_GUN3") && Input.GetMouseButtonDown(0))
					{
						gunType = 2;
						changeGun(gunType);
					}
					
					if(hit.collider.gameObject.CompareTag("UI_GAME_GUN4") && Input.GetMouseButtonDown(0))
					{
						gunType = 3;
						changeGun(gunType);
					}
					
					if(hit.collider.gameObject.CompareTag("UI_GAME_PAUSE") && Input.GetMouseButtonDown(0))
					{
						Time.timeScale = 0f;
						
						pausedPopUpClone = (GameObject) Instantiate(pausedPopUp);
						
						isPause = !isPause;
						
						UserInfo.isPause = true;

						Hashtable ht = new Hashtable();
						ht.Add("z",90);
						ht.Add("easetype","linear");
						ht.Add("ignoretimescale",true);
						ht.Add("time",0.3f);
						iTween.RotateTo(pauseButton,ht);
					}
						
					if(isPause)
					{
						if(hit.collider.gameObject.CompareTag("UI_PAUSED_RESUME") && Input.GetMouseButtonDown(0))
						{
							UnPaused();
							
						}
						
						if(hit.collider.gameObject.CompareTag("UI_PAUSED_MAINMENU") && Input.GetMouseButtonDown(0))
						{
							wave.ClearWave();
							wave.GameState = 11;
							UnPaused();
						}
					}
					
					if(hit.collider.gameObject.CompareTag("UI_GAME_SPECIAL") && Input.GetMouseButtonDown(0))
					{
						if(m_powerStoneCount == 3)
						{						
						
						m_powerStoneCount = 0;
						stoneKindCheck();

						if(m_stoneCase == 0)
						{
														
							Instantiate(strikeCut);
							Instantiate(zolraPawerSound);
							
							GameObject[] enemyE = GameObject.FindGameObjectsWithTag("NormalEnemy");
							GameObject[] enemyT = GameObject.FindGameObjectsWithTag("Target");
							int zolraCount = 10;
							if(enemyE.Length < zolraCount)
							{
								zolraCount = enemyE.Length;
							}
							for(int i = 0; i < zolraCount; i++)
							{
								iTween.Stop(enemyE[i]);
								StartCoroutine(waitForZolraPower(i * 0.2f, enemyE[i].transform.position));
							}
							int k = 0;
							for(; zolraCount < 10; zolraCount++)
							{
								if(enemyT.Length > 0 && enemyT[k])
								{
									StartCoroutine(waitForZolraPower(zolraCount * 0.2f, enemyT[k].transform.position));
									k++;
									if(k > enemyT.Length -1)
										k = 0;
								}
							}	
							Instantiate(shield);

							DeleteEnemyBullet();
						}
						else if(m_stoneCase == 1)
						{
							
							Instantiate(zolraPawerSound);
							Instantiate(blackholeCut);
							Instantiate(blackHole,new Vector3(-0.87f,0.22f,4.8f),Quaternion.Euler(0,0,0));
							Instantiate(shield);
							DeleteEnemyBullet();
						}
						else if(m_stoneCase == 2)
						{
							
							Instantiate(zolraPawerSound);
							Instantiate(balsterCut);
							
							Vector3 BeamPosition = armJoint.transform.position;
							BeamPosition.x -= 1.2f;
							BeamPosition.y -= 0.1f;
							BeamPosition.z += 0.2f;

							GameObject attBeam = (GameObject)Instantiate(zolraBeam,BeamPosition,Quaternion.Euler(0,0,0));
							attBeam.transform.parent = this.gameObject.transform;
							Instantiate(shield);
							DeleteEnemyBullet();
						}
						else if(m_stoneCase == 3)
						{
							Instantiate(shield);
						}
							
						}
					}
						
					// Uses the same move-pad math as the touch path. A hit anywhere else, or a
					// blocked robot, snaps the knob back to rest.
					if(hit.collider.gameObject.CompareTag("UpDown") && isMoving)
					{
						leftPadButton.transform.position = new Vector3( leftPad.transform.position.x,  hit.point.y,  leftPadButtonPosition0.z);

						float factor = Mathf.Abs( leftPad.transform.position.y - hit.point.y )/0.9f ;
						
						if(factor > 0.82f)
						{
							touchyFactor = factor - 0.82f;
							factor = 0.82f;
						}
						
						if(factor < 0.1f)
							factor = 0f;

						if(hit.point.y >= leftPad.transform.position.y)
						{
							leftPadButton.transform.position = new Vector3( leftPad.transform.position.x,  hit.point.y - touchyFactor,  leftPadButtonPosition0.z);

							Vector3 position = this.gameObject.transform.position;
							position.y += Time.deltaTime * m_MoveSpeed * factor;
							
							if(position.y > positionY_3[0])
								position.y = positionY_3[0];
							
							this.gameObject.transform.position = position;
							
							if(position.y >  positionY_3[1] && crrPosition == 0)
							{
								crrPosition = -1;
								bodyAni.Play("seatup");
								StartCoroutine(waitForJumpIdle(0.5f));
							}
							
						}
						else
						{
							leftPadButton.transform.position = new Vector3( leftPad.transform.position.x,  hit.point.y + touchyFactor,  leftPadButtonPosition0.z);
							Vector3 position = this.gameObject.transform.position;
							position.y -= Time.deltaTime * m_MoveSpeed * factor;
							
							if(position.y < positionY_3[2])
								position.y = positionY_3[2];
							
							this.gameObject.transform.position = position;
							
							if(position.y < positionY_3[1] && crrPosition == 1)
							{
								crrPosition = -2;
								bodyAni.Play("seatdown");
								StartCoroutine(waitForSeatDownAni(0.5f));
							}
						}
					}
				else
				{
					leftPadButton.transform.position = leftPadButtonPosition0;
				}
					
					// Needs only the held button, not a fresh click, so a held click on Right
					// pushes again each time isMoving returns true. The push goes to the absolute
					// x 2.934254, which is 0.3 left of the 3.234254 the robot returns to.
					if(hit.collider.gameObject.CompareTag("Right") && isMoving)
					{
						isMoving = false;
						if(crrPosition == -1 || crrPosition == 1)
						{
							bodyAni.Play("push");
							armAni.Play("push");
							
							Hashtable ht = new Hashtable();
							ht.Add("time", 0.2f);
							ht.Add("easetype", "linear");
							ht.Add("x",2.934254f);
							iTween.MoveTo(this.gameObject,ht);
						}
						else
						{
							bodyAni.Play("seatpush");
							armAni.Play("push");
						}
						
						StartCoroutine(waitForRePushAnimation(0.3f));
					}
					
					// Mouse fire does not check isMoving, so aiming and shots continue during a
					// push or shield.
					if(hit.collider.gameObject.CompareTag("RightPad"))
					{
						float HitY = hit.point.y;
						
						if(hit.point.y < -1.86f)
							HitY = -1.86f;
						
						if(hit.point.y > -0.8f)
							HitY = -0.8f;
						
						
						isFire = true;
						rightPadButton.transform.position = new Vector3(rightPadButton.transform.position.x,  HitY , 8.01f);
						angle =  (HitY+1.86f)*84.90566f - m_AttDegree;
						targetAngle = angle;						
						armJoint.transform.rotation = Quaternion.Euler(0,0,-angle);
						fixSpawnJoint.transform.rotation = Quaternion.Euler(0,0,-angle);
						
						if(interval > m_AttSpeed4[ gunType ])
						{
							Attack();
							interval = 0f;
						}
						else
							interval += Time.deltaTime;

						Vector3 atkDir = new Vector3(-Mathf.Cos(angle * Mathf.Deg2Rad),Mathf.Sin(angle*Mathf.Deg2Rad),0);

						if(gunType < 2)
						{
							RaycastHit atkHit;
							if(Physics.Raycast(spawnPoint.transform.position,atkDir,out atkHit,10f))
							{
								if(atkHit.collider.gameObject.CompareTag("NormalEnemy"))
								{
									targetEnemy = atkHit.collider.gameObject;
									Vector3 focusPosition = new Vector3( targetEnemy.transform.position.x, targetEnemy.transform.position.y, 6 );
									if(targetEnemy.name.Equals("BOOSTER"))
									{
										focusPosition.x += 0.1f;
									}
									else if(targetEnemy.name.Equals("LANDROBOT"))
									{
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("MARINE"))
									{
										focusPosition.x += 0.08f;
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("NINJA1"))
									{
										focusPosition.x += 0.13f;
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("NINJA2"))
									{
										focusPosition.x += 0.13f;
										focusPosition.y -= 0.35f ;
									}
									else if(targetEnemy.name.Equals("SKYROBOT"))
									{
										focusPosition.y += 0.2f;
									}
									else if(targetEnemy.name.Equals("TERMINATOR"))
									{
										focusPosition.x -= 0.1f;
									}
									
									focus.transform.position = focusPosition;
									focusScript.playTargetingAni();
									
								}
								else if(targetEnemy)
								{
									
									Vector3 focusPosition = new Vector3( targetEnemy.transform.position.x, targetEnemy.transform.position.y, 6 );
									
									if(targetEnemy.name.Equals("BOOSTER"))
									{
										focusPosition.x += 0.05f;
									}
									else if(targetEnemy.name.Equals("LANDROBOT"))
									{
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("MARINE"))
									{
										focusPosition.x += 0.08f;
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("NINJA1"))
									{
										focusPosition.x += 0.13f;
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("NINJA2"))
									{
										focusPosition.x += 0.13f;
										focusPosition.y -= 0.35f ;
									}
									else if(targetEnemy.name.Equals("SKYROBOT"))
									{
										focusPosition.y += 0.2f;
									}
									else if(targetEnemy.name.Equals("TERMINATOR"))
									{
										focusPosition.x -= 0.1f;
									}
									
									focus.transform.position = focusPosition;
									
								}
								else
								{
									focus.transform.position = new Vector3(0,0,-1);
								}
							}
							else
							{
								focus.transform.position = new Vector3(0,0,-1);
							}
						}

					}
					else
					{
						// Any hit other than the fire pad stops firing and hides the overheat
						// message.
						ui_OverheatMessage.active = false;
						isFire = false;
					}
					
					// The mouse shield also sets isDefenseAction, which the mouse-release check
					// below requires.
					if(hit.collider.gameObject.CompareTag("Left") && Input.GetMouseButtonDown(0) && isMoving && !isDefense && !isDefenseAction)
					{
						isDefenseAction = true;
						isMoving = false;
						isDefense = true;
						isAnimation = true;
						
						bodyShield.active = true;
						
						if(crrPosition == -1 || crrPosition == 1)
						{
							bodyAni.Play("defence");
							armAni.Play("defence");

							Hashtable ht = new Hashtable();
							ht.Add("time", 0.2f);
							ht.Add("islocal", true);
							ht.Add("easetype", "linear");
							ht.Add("x", -0.5f);
							iTween.MoveTo(bodyShield,ht);
						}
						else
						{
							Hashtable ht = new Hashtable();
							ht.Add("time", 0.2f);
							ht.Add("islocal", true);
							ht.Add("easetype", "linear");
							ht.Add("x", -0.6f);
							iTween.MoveTo(bodyShield,ht);
						}
						StartCoroutine(waitForEndDefenceAnimation(0.3f));
					}
					
		
				}
		
	
			}
			else
			{
				// With no button held, the marker is parked and both knobs return to rest.
				focus.transform.position = new Vector3(0,0,-1);
				leftPadButton.transform.position = leftPadButtonPosition0;
				rightPadButton.transform.position = rightPadButtonPosition0;
			}
			
			// In the editor, retraction follows a mouse release and needs isDefenseAction, so a
			// shield raised with Z also waits for a mouse release.
			if(Input.GetMouseButtonUp(0) && !isMoving && isDefense && !isRedefense && isDefenseAction)
			{
				isRedefense = true;
				if(isAnimation)
				{
					StartCoroutine(waitForStartRedefenceAnimation(0.3f));
				}
				else
				{
					StartCoroutine(waitForStartRedefenceAnimation(0f));
				}

			}
			

			// W and S move at full speed, with the same limits and stance changes as the pads.
			if(Input.GetKey(KeyCode.W))
			{
				Vector3 position = this.gameObject.transform.position;
				position.y += Time.deltaTime * m_MoveSpeed;
				
				if(position.y > positionY_3[0])
					position.y = positionY_3[0];
				
				this.gameObject.transform.position = position;
				
				if(position.y >  positionY_3[1] && crrPosition == 0)
				{
					crrPosition = -1;
					bodyAni.Play("seatup");
					StartCoroutine(waitForJumpIdle(0.5f));
				}
				
			}
					
					if(Input.GetKey(KeyCode.S))
					{
						Vector3 position = this.gameObject.transform.position;
						position.y -= Time.deltaTime * m_MoveSpeed;
						
						if(position.y < positionY_3[2])
							position.y = positionY_3[2];
						
						this.gameObject.transform.position = position;
						
						if(position.y < positionY_3[1] && crrPosition == 1)
						{
							crrPosition = -2;
							bodyAni.Play("seatdown");
							StartCoroutine(waitForSeatDownAni(0.5f));
						}
					}

					// Arrow aim moves targetPosition by 0.005 per frame, a quarter of the gamepad
					// step, so a full sweep takes 212 frames.
					if(Input.GetKey(KeyCode.UpArrow))
					{
						
						targetPosition += targetSpeed ;
						
						if(targetPosition < -1.86f)
							targetPosition = -1.86f;
						
						if(targetPosition > -0.8f)
							targetPosition = -0.8f;
						
						rightPadButton.transform.position = new Vector3(rightPadButton.transform.position.x,  targetPosition , 8.01f);
						targetAngle =  (targetPosition+1.86f)*84.90566f - m_AttDegree;
						armJoint.transform.rotation = Quaternion.Euler(0,0,-targetAngle);
						fixSpawnJoint.transform.rotation = Quaternion.Euler(0,0,-targetAngle);
					}
					
					if(Input.GetKey(KeyCode.DownArrow))
					{
						targetPosition -= targetSpeed ;
						
						if(targetPosition < -1.86f)
							targetPosition = -1.86f;
						
						if(targetPosition > -0.8f)
							targetPosition = -0.8f;
						
						rightPadButton.transform.position = new Vector3(rightPadButton.transform.position.x,  targetPosition , 8.01f);
						targetAngle =  (targetPosition+1.86f)*84.90566f - m_AttDegree;
						armJoint.transform.rotation = Quaternion.Euler(0,0,-targetAngle);
						fixSpawnJoint.transform.rotation = Quaternion.Euler(0,0,-targetAngle);
					}
					
					// Holding the Left or Right arrow fires along targetAngle; the marker follows
					// only for guns 0 and 1.
					if(Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))
					{
						if(interval > m_AttSpeed4[ gunType ])
						{
							Attack();
							interval = 0f;
						}
						else
							interval += Time.deltaTime;
						
						Vector3 atkDir = new Vector3(-Mathf.Cos(targetAngle * Mathf.Deg2Rad),Mathf.Sin(targetAngle*Mathf.Deg2Rad),0);

						if(gunType < 2)
						{
							RaycastHit atkHit;

							if(Physics.Raycast(spawnPoint.transform.position,atkDir,out atkHit,10f))
							{
								if(atkHit.collider.gameObject.CompareTag("NormalEnemy"))
								{
									
									targetEnemy = atkHit.collider.gameObject;
									Vector3 focusPosition = new Vector3( targetEnemy.transform.position.x, targetEnemy.transform.position.y, 6 );

									if(targetEnemy.name.Equals("BOOSTER"))
									{
										focusPosition.x += 0.1f;
									}
									else if(targetEnemy.name.Equals("LANDROBOT"))
									{
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("MARINE"))
									{
										focusPosition.x += 0.08f;
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("NINJA1"))
									{
										focusPosition.x += 0.13f;
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("NINJA2"))
									{
										focusPosition.x += 0.13f;
										focusPosition.y -= 0.35f ;
									}
									else if(targetEnemy.name.Equals("SKYROBOT"))
									{
										focusPosition.y += 0.2f;
									}
									else if(targetEnemy.name.Equals("TERMINATOR"))
									{
										focusPosition.x -= 0.1f;
									}
									
									focus.transform.position = focusPosition;
									focusScript.playTargetingAni();
									
								}
								else if(targetEnemy)
								{
									
									Vector3 focusPosition = new Vector3( targetEnemy.transform.position.x, targetEnemy.transform.position.y, 6 );
									
									if(targetEnemy.name.Equals("BOOSTER"))
									{
										focusPosition.x += 0.05f;
									}
									else if(targetEnemy.name.Equals("LANDROBOT"))
									{
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("MARINE"))
									{
										focusPosition.x += 0.08f;
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("NINJA1"))
									{
										focusPosition.x += 0.13f;
										focusPosition.y += 0.35f;
									}
									else if(targetEnemy.name.Equals("NINJA2"))
									{
										focusPosition.x += 0.13f;
										focusPosition.y -= 0.35f ;
									}
									else if(targetEnemy.name.Equals("SKYROBOT"))
									{
										focusPosition.y += 0.2f;
									}
									else if(targetEnemy.name.Equals("TERMINATOR"))
									{
										focusPosition.x -= 0.1f;
									}
									
									focus.transform.position = focusPosition;
									
								}
								else
								{
									focus.transform.position = new Vector3(0,0,-1);
								}
							}
							else
							{
								focus.transform.position = new Vector3(0,0,-1);
							}
						}
					}
					
					// Z raises the shield without checking isMoving, unlike the touch and mouse
					// versions.
					if(Input.GetKeyDown(KeyCode.Z) && !isDefense && !isDefenseAction)
					{
						isDefenseAction = true;
						isMoving = false;
						isDefense = true;
						isAnimation = true;
						
						bodyShield.active = true;
						
						
						if(crrPosition == -1 || crrPosition == 1)
						{
							bodyAni.Play("defence");
							armAni.Play("defence");
						
							Hashtable ht = new Hashtable();
							ht.Add("time", 0.2f);
							ht.Add("islocal", true);
							ht.Add("easetype", "linear");
							ht.Add("x", -0.5f);
							iTween.MoveTo(bodyShield,ht);
						}
						else
						{
							Hashtable ht = new Hashtable();
							ht.Add("time", 0.2f);
							ht.Add("islocal", true);
							ht.Add("easetype", "linear");
							ht.Add("x", -0.6f);
							iTween.MoveTo(bodyShield,ht);
						}
						StartCoroutine(waitForEndDefenceAnimation(0.3f));
					}
					
					// X starts a push without checking isMoving.
					if(Input.GetKeyDown(KeyCode.X))
					{
						isMoving = false;
						if(crrPosition == -1 || crrPosition == 1)
						{
							bodyAni.Play("push");
							armAni.Play("push");
							
							Hashtable ht = new Hashtable();
							ht.Add("time", 0.2f);
							ht.Add("easetype", "linear");
							ht.Add("x",2.934254f);
							iTween.MoveTo(this.gameObject,ht);
						}
						else
						{
							bodyAni.Play("seatpush");
							armAni.Play("push");
						}
						
						StartCoroutine(waitForRePushAnimation(0.3f));
					}



					if(Input.GetKeyDown(KeyCode.Alpha1))
					{
						gunType = 0;
						changeGun(gunType);
					}
					
					if(Input.GetKeyDown(KeyCode.Alpha2))
					{
						gunType = 1;
						changeGun(gunType);
					}
					
					if(Input.GetKeyDown(KeyCode.Alpha3))
					{
						gunType = 2;
						changeGun(gunType);
					}
					
					if(Input.GetKeyDown(KeyCode.Alpha4))
					{
						gunType = 3;
						changeGun(gunType);
					}
					
					// A release of either fire arrow stops firing and clears the marker, and a
					// fresh press sets isFire again.
					if(Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.LeftArrow))
					{
						isFire = false;
						ui_OverheatMessage.active = false;

						focus.transform.position = new Vector3(0,0,-1);
					}
					if(Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.LeftArrow))
					{
						isFire = true;
					}
		}



		// Escape opens the exit popup unless the game is paused; on Android the back key reports
		// as Escape.
		if(Input.GetKeyDown("escape") && !isPause)
		{
			Instantiate(gameExitPopup);
		}

		
		// Per-frame flags are cleared for the next frame's input pass, after the release checks
		// above have read them.
		isFireButton = false;
		isUpDownButton = false;
		isLeftButton = false;

		// Cooling and repair run only while wave.GameState is 1 and the game is not over.
		if(!wave.IsGameOver && wave.GameState == 1)
		{

			CoolingGuns();


			// Repairs once every chargeHpTime seconds of game time; Time.time stands still while
			// timeScale is 0.
			if(lastChargeHpTime + chargeHpTime < Time.time)
			{
				ZRobotRepair();
				lastChargeHpTime = Time.time;
				
			}
		}
	}
	
	/// <summary>
	/// Drops the shield at once: the shield snaps to rest, standing stances return to the jumpidle
	/// clip, and every shield and movement flag is cleared without the timed retraction chain.
	/// </summary>
	public void ReDefence()
	{
		
		
		
		if(crrPosition == -1 || crrPosition == 1)
		{
			Hashtable ht = new Hashtable();
			ht.Add("islocal", true);
			ht.Add("time", 0f);
			ht.Add("easetype", "linear");
			ht.Add("x", 0.06205218f);
			iTween.MoveTo(bodyShield,ht);
			
			bodyAni.Play("jumpidle");
		}
		else
		{
			Hashtable ht = new Hashtable();
			ht.Add("islocal", true);
			ht.Add("time", 0f);
			ht.Add("easetype", "linear");
			ht.Add("x", 0.06205218f);
			iTween.MoveTo(bodyShield,ht);
		}

		isDefenseAction = false;
		isRedefense = false;
		isDefense = false;
		isMoving = true;
		
		bodyShield.active = false;
	}
	
	/// <summary>
	/// When the app is suspended and no pause or market screen is already up, marks the game paused
	/// and opens the mainPause screen.
	/// </summary>
	IEnumerator OnApplicationPause(bool pause)
	{
		if(pause)
		{
			if(!UserInfo.isPause)
			{
				if(!UserInfo.isMarket)
				{
					UserInfo.isPause = true;
					Instantiate(mainPause);
				}
			}
		}
		
		yield return new WaitForSeconds(1.0f);
	}
	
	/// <summary>
	/// First step of the timed retraction. When standing, the shield slides back over 0.2 seconds,
	/// the redefence clips play, and waitForReDefenseAnimationEndWithIdle follows. When seated, the
	/// shield slides back and the flags clear 0.3 seconds later.
	/// </summary>
	public IEnumerator waitForStartRedefenceAnimation(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		print("방패집어 넣기 시작");
		if(crrPosition == -1 || crrPosition == 1)
		{
			Hashtable ht = new Hashtable();
			ht.Add("islocal", true);
			ht.Add("time", 0.2f);
			ht.Add("easetype", "linear");
			ht.Add("x", 0.06205218f);
			iTween.MoveTo(bodyShield,ht);
			
			bodyAni.Play("redefence");
			armAni.Play("redefence");
			StartCoroutine(waitForReDefenseAnimationEndWithIdle(0.3f));
		}
		else
		{
			Hashtable ht = new Hashtable();
			ht.Add("islocal", true);
			ht.Add("time", 0.2f);
			ht.Add("easetype", "linear");
			ht.Add("x", 0.06205218f);
			iTween.MoveTo(bodyShield,ht);
			StartCoroutine(waitForReDefenseAnimationEnd(0.3f));
		}
	}
	/// <summary>
	/// Stops the shield tween, returns the body to jumpidle, and clears the flags 0.55 seconds
	/// later, which is 0.85 seconds after retraction began.
	/// </summary>
	public IEnumerator waitForReDefenseAnimationEndWithIdle(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		print("점프 아이들 시작");
		iTween.Stop(bodyShield);
		bodyAni.Play("jumpidle");
		StartCoroutine(waitForReDefenseAnimationEnd(0.55f));
	}
	/// <summary>
	/// Last step of every timed retraction: clears the shield flags, frees movement and hides the
	/// shield.
	/// </summary>
	public IEnumerator waitForReDefenseAnimationEnd(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		isDefenseAction = false;
		isRedefense = false;
		isDefense = false;
		isMoving = true;
		
		bodyShield.active = false;
	}
	
	/// <summary>
	/// Ends the 0.3 second raise window that delays retraction.
	/// </summary>
	public IEnumerator waitForEndDefenceAnimation(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		isAnimation = false;
	}

	/// <summary>
	/// Spawns one special hit at the position captured when it was scheduled, at z 6 like the
	/// marker.
	/// </summary>
	public IEnumerator waitForZolraPower(float waitTime, Vector3 position)
	{
		yield return new WaitForSeconds(waitTime);
		position.z = 6;
		Instantiate(zolraPower,position,Quaternion.Euler(0,0,0));
	}
	
	/// <summary>
	/// Second step of standing up, skipped when isMoving is false, as it is during a push or
	/// shield.
	/// </summary>
	public IEnumerator waitForJumpIdle(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		if(isMoving)
		{
			bodyAni.Play("jumpidle");
			StartCoroutine(waitForJumpIdleEnd(0.55f));
		}
	}
	
	/// <summary>
	/// Used after a standing push. It plays jumpidle only while isMoving is still false, then frees
	/// movement and sets the standing stance.
	/// </summary>
	public IEnumerator waitForJumpIdle2(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		if(!isMoving)
		{
			bodyAni.Play("jumpidle");
			StartCoroutine(waitForJumpIdleEnd(0.55f));
		}
	}
	
	/// <summary>
	/// Last step of standing: frees movement, clears isDefense and sets crrPosition to 1.
	/// </summary>
	IEnumerator waitForJumpIdleEnd(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		
		isMoving = true;
		isDefense = false;
		
		crrPosition = 1;
	}
	
	/// <summary>
	/// Ends sitting down or a seated push: frees movement and sets crrPosition to 0.
	/// </summary>
	public IEnumerator waitForSeatDownAni(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		
		isMoving = true;
		isDefense = false;
		
		crrPosition = 0;
	}
	
	/// <summary>
	/// Second half of a push. When standing, the repush clips play, the robot slides back to x
	/// 3.234254, and waitForJumpIdle2 ends the push 0.85 seconds later. When seated, the robot
	/// snaps to x 3.234254 and movement returns after 0.3 seconds.
	/// </summary>
	IEnumerator waitForRePushAnimation(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		
		if(crrPosition == -1 || crrPosition == 1)
		{
			bodyAni.Play("repush");
			armAni.Play("repush");
			
			
			StartCoroutine(waitForJumpIdle2(0.3f));
			
			
			Hashtable ht = new Hashtable();
			ht.Add("time", 0.2f);
			ht.Add("easetype", "linear");
			ht.Add("x",3.234254f);
			iTween.MoveTo(this.gameObject,ht);
			
		}
		else
		{
			this.gameObject.transform.position = new Vector3(3.234254f,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
			bodyAni.Play("seatrepush");
			armAni.Play("repush");
			StartCoroutine(waitForSeatDownAni(0.3f));
		}
		
		
	}
	
	IEnumerator waitForSeatDefenseEnd(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		
		isMoving = true;
		isDefense = false;
		
		crrPosition = 0;
	}
	
	public override void Move()
	{
		
	}
	
	/// <summary>
	/// Fires one shot of the current gun from spawnPoint along targetAngle, after the heat
	/// accounting. Each shot adds the gun's shot interval as heat. The shot that pushes heat past
	/// the cap still fires; after that the gun is locked and later calls only show the overheat
	/// message. With a rate of 0.3 and a cap of 1.0, the fourth shot reaches 1.2, is clamped to 1.0
	/// and locks the gun.
	/// </summary>
	public override void Attack()
	{
		if(!isGunHeating[gunType])
		{
			gunHeatingTime[gunType] += m_AttSpeed4[gunType];
			if(gunHeatingTime[gunType]>gunHeatingTimeFixed[gunType])
			{
				gunHeatingTime[gunType] = gunHeatingTimeFixed[gunType];
				isGunHeating[gunType] = true;
				ui_OverheatMessage.active = true;
			}
		}
		else
		{
			ui_OverheatMessage.active = true;
			return;
		}
		
		// Plays the arm animation's default clip for each shot.
		armAni.Play();
		
		// The spawn position is kept in a field because the second gun offsets it for each bullet
		// and hands it to the delayed volley.
		attackTempPosition = spawnPoint.transform.position;
		
		if(gunType == 0)
		{
			if(UserInfo.ach_gun1_fire_count < 5010)
				UserInfo.ach_gun1_fire_count ++;

			// A velocity change of (-cos, sin) times normalBulletSpeed sends the bullet along the
			// aim direction, and the sprite uses the same -targetAngle rotation as the arm. The
			// fire count stops at 5010.
			bulletClone = (GameObject) Instantiate(bullet,attackTempPosition,Quaternion.Euler(0,0,-targetAngle));
			bulletClone.rigidbody.AddForce(Mathf.Cos(targetAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(targetAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
			
			Instantiate(bulletSound);
		}
		else if(gunType == 1)
		{
			if(UserInfo.ach_gun2_fire_count < 5010)
				UserInfo.ach_gun2_fire_count ++;

			// The second gun fires two volleys: one now and one 0.05 seconds later from
			// waitForIdleDoubleAtt, which re-reads targetAngle. weapon_2_Level picks the spread:
			// below 10, two bullets 0.08 apart; 10 to 19, one now and two at plus and minus 3
			// degrees; 20 to 29, two plus two; 30 to 39, two plus three; 40 and up, three plus
			// three.
			StartCoroutine(waitForIdleDoubleAtt(0.05f,attackTempPosition));
			attackTempAngle = targetAngle;
			if(UserInfo.weapon_2_Level < 10)
			{

				attackTempPosition.y -= 0.04f;
				bulletClone = (GameObject) Instantiate(bullet2,attackTempPosition,Quaternion.Euler(0,0,-attackTempAngle));
				bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
			}
			else if(UserInfo.weapon_2_Level < 20)
			{

				bulletClone = (GameObject) Instantiate(bullet2,attackTempPosition,Quaternion.Euler(0,0,-attackTempAngle));
				bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
			}
			else if(UserInfo.weapon_2_Level < 30)
			{

				// The offsets add up so that -0.06 followed by +0.12 leaves the pair 0.06 below
				// and 0.06 above the spawn point.
				attackTempPosition.y -= 0.06f;
				bulletClone = (GameObject) Instantiate(bullet2,attackTempPosition,Quaternion.Euler(0,0,-attackTempAngle));
				bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);

				attackTempPosition.y += 0.12f;
				bulletClone = (GameObject) Instantiate(bullet2,attackTempPosition,Quaternion.Euler(0,0,-attackTempAngle));
				bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
			}
			else if(UserInfo.weapon_2_Level < 40)
			{

				attackTempPosition.y -= 0.06f;
				bulletClone = (GameObject) Instantiate(bullet2,attackTempPosition,Quaternion.Euler(0,0,-attackTempAngle));
				bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);

				attackTempPosition.y += 0.12f;
				bulletClone = (GameObject) Instantiate(bullet2,attackTempPosition,Quaternion.Euler(0,0,-attackTempAngle));
				bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
			}
			else
			{

				bulletClone = (GameObject) Instantiate(bullet2,attackTempPosition,Quaternion.Euler(0,0,-attackTempAngle));
				bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);

				// Three bullets: one at the spawn point, one 0.2 below, then a +0.4 step that
				// lands the third 0.2 above.
				attackTempPosition.y -= 0.2f;
				bulletClone = (GameObject) Instantiate(bullet2,attackTempPosition,Quaternion.Euler(0,0,-attackTempAngle));
				bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);

				attackTempPosition.y += 0.4f;
				bulletClone = (GameObject) Instantiate(bullet2,attackTempPosition,Quaternion.Euler(0,0,-attackTempAngle));
				bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);

			}
			
			Instantiate(bulletSound);
		}
		else if(gunType == 2)
		{
			// The third gun fires a single specialBullet with no sound; its count stops at 1010.
			if(UserInfo.ach_gun3_fire_count < 1010)
				UserInfo.ach_gun3_fire_count ++;

			bulletClone = (GameObject) Instantiate(specialBullet,spawnPoint.transform.position,Quaternion.Euler(0,0,-targetAngle));
			bulletClone.rigidbody.AddForce(Mathf.Cos(targetAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(targetAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
		}
		else if(gunType == 3)
		{
			if(UserInfo.ach_gun4_fire_count < 1010)
				UserInfo.ach_gun4_fire_count ++;

			bulletClone = (GameObject) Instantiate(crossBullet,spawnPoint.transform.position,Quaternion.Euler(0,0,-targetAngle));
			// The fourth gun uses a fixed speed of 10 instead of normalBulletSpeed and passes the
			// angle to its CrossBullet script, which the prefab must carry.
			bulletClone.rigidbody.AddForce(Mathf.Cos(targetAngle * Mathf.Deg2Rad) * -10,Mathf.Sin(targetAngle * Mathf.Deg2Rad) * 10 ,0f,ForceMode.VelocityChange);

			CrossBullet script = bulletClone.GetComponent(typeof(CrossBullet)) as CrossBullet;
			script.Angle = targetAngle;
		}
		
		// The muzzle effect sits 0.3 further along z than the spawn point.
		Vector3 effectPosition = spawnPoint.transform.position;
		
		effectPosition.z = effectPosition.z + 0.3f;
		
		Instantiate(gunFireEffect,effectPosition,Quaternion.Euler(0,0,-targetAngle));
	}
	
	/// <summary>
	/// Second volley of the second gun. position is the copy captured at the first volley, so it
	/// does not follow the robot. The angle is re-read, so it follows any aim change during the
	/// 0.05 seconds. The +3 then -6 steps put bullets 3 degrees above and below the aim, at y 0.01
	/// above and below.
	/// </summary>
	IEnumerator waitForIdleDoubleAtt(float waitTime,Vector3 position)
	{
		yield return new WaitForSeconds(waitTime);
		attackTempAngle = targetAngle;
		
		if(UserInfo.weapon_2_Level < 10)
		{
			position.y += 0.04f;
			bulletClone = (GameObject) Instantiate(bullet2,position,Quaternion.Euler(0,0,-attackTempAngle));
			bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);

		}
		else if(UserInfo.weapon_2_Level < 20)
		{
			attackTempAngle += 3;
			position.y += 0.01f;
			bulletClone = (GameObject) Instantiate(bullet2,position,Quaternion.Euler(0,0,-attackTempAngle));
			bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
			attackTempAngle -= 6;
			position.y -= 0.02f;
			bulletClone = (GameObject) Instantiate(bullet2,position,Quaternion.Euler(0,0,-attackTempAngle));
			bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
		}
		else if(UserInfo.weapon_2_Level < 30)
		{
			attackTempAngle += 3;
			position.y += 0.01f;
			bulletClone = (GameObject) Instantiate(bullet2,position,Quaternion.Euler(0,0,-attackTempAngle));
			bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
			attackTempAngle -= 6;
			position.y -= 0.02f;
			bulletClone = (GameObject) Instantiate(bullet2,position,Quaternion.Euler(0,0,-attackTempAngle));
			bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
		}
		else if(UserInfo.weapon_2_Level < 40)
		{
			bulletClone = (GameObject) Instantiate(bullet2,position,Quaternion.Euler(0,0,-attackTempAngle));
			bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
			attackTempAngle += 3;
			position.y += 0.01f;
			bulletClone = (GameObject) Instantiate(bullet2,position,Quaternion.Euler(0,0,-attackTempAngle));
			bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
			attackTempAngle -= 6;
			position.y -= 0.02f;
			bulletClone = (GameObject) Instantiate(bullet2,position,Quaternion.Euler(0,0,-attackTempAngle));
			bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
		}
		else
		{
			bulletClone = (GameObject) Instantiate(bullet2,position,Quaternion.Euler(0,0,-attackTempAngle));
			bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
			attackTempAngle += 3;
			position.y += 0.01f;
			bulletClone = (GameObject) Instantiate(bullet2,position,Quaternion.Euler(0,0,-attackTempAngle));
			bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
			attackTempAngle -= 6;
			position.y -= 0.02f;
			bulletClone = (GameObject) Instantiate(bullet2,position,Quaternion.Euler(0,0,-attackTempAngle));
			bulletClone.rigidbody.AddForce(Mathf.Cos(attackTempAngle * Mathf.Deg2Rad) * -normalBulletSpeed,Mathf.Sin(attackTempAngle * Mathf.Deg2Rad) * normalBulletSpeed ,0f,ForceMode.VelocityChange);
		}
		
		// Shifted 0.3 along z, like the effect in Attack.
		position.z += 0.3f;
		// The muzzle effect follows targetAngle, as the bullets above do.
		Instantiate(gunFireEffect,position,Quaternion.Euler(0,0,-targetAngle));
		Instantiate(bulletSound);
	}
	
	/// <summary>
	/// Scales the x and y of a vector to unit length and drops z, so (3,4,9) gives (0.6,0.8,0). A
	/// vector whose x and y are both zero divides by zero and yields NaN components.
	/// </summary>
	public Vector3 NormalVector(Vector3 vector)
	{
		Vector3 returnVector = new Vector3();
		
		float length = Mathf.Sqrt(vector.x*vector.x + vector.y*vector.y);
		returnVector.x = vector.x/length;
		returnVector.y = vector.y/length;
		returnVector.z = 0f;
		return returnVector;
	}


	/// <summary>
	/// Heals by UserInfo.healSpeed, up to maxHp, and redraws the HP display. It does nothing at
	/// full HP or when GameState is 100.
	/// </summary>
	public void ZRobotRepair()
	{
		if(m_Hp < UserInfo.maxHp && wave.GameState != 100)
		{
			m_Hp += UserInfo.healSpeed;
			
			if(m_Hp > UserInfo.maxHp)
			{
				m_Hp = UserInfo.maxHp;
			}
			
			mainUI.UpDateHp();
			
			hpBarPosition = hpBar.transform.position;
			// The HP bar's x slides from about 2.14 at full HP to 3.98 at zero. With maxHp 100 and
			// 50 HP it is (3.4 - 0.785) * 1.17, about 3.06. UpDateHpBar uses the same formula.
			hpBarPosition.x = (3.4f - 1.57f/UserInfo.maxHp * m_Hp) * 1.17f;
			hpBar.transform.position = hpBarPosition;
		}
	}
	
	GameObject hpBar;
	Vector3 hpBarPosition;
	
	Vector3 leftPadButtonPosition0;
	Vector3 rightPadButtonPosition0;
	
	GameObject targetEnemy;

	Vector3 attackTempPosition;
	float attackTempAngle;
	bool isFire;
	
	int att1, att2, att3, att4;

	int bossCount;

	/// <summary>
	/// Applies an incoming hit. Armour is subtracted first, and the remainder is halved while the
	/// shield is up: an attack of 30 against armour 10 costs 20, or 10 while defending. Hits after
	/// game over are ignored.
	/// </summary>
	public void ZRobotHpControl(int att)
	{
		if(wave.IsGameOver)
			return;

		if(isDefense)
		{
			m_Hp = m_Hp - (att - m_Armor)/2;
			// The blocked-hit count stops at 1010.
			if(UserInfo.ach_shield_defense_hp < 1010)
				UserInfo.ach_shield_defense_hp ++;
		}
		else
		{
			m_Hp = m_Hp - (att - m_Armor);
		}

		// HP at or below zero ends the game.
		if(m_Hp <= 0)
		{
			m_Hp = 0;
			// Game over is raised only once, because the flag check stops a second popup, and
			// GameState 100 skips it. Input is then disabled through controllerEnable.
			if(!wave.IsGameOver && wave.GameState != 100)
			{
				wave.IsGameOver = true;

				//GameOver
				mainUI.PopUpGameOver();

				controllerEnable = false;
			}
		}

		mainUI.UpDateHp();

		UpDateHpBar();
	}
	
	public void UpDateHpBar()
	{
		hpBarPosition = hpBar.transform.position;
		hpBarPosition.x = (3.4f - 1.57f/UserInfo.maxHp * m_Hp) * 1.17f;
		hpBar.transform.position = hpBarPosition;
	}
	
	/// <summary>
	/// Drains heat by frame time for guns at indices 1 to 3, except the current gun while isFire is
	/// true, so holding fire on an overheated gun keeps it locked. A locked gun unlocks only when
	/// its heat drops below zero; the heat is clamped to zero, the ready animation plays and the
	/// overheat message is hidden.
	/// </summary>
	public void CoolingGuns()
	{
		OverheatReady script;

		for(int i=1;i<4;i++)
		{
			if(!isFire || i != gunType)
				gunHeatingTime[i] -= Time.deltaTime;

			if(gunHeatingTime[i] < 0f)
			{
				gunHeatingTime[i] = 0f;
				if(isGunHeating[i])
				{
					ui_OverheatMessage.active = isGunHeating[i] = false;
					script = overHeatReady[i].GetComponent(typeof(OverheatReady)) as OverheatReady;
					script.playAni();
				}
			}
		}
		UpDateReds();
	}
	
	/// <summary>
	/// Draws the heat bars for guns at indices 1 to 3. The red bar shows while a gun is usable, and
	/// the black bar and message show while it is locked. Each bar is scaled in y to heat over cap,
	/// so 0.6 of 1.2 gives 0.5.
	/// </summary>
	public void UpDateReds()
	{
		Vector3 gunHeatingScale;
		
		for(int i=1 ;i<4;i++)
		{
			overHeatRed[i].active = !isGunHeating[i];

			overHeatBlack[i].active = isGunHeating[i];
			
			overHeatMessage[i].active = isGunHeating[i];

			if(!isGunHeating[i])
			{
				gunHeatingScale = overHeatRed[i].transform.localScale;
				gunHeatingScale.y = gunHeatingTime[i]/gunHeatingTimeFixed[i];
				overHeatRed[i].transform.localScale = gunHeatingScale;
			}
			else
			{
				gunHeatingScale = overHeatBlack[i].transform.localScale;
				gunHeatingScale.y = gunHeatingTime[i]/gunHeatingTimeFixed[i];
				overHeatBlack[i].transform.localScale = gunHeatingScale;
			}
		}
	}
	
	/// <summary>
	/// Scripted shield pose called from outside. Input is disabled, defence plays for 1.5 seconds
	/// and redefence for 0.5, then input returns, 2 seconds in all. It does not raise bodyShield or
	/// set isDefense.
	/// </summary>
	public void zRobotDefence()
	{
		controllerEnable = false;
		bodyAni.Play("defence");
		StartCoroutine(waitForZRobotDefence(1.5f));
	}
	
	IEnumerator waitForZRobotDefence(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		bodyAni.Play("redefence");
		StartCoroutine(waitForZRobotReDefence(0.5f));
	}
	
	IEnumerator waitForZRobotReDefence(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		controllerEnable = true;
	}

	/// <summary>
	/// Destroys every object tagged EnemyBullet, skipping entries that are already destroyed.
	/// </summary>
	void DeleteEnemyBullet()
	{
		GameObject[] enemyBullet = GameObject.FindGameObjectsWithTag("EnemyBullet");
		for(int i = 0; i < enemyBullet.Length; i++)
		{
			if(enemyBullet[i])
				Destroy(enemyBullet[i]);
		}
	}
}
