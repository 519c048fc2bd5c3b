/*
 * Runs the upgrade screen shown between waves. Awake resets points for some game modes, calls
 * HSFile.FileWrite, finds its child buttons by path, loads textures and draws the money, point, HP
 * and weapon-price numbers through HSNumber. Each frame, Update raycasts the pointer: a press
 * swaps the touched button to its _on texture and plays a sound, and a release restores the normal
 * textures and then runs that button's action. Weapon and HP purchases take money from
 * UserInfo.money, raise the matching UserInfo value, redraw the numbers and call HSFile.FileWrite.
 * selectGun, isUpgradeAble and the isButtonNAble flags decide what a release does. The Next and
 * main-menu buttons set wave.GameState, release every number array and destroy the shop, so
 * WaveScript must be assigned before either is pressed.
 */
using UnityEngine;
using System.Collections;

public class Shop : MonoBehaviour
{
	/// <summary>
	/// A prefab field. Awake overwrites it with its own instance and parents that instance to this
	/// object, so the music object is destroyed along with the shop.
	/// </summary>
	public GameObject shopBgm;
	/// <summary>
	/// Found by name in Awake. Its ZRobot component is kept in zRobotScript, and the HP purchases
	/// in Update write its Hp.
	/// </summary>
	GameObject zRobot;
	/// <summary>
	/// These three prefabs are passed to HSNumber as its first argument. numberYellow draws the
	/// current prices and the weapon next-price, numberGreen draws only the weapon level, and
	/// number draws everything else.
	/// </summary>
	public GameObject number;
	public GameObject numberGreen;
	public GameObject numberYellow;
	public GameObject selectBar;
	public GameObject gunImage;
	public GameObject gunText;
	public GameObject moneyAni;
	public GameObject att2PopUp;
	public GameObject cool2PopUp;
	public GameObject goldSound;
	public GameObject selectSound;
	public GameObject cashShop;
	/// <summary>
	/// Each on-screen number has its own ten-slot array, which is handed to HSNumber.setNumber,
	/// updateNumber and delNumber. Every one of these thirteen arrays goes through delNumber before
	/// the shop destroys itself, either directly or through delHpCenterNumber.
	/// </summary>
	GameObject[] pointNumber = new GameObject[10];
	GameObject[] moneyNumber = new GameObject[10];
	GameObject[] autoLevelNumber = new GameObject[10];
	GameObject[] needMoneyNumber = new GameObject[10];
	GameObject[] needNextMoneyNumber = new GameObject[10];
	GameObject[] crrGunLevelNumber = new GameObject[10];
	GameObject[] crrHpNumber = new GameObject[10];
	GameObject[] maxHpNumber = new GameObject[10];
	GameObject[] hpUpgradeMoney = new GameObject[10];
	GameObject[] hpUpgradeMoneyNext = new GameObject[10];
	GameObject[] healUpgradeMoney = new GameObject[10];
	GameObject[] healUpgradeMoneyNext = new GameObject[10];
	GameObject[] repairMoney = new GameObject[10];
	
	/// <summary>
	/// Plain gun images for gunImage. The _up variants below replace them once that gun has been
	/// upgraded during this visit, which the isGunNUp flags record.
	/// </summary>
	Texture2D gunModel1Tex;
	Texture2D gunModel2Tex;
	Texture2D gunModel3Tex;
	Texture2D gunModel4Tex;
	
	Texture2D gunModel1Tex_up;
	Texture2D gunModel2Tex_up;
	Texture2D gunModel3Tex_up;
	Texture2D gunModel4Tex_up;
	
	/// <summary>
	/// Normal tab textures assigned in the Inspector. The matching _on textures are loaded in Awake
	/// and swapped in while a tab is pressed.
	/// </summary>
	public Texture2D gun1Tex;
	public Texture2D gun2Tex;
	public Texture2D gun3Tex;
	public Texture2D gun4Tex;
	public Texture2D hpTex;
	
	Texture2D gun1Tex_on;
	Texture2D gun2Tex_on;
	Texture2D gun3Tex_on;
	Texture2D gun4Tex_on;
	Texture2D hpTex_on;
	
	Texture2D mainTex;
	Texture2D nextTex;
	Texture2D upgradeTex;
	Texture2D buygoldTex;
	Texture2D att2Tex;
	Texture2D cool2Tex;
	
	Texture2D mainTex_on;
	Texture2D nextTex_on;
	Texture2D upgradeTex_on;
	Texture2D buygoldTex_on;
	Texture2D att2Tex_on;
	Texture2D cool2Tex_on;
	/// <summary>
	/// Shown on the weapon upgrade button whenever isUpgradeAble is false, whether the weapon is at
	/// the cap or the player is short of money.
	/// </summary>
	Texture2D upgradeTex_lock;
	
	GameObject gun1;
	GameObject gun2;
	GameObject gun3;
	GameObject gun4;
	GameObject hp;
	
	GameObject main;
	GameObject next;
	GameObject upgrade;
	GameObject buygold;
	GameObject att2;
	GameObject cool2;
	GameObject attx2;
	GameObject coolx2;
	
	GameObject gunLock1;
	GameObject gunLock2;
	GameObject gunLock3;
	
	/// <summary>
	/// Ten boxes each for the damage gauge (red) and the speed gauge (blue). Awake finds them by
	/// index suffix and upDateGage recolours them.
	/// </summary>
	GameObject[] redBoxes;
	GameObject[] blueBoxes;
	
	GameObject hpBar;
	public Texture2D redBox;
	public Texture2D blueBox;
	public Texture2D blackBox;
	
	/// <summary>
	/// The HP upgrade panel. Choosing the HP tab moves it to z 9.6, and choosing any gun tab moves
	/// it to z -8.5.
	/// </summary>
	GameObject hpCenter;
	GameObject hpButton1;
	GameObject hpButton2;
	GameObject hpButton3;
	/// <summary>
	/// Read from the HP buttons' materials in Awake, so whatever texture those buttons start with
	/// becomes the normal texture that a release restores.
	/// </summary>
	Texture2D hpRepairTex;
	Texture2D hpUpgradeTex;
	public Texture2D hpRepairTex_on;
	public Texture2D hpUpgradeTex_on;
	public Texture2D hpRepairTex_lock;
	public Texture2D hpUpgradeTex_lock;
	
	/// <summary>
	/// Set by a weapon purchase in this shop instance. These flags are read only when that gun's
	/// tab is chosen again, to pick the _up image.
	/// </summary>
	bool isGun1Up;
	bool isGun2Up;
	bool isGun3Up;
	bool isGun4Up;
	
	/// <summary>
	/// Each flag starts true, and in this class it is only ever set to false, by
	/// checkPossibleUpgrade. A false flag keeps the HP button on its lock texture and turns its
	/// press and release into just the select sound.
	/// </summary>
	bool isButton1Able = true;
	bool isButton2Able = true;
	bool isButton3Able = true;
	
	/// <summary>
	/// Caps: weapon levels stop at 50, maxHp at 6000 and healSpeed at 50.
	/// </summary>
	int maxWeaponLevel = 50;
	int maxHpLimit = 6000;
	int maxHealSpeed = 50;
	
	/// <summary>
	/// The next +100 of max HP costs (maxHp/100 - 9) * priceHP, and the next heal-speed step costs
	/// healSpeed * priceHS.
	/// </summary>
	int priceHP = 200;
	int priceHS = 1000;
	
	/// <summary>
	/// Upgrading gun N from level L costs (L+1) * priceLevelN. For example, gun 3 at level 4 costs
	/// 5 * 700 = 3500.
	/// </summary>
	int priceLevel1 = 200;
	int priceLevel2 = 400;
	int priceLevel3 = 700;
	int priceLevel4 = 1000;

	/// <summary>
	/// The Y the select bar is heading to. Its starting value matches no barPosition entry, so the
	/// first moveBar call always starts a tween.
	/// </summary>
	float barDestination = 1.04f;
	/// <summary>
	/// The bar's Y for each selectGun value: indexes 0 to 3 are the gun tabs and 4 is the HP tab.
	/// </summary>
	float[] barPosition;
	
	/// <summary>
	/// True when the current tab's weapon can be bought now. It gates the press highlight, the
	/// texture restored on release, and the purchase itself.
	/// </summary>
	bool isUpgradeAble = true;
	
	GameObject levelBarButton;
	
	ZRobot zRobotScript;
	Wave wave;
	
	/// <summary>
	/// The current tab: 0 to 3 select weapon_1 to weapon_4, and 4 selects the HP panel. It is also
	/// used as the barPosition index and passed to the x2 popups.
	/// </summary>
	int selectGun =0;
	
	/// <summary>
	/// Assigned from outside this class. Update reads it only in the Next and main-menu branches,
	/// to set GameState and, in one case, to call EndCutScene.
	/// </summary>
	public Wave WaveScript
	{
		get {
			return wave;
		}
		
		set {
			wave = value;
		}
	}
	
	/// <summary>
	/// Tweens selectBar to a tab's Y over 0.2 s. iTween.Stop first cancels any tween still running,
	/// so two moves never overlap.
	/// </summary>
	void moveBar(int positionNum)
	{
		// Exact float comparison works here because both values always come from the same
		// barPosition array. Reselecting the tab the bar is already heading to is skipped.
		if(barDestination != barPosition[positionNum])
		{
			iTween.Stop(selectBar);
			Hashtable hash=new Hashtable();
			hash.Add("y",barPosition[positionNum]);
			hash.Add("time",0.2f);
			hash.Add("easetype", "linear");
			
			iTween.MoveTo(selectBar,hash);
			
			// Recorded when the tween starts, so later calls compare against the target rather
			// than the bar's Y partway through the move.
			barDestination = barPosition[positionNum];
		}
	}
	
	/// <summary>
	/// Public so other objects can redraw the money number after changing UserInfo.money. It uses
	/// the same position as the setNumber call in Awake.
	/// </summary>
	public void UpdateShopMoney()
	{
		//numbering.
		HSNumber.updateNumber(number,moneyNumber,UserInfo.money,new Vector3(-2.04f,1.8f,9.5f),0.1f,1);
	}
	
	/// <summary>
	/// Slides the level marker along x, then redraws the green level number at that same x.
	/// </summary>
	void moveLevelButton(int level)
	{
		Vector3 temp=levelBarButton.transform.position;
		// Linear in the level: x is 2.85 at level 0 and 2.85 - 2.12636 = 0.72364 at level 50;
		// level 25 gives 1.78682. 2.12636f/maxWeaponLevel is float division, so each level gets
		// its own position.
		temp.x = 2.85f-2.12636f/maxWeaponLevel*level;
		levelBarButton.transform.position = temp;
		
		//numbering.
		HSNumber.updateNumber(numberGreen,crrGunLevelNumber,level,new Vector3(temp.x,-1.3f,9.5f),0.1f,0);
	}
	
	/// <summary>
	/// Turns one gun's stored level into two counts and paints that many red damage and blue speed
	/// boxes, with the rest black. The arithmetic is integer, so results truncate. A count above 10
	/// simply fills all ten boxes, and any gunKind outside 1 to 4 leaves both gauges fully black.
	/// </summary>
	void upDateGage(int gunKind)
	{
		int damageLevel = 0;
		int speedLevel = 0;
		switch(gunKind)
		{
		case 1:
			// Level 0 gives 4*6/50 = 0 red boxes, and level 46 or more gives 50*6/50 = 6. Gun 1
			// never lights a speed box.
			damageLevel = (UserInfo.weapon_1_Level+4)*6/maxWeaponLevel;
			speedLevel = 0;
		break;
		case 2:
			// Half the level is subtracted, so damage grows at half rate. Level 50 gives
			// (50+4-25)*6/50 = 174/50 = 3 red boxes and a speed of 3+5 = 8.
			damageLevel = (UserInfo.weapon_2_Level+4-UserInfo.weapon_2_Level/2)*6/maxWeaponLevel;
			speedLevel = 3+UserInfo.weapon_2_Level/10;
		break;
		case 3:
			// Level 0 gives 40/50 = 0 and level 50 gives 540/50 = 10. Speed runs from 5 to 10.
			damageLevel = (40+UserInfo.weapon_3_Level*10)/maxWeaponLevel;
			speedLevel = 5+UserInfo.weapon_3_Level/10;
		break;
		case 4:
			// Level 50 gives 275*2/50 = 11, which fills all ten red boxes. Speed reaches 4+5 = 9.
			damageLevel = (25+UserInfo.weapon_4_Level*5)*2/maxWeaponLevel;
			speedLevel = 4+UserInfo.weapon_4_Level/10;
		break;
		}
		for(int i=0;i<10;i++)
		{
			if(i<damageLevel)
			{
				redBoxes[i].renderer.material.SetTexture("_MainTex",redBox);
			}
			else
			{
				redBoxes[i].renderer.material.SetTexture("_MainTex",blackBox);
			}
			
			if(i<speedLevel)
			{
				blueBoxes[i].renderer.material.SetTexture("_MainTex",blueBox);
			}
			else
			{
				blueBoxes[i].renderer.material.SetTexture("_MainTex",blackBox);
			}
		}
	}
	
	/// <summary>
	/// Shows the attx2 and coolx2 badges for tab kind 0 to 3 when that gun's stored attack or
	/// cooling level equals 2. Kind 0 has no cooling check, so coolx2 is always hidden for gun 1.
	/// Any other kind changes nothing.
	/// </summary>
	public void checkX2Image(int kind)
	{
		switch(kind)
		{
			case 0:
				if(UserInfo.attackLevel1==2)
				{
					attx2.active = true;
				}
				else
				{
					attx2.active = false;
				}
				
				coolx2.active = false;
				break;
			case 1:
				if(UserInfo.attackLevel2==2)
				{
					attx2.active = true;
				}
				else
				{
					attx2.active = false;
				}
				if(UserInfo.coollingLevel2==2)
				{
					coolx2.active = true;
				}
				else
				{
					coolx2.active = false;
				}
				break;
			case 2:
				if(UserInfo.attackLevel3==2)
				{
					attx2.active = true;
				}
				else
				{
					attx2.active = false;
				}
				if(UserInfo.coollingLevel3==2)
				{
					coolx2.active = true;
				}
				else
				{
					coolx2.active = false;
				}
				break;
			
			case 3:
				if(UserInfo.attackLevel4==2)
				{
					attx2.active = true;
				}
				else
				{
					attx2.active = false;
				}
				if(UserInfo.coollingLevel4==2)
				{
					coolx2.active = true;
				}
				else
				{
					coolx2.active = false;
				}
				break;
		}
	}
	
	/// <summary>
	/// Refreshes the HP panel. It locks the HP buttons that cannot be bought now, redraws current
	/// and max HP, then draws each HP price and the price after it. It is called when the HP tab is
	/// opened and after every HP purchase.
	/// </summary>
	void checkPossibleUpgrade()
	{		
		// maxHp 1000 gives temp 1 and a price of 200. maxHp 5900 gives temp 50 and a price of
		// 10000, with 51*200 = 10200 as the following price.
		int temp = UserInfo.maxHp/100-9;
		int needMoney = temp*priceHP;
		if(UserInfo.maxHp>=maxHpLimit||UserInfo.money-needMoney<0)
		{
			isButton1Able = false;
			hpButton1.renderer.material.SetTexture("_MainTex",hpUpgradeTex_lock);
		}
		
		// The heal-speed price is healSpeed * 1000. For example, healSpeed 3 costs 3000, with 4000
		// drawn as the next price.
		if(UserInfo.healSpeed >= maxHealSpeed||UserInfo.money<UserInfo.healSpeed*priceHS)
		{
			isButton2Able = false;
			hpButton2.renderer.material.SetTexture("_MainTex",hpUpgradeTex_lock);
		}
		
		// Repair costs a tenth of maxHp, so 1000 costs 100. It is also locked when HP is already
		// full.
		if(UserInfo.money<UserInfo.maxHp/10||UserInfo.maxHp==UserInfo.crrHp)
		{
			isButton3Able = false;
			hpButton3.renderer.material.SetTexture("_MainTex",hpRepairTex_lock);
		}
		
		//numbering.
		HSNumber.updateNumber(number,crrHpNumber,UserInfo.crrHp,new Vector3(1.72f,2.087f,9.5f),0.1f,1,new Vector3(0.05f,0.07f,1));
		HSNumber.updateNumber(number,maxHpNumber,UserInfo.maxHp,new Vector3(1.45f,2.087f,9.5f),0.1f,-1,new Vector3(0.05f,0.07f,1));
		// When maxHp is exactly one step below the cap, the "next" price is removed because there
		// is no level after the coming one. The same rule is applied to heal speed at maxHealSpeed-1.
		if(UserInfo.maxHp>=maxHpLimit)
		{
			HSNumber.delNumber(hpUpgradeMoney);
			HSNumber.delNumber(hpUpgradeMoneyNext);
		}
		else if(UserInfo.maxHp==maxHpLimit-100)
		{
			HSNumber.updateNumber(numberYellow,hpUpgradeMoney,needMoney,new Vector3(-0.1f,0.96f,9.7f),0.19f,1,new Vector3(0.14f,0.2f,1));
			HSNumber.delNumber(hpUpgradeMoneyNext);
		}
		else
		{
			HSNumber.updateNumber(numberYellow,hpUpgradeMoney,needMoney,new Vector3(-0.1f,0.96f,9.7f),0.19f,1,new Vector3(0.14f,0.2f,1));
			// Steps temp to the following +100 level, so the small number shows the price after
			// the current one.
			temp++;
			needMoney = temp*priceHP;
			HSNumber.updateNumber(number,hpUpgradeMoneyNext,needMoney,new Vector3(-1.8f,0.65f,9.7f),0.1f,1,new Vector3(0.06f,0.07f,1));
		}
		if(UserInfo.healSpeed>=maxHealSpeed)
		{
			HSNumber.delNumber(healUpgradeMoney);
			HSNumber.delNumber(healUpgradeMoneyNext);
		}
		else if(UserInfo.healSpeed==maxHealSpeed-1)
		{	
			HSNumber.updateNumber(numberYellow,healUpgradeMoney,UserInfo.healSpeed*priceHS,new Vector3(-0.1f,0.04f,9.7f),0.19f,1,new Vector3(0.14f,0.2f,1));
			
			HSNumber.delNumber(healUpgradeMoneyNext);
		}
		else
		{
			HSNumber.updateNumber(numberYellow,healUpgradeMoney,UserInfo.healSpeed*priceHS,new Vector3(-0.1f,0.04f,9.7f),0.19f,1,new Vector3(0.14f,0.2f,1));
			HSNumber.updateNumber(number,healUpgradeMoneyNext,(UserInfo.healSpeed+1)*priceHS,new Vector3(-1.8f,-0.28f,9.7f),0.1f,1,new Vector3(0.06f,0.07f,1));
		}
		// The repair price is redrawn on every call, even when the repair button is locked.
		HSNumber.updateNumber(numberYellow,repairMoney,UserInfo.maxHp/10,new Vector3(-0.1f,-0.9f,9.7f),0.19f,1,new Vector3(0.14f,0.2f,1));
		
		HSNumber.updateNumber(number,autoLevelNumber,UserInfo.healSpeed,new Vector3(0.7f,1.87f,9.5f),0.1f,1);
	}
	
	/// <summary>
	/// Deletes the five HP-panel price numbers. It runs on every gun-tab release and before the
	/// shop is destroyed, so the prices drawn by checkPossibleUpgrade are always released.
	/// </summary>
	void delHpCenterNumber()
	{
		HSNumber.delNumber(hpUpgradeMoney);
		HSNumber.delNumber(hpUpgradeMoneyNext);
		HSNumber.delNumber(healUpgradeMoney);
		HSNumber.delNumber(healUpgradeMoneyNext);
		HSNumber.delNumber(repairMoney);
	}
	
	/// <summary>
	/// Awake runs once when the shop is created and builds the screen around gun 1.
	/// </summary>
	void Awake()
	{		
		// The point reset happens before HSFile.FileWrite is called. In gameMode 2, point_Infinity
		// is zeroed only when wave, stage and level are 1, 1 and 2. In gameMode 3, point_Survival
		// is always zeroed.
		if(UserInfo.gameMode==2)
		{
			if(UserInfo.infinityWave==1&&UserInfo.infinityStage==1&&UserInfo.infinityLevel==2)
			{
				UserInfo.point_Infinity = 0;
			}
		}
		else if(UserInfo.gameMode==3)
		{
			UserInfo.point_Survival = 0;
		}
		
		HSFile.FileWrite();
		
		Wave.fadeInInitial();
		
		// The prefab reference is overwritten by its instance. Parenting it here means the
		// instance is destroyed along with the shop.
		shopBgm = (GameObject)Instantiate(shopBgm);
		shopBgm.transform.parent = this.gameObject.transform;
		zRobot = GameObject.Find("ZROBOT");
		zRobotScript=zRobot.GetComponent<ZRobot>();
		
		// Set to false while the shop is open; nothing in this class sets it back.
		zRobotScript.IsControl = false;
		
		// The Find paths below start with /Shop/, so this object must be named Shop before they
		// run.
		name = "Shop";
		//numbering.
		
		levelBarButton = GameObject.Find("/Shop/shop_05_lv_up");
		hpBar = GameObject.Find("/Shop/game_UI_hp");
		hpCenter = GameObject.Find("/Shop/shop_UI_android_sel2");
		
		// The HP bar's width is crrHp/maxHp. The float casts avoid integer division, so 750/1000
		// gives 0.75 instead of 0.
		Vector3 temp=hpBar.transform.localScale;
		temp.x = (float)UserInfo.crrHp/(float)UserInfo.maxHp;
		hpBar.transform.localScale=temp;
		
		gun1 = GameObject.Find("/Shop/shop_01_bt_gun01");
		gun2 = GameObject.Find("/Shop/shop_01_bt_gun02");
		gun3 = GameObject.Find("/Shop/shop_01_bt_gun03");
		gun4 = GameObject.Find("/Shop/shop_01_bt_gun04");
		hp = GameObject.Find("/Shop/shop_01_bt_gun05");
		
		main = GameObject.Find("/Shop/shop_05_bt_main");
		// An offset of 0 and a scale of 1 make each button material show its whole texture exactly
		// once, before the textures are swapped in below.
		main.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
        main.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));	
		
		next = GameObject.Find("/Shop/shop_05_bt_next");
		next.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
        next.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		upgrade = GameObject.Find("/Shop/shop_05_bt_upgrade");
		upgrade.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
        upgrade.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		buygold = GameObject.Find("/Shop/shop_05_bt_cashshop");
		buygold.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
        buygold.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		att2 = GameObject.Find("/Shop/shop_05_bt_x2");
		att2.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
        att2.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		cool2 = GameObject.Find("/Shop/shop_05_bt_max");
		cool2.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
        cool2.renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
		
		attx2 = GameObject.Find("/Shop/attx2");
		coolx2 = GameObject.Find("/Shop/coolx2");
		
		hpButton1 = GameObject.Find("/Shop/shop_UI_android_sel2/shop_armor_upgrade_hp");
		hpButton2 = GameObject.Find("/Shop/shop_UI_android_sel2/shop_armor_upgrade_auto");
		hpButton3 = GameObject.Find("/Shop/shop_UI_android_sel2/shop_armor_repair");
		// hpButton2 has no texture of its own here; it shares hpUpgradeTex with hpButton1.
		hpRepairTex = hpButton3.renderer.material.GetTexture("_MainTex") as Texture2D;
		hpUpgradeTex = hpButton1.renderer.material.GetTexture("_MainTex") as Texture2D;
		
		redBoxes = new GameObject[10];
		blueBoxes = new GameObject[10];
		
		// The children must be named shop_05_damage0 to 9 and shop_05_speed_on0 to 9.
		// GameObject.Find returns null for a missing one, and upDateGage would then throw on that
		// slot.
		for(int i=0;i<10;i++)
		{
			redBoxes[i]=GameObject.Find("/Shop/shop_05_damage" + i);
			blueBoxes[i]=GameObject.Find("/Shop/shop_05_speed_on" + i);
		}
		// The shop opens on the gun 1 tab (selectGun 0), so the gauges, prices and level marker
		// all start from weapon_1_Level.
		upDateGage(1);
		
		////////////////Gun_Image//////////////////
		gunModel1Tex=Resources.Load("Shop/ETC/shop_05_gun1") as Texture2D;
		gunModel2Tex=Resources.Load("Shop/ETC/shop_05_gun2") as Texture2D;
		gunModel3Tex=Resources.Load("Shop/ETC/shop_05_gun3") as Texture2D;
		gunModel4Tex=Resources.Load("Shop/ETC/shop_05_gun4") as Texture2D;
		
		gunModel1Tex_up=Resources.Load("Shop/shop_UI_android.fbm/shop_05_gun1_up") as Texture2D;
		gunModel2Tex_up=Resources.Load("Shop/shop_UI_android.fbm/shop_05_gun2_up") as Texture2D;
		gunModel3Tex_up=Resources.Load("Shop/shop_UI_android.fbm/shop_05_gun3_up") as Texture2D;
		gunModel4Tex_up=Resources.Load("Shop/shop_UI_android.fbm/shop_05_gun4_up") as Texture2D;
		//////////////////////////////////////////
		//////////////////On_Tex//////////////////
		gun1Tex_on = Resources.Load("UI/BT/game_UI_gunBT_01_on") as Texture2D;
		gun2Tex_on = Resources.Load("UI/BT/game_UI_gunBT_02_on") as Texture2D;
		gun3Tex_on = Resources.Load("UI/BT/game_UI_gunBT_03_on") as Texture2D;
		gun4Tex_on = Resources.Load("UI/BT/game_UI_gunBT_04_on") as Texture2D;
		hpTex_on = Resources.Load("Shop/shop_UI_android.fbm/shop_UI_armorBT_on") as Texture2D;
		
		mainTex=Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_main") as Texture2D;
		nextTex=Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_next") as Texture2D;
		upgradeTex=Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_upgrade") as Texture2D;
		buygoldTex=Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_cashshop") as Texture2D;
		att2Tex=Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_x2") as Texture2D;
		cool2Tex=Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_max") as Texture2D;
		
		mainTex_on=Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_main_on") as Texture2D;
		nextTex_on=Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_next_on") as Texture2D;
		upgradeTex_on=Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_upgrade_on") as Texture2D;
		buygoldTex_on=Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_cashshop_on") as Texture2D;
		att2Tex_on=Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_x2_on") as Texture2D;
		cool2Tex_on=Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_max_on") as Texture2D;
		upgradeTex_lock=Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_upgrade_lock") as Texture2D;
		
		//////////////////////////////////////////
		
		main.renderer.material.SetTexture("_MainTex",mainTex);	
		next.renderer.material.SetTexture("_MainTex",nextTex);
		buygold.renderer.material.SetTexture("_MainTex",buygoldTex);	
		att2.renderer.material.SetTexture("_MainTex",att2Tex);	
		cool2.renderer.material.SetTexture("_MainTex",cool2Tex);
		
		HSFile.FileRead();
		
		// The point counter shows 0 in gameMode 3, point_Infinity in gameMode 2, and
		// UserInfo.point otherwise.
		if(UserInfo.gameMode==3)
		{
			HSNumber.setNumber(number,pointNumber,0,new Vector3(-2.04f,2.145f,9.5f),0.1f,1);
		}
		else if(UserInfo.gameMode==2)
		{
			HSNumber.setNumber(number,pointNumber,UserInfo.point_Infinity,new Vector3(-2.04f,2.145f,9.5f),0.1f,1);
		}
		else
		{
			HSNumber.setNumber(number,pointNumber,UserInfo.point,new Vector3(-2.04f,2.145f,9.5f),0.1f,1);
		}
		HSNumber.setNumber(number,moneyNumber,UserInfo.money,new Vector3(-2.04f,1.8f,9.5f),0.1f,1);
		
		HSNumber.setNumber(number,autoLevelNumber,UserInfo.healSpeed,new Vector3(0.7f,1.87f,9.5f),0.1f,1);
		
		// Gun 1 at level L shows (L+1)*200, and (L+2)*200 as the next price; level 0 shows 200 and
		// 400. The next price is drawn only below level 49, and at level 50 the button is locked
		// instead.
		if(UserInfo.weapon_1_Level<maxWeaponLevel)
		{
			HSNumber.setNumber(numberYellow,needMoneyNumber,(UserInfo.weapon_1_Level+1)*priceLevel1,new Vector3(-0.5f,-0.87f,9.5f),0.2f,-1,new Vector3(0.13f,0.2f,1));
			if(UserInfo.weapon_1_Level<maxWeaponLevel-1)
			{
				HSNumber.setNumber(numberYellow,needNextMoneyNumber,(UserInfo.weapon_1_Level+2)*priceLevel1,new Vector3(-0.93f,-1.29f,9.5f),0.1f,-1);
			}
			if((UserInfo.weapon_1_Level+1)*priceLevel1<=UserInfo.money)
			{
				upgrade.renderer.material.SetTexture("_MainTex",upgradeTex);	
				isUpgradeAble = true;
			}
			else
			{
				upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
				isUpgradeAble = false;
			}
		}
		else
		{
			HSNumber.delNumber(needNextMoneyNumber);
			/////////lock/////////
			upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);
			isUpgradeAble = false;
		}
		
		HSNumber.setNumber(number,crrHpNumber,UserInfo.crrHp,new Vector3(1.72f,2.087f,9.5f),0.1f,1,new Vector3(0.05f,0.07f,1));
		HSNumber.setNumber(number,maxHpNumber,UserInfo.maxHp,new Vector3(1.45f,2.087f,9.5f),0.1f,-1,new Vector3(0.05f,0.07f,1));
		
		moveLevelButton(UserInfo.weapon_1_Level);
		
		gunLock1 = GameObject.Find("/Shop/GunLock2");
		gunLock2 = GameObject.Find("/Shop/GunLock3");
		gunLock3 = GameObject.Find("/Shop/GunLock4");
		
		// The three lock overlays lift one per stage. Below stage 2 all three show, stage 2 hides
		// the first, stage 3 hides the first two, and stage 4 or above hides all of them.
		if(UserInfo.stage < 2)
		{
			gunLock1.active = true;
			gunLock2.active = true;
			gunLock3.active = true;
		}
		else if(UserInfo.stage < 3)
		{
			gunLock1.active = false;
			gunLock2.active = true;
			gunLock3.active = true;
		}
		else if(UserInfo.stage < 4)
		{
			gunLock1.active = false;
			gunLock2.active = false;
			gunLock3.active = true;
		}
		else
		{
			gunLock1.active = false;
			gunLock2.active = false;
			gunLock3.active = false;
		}
		
		// Filled at the end of Awake. Only the tab handlers in Update read it.
		barPosition = new float[]{1.21658f,0.59f,-0.027612f,-0.65726f,-1.3924f};

		Wave.fadeInInitial ();
		
		//cool2 버튼 비활성화
		cool2.active = false;
		
		// Matches the gun 1 tab the shop opens on.
		checkX2Image(0);
	}
	
	/// <summary>
	/// A release is handled before a press in the same frame. On release, every button goes back to
	/// its normal texture; locked buttons stay locked through the flags. Then the hit button's
	/// action runs. On press, the hit button gets its _on texture and selectSound is spawned.
	/// </summary>
	void Update()
	{
		if(Input.GetMouseButtonUp(0))
		{
			next.renderer.material.SetTexture("_MainTex",nextTex);
			if(isUpgradeAble)
			{
				upgrade.renderer.material.SetTexture("_MainTex",upgradeTex);
			}
			att2.renderer.material.SetTexture("_MainTex",att2Tex);
			cool2.renderer.material.SetTexture("_MainTex",cool2Tex);
			main.renderer.material.SetTexture("_MainTex",mainTex);
			buygold.renderer.material.SetTexture("_MainTex",buygoldTex);
			
			if(isButton1Able)
			{
				hpButton1.renderer.material.SetTexture("_MainTex",hpUpgradeTex);
			}
			if(isButton2Able)
			{
				hpButton2.renderer.material.SetTexture("_MainTex",hpUpgradeTex);
			}
			if(isButton3Able)
			{
				hpButton3.renderer.material.SetTexture("_MainTex",hpRepairTex);
			}
			
			// Only colliders within 10 units along the pointer ray count, and the first one hit
			// decides the action by its tag.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit,10))
			{
				if(hit.collider.gameObject.CompareTag("UI_Next")) //next
				{
					// GameState becomes 15 in gameMode 3 and 0 in gameMode 2. Otherwise it becomes
					// 0, except at stage 6 of gameMode 0, which calls wave.EndCutScene and sets
					// 11.
					if(UserInfo.gameMode == 3)
					{
						wave.GameState = 15; //15
					}
					else if(UserInfo.gameMode == 2)
					{
						wave.GameState = 0;
					}
					else
					{
						if(UserInfo.stage==6 && UserInfo.gameMode==0)
						{	
							wave.EndCutScene();
							wave.GameState = 11;
						}
						else
						{
							wave.GameState = 0;
						}
					}
					
					// Every number array goes through delNumber before Destroy. The main-menu
					// branch releases the same list.
					HSNumber.delNumber(pointNumber);
					HSNumber.delNumber(moneyNumber);
					
					HSNumber.delNumber(autoLevelNumber);
					HSNumber.delNumber(needMoneyNumber);
					HSNumber.delNumber(needNextMoneyNumber);
					
					HSNumber.delNumber(crrGunLevelNumber);
					
					HSNumber.delNumber(crrHpNumber);
					HSNumber.delNumber(maxHpNumber);
					
					delHpCenterNumber();
					
					Destroy(this.gameObject);
				}
				else if(hit.collider.gameObject.CompareTag("UI_UpGradeButton")) //upgrade
				{
					// A purchase runs only while the button is unlocked, and the inner checks
					// repeat the level and money tests. All four cases follow one pattern: pay
					// (L+1)*price, raise the level, animate the gun image, then redraw the prices
					// and relock the button if the new price is out of reach.
					if(isUpgradeAble)
					{
						switch(selectGun)
						{
						case 0:
							if(UserInfo.weapon_1_Level<maxWeaponLevel)
							{
								// Example: level 3 costs 4*200 = 800. With 1000 money, the player
								// is left with 200, the level becomes 4, and the next price of
								// 5*200 = 1000 locks the button.
								if(UserInfo.money-(UserInfo.weapon_1_Level+1)*priceLevel1 >= 0)
								{
									UserInfo.money -= (UserInfo.weapon_1_Level+1)*priceLevel1;
									UserInfo.weapon_1_Level++;
									
									// Makes the _up image persist if this gun's tab is chosen
									// again during this visit.
									isGun1Up = true;
									
									gunImage.renderer.material.SetTexture("_MainTex",gunModel1Tex_up);
								
									Hashtable hash=new Hashtable();
									hash.Add("time",0.2f);
									hash.Add("scale", new Vector3(1.4f,1.4f,1));
									hash.Add("easetype", "spring");
									
									iTween.ScaleFrom(gunImage,hash);
									
									Instantiate(moneyAni,new Vector3(-0.1f,-0.9f,9.7f),Quaternion.Euler(0, 0, 0));	
									
									Instantiate(goldSound);
								}
								// Runs whether or not a purchase happened, so the price and lock
								// state always match the current level and money.
								if(UserInfo.weapon_1_Level<maxWeaponLevel)
								{
									HSNumber.updateNumber(numberYellow,needMoneyNumber,(UserInfo.weapon_1_Level+1)*priceLevel1,new Vector3(-0.5f,-0.87f,9.5f),0.2f,-1,new Vector3(0.13f,0.2f,1));
									
									if((UserInfo.weapon_1_Level+1)*priceLevel1<=UserInfo.money)
									{
										upgrade.renderer.material.SetTexture("_MainTex",upgradeTex);	
										isUpgradeAble = true;
									}
									else
									{
										upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
										isUpgradeAble = false;
									}
									
									// Level 49 is the last level with a step after the next one,
									// so from 49 on the small next-price number is deleted.
									if((UserInfo.weapon_1_Level<maxWeaponLevel-1))
									{
										HSNumber.updateNumber(numberYellow,needNextMoneyNumber,(UserInfo.weapon_1_Level+2)*priceLevel1,new Vector3(-0.93f,-1.29f,9.5f),0.1f,-1);
									}
									else
									{
										HSNumber.delNumber(needNextMoneyNumber);
									}
								}
								else
								{
									// The level has just reached the cap: the price is removed and
									// the button locked.
									upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
									HSNumber.delNumber(needMoneyNumber);
									isUpgradeAble = false;
								}
								
								
								// The level marker and gauges are redrawn for the new level even
								// when no purchase was made.
								moveLevelButton(UserInfo.weapon_1_Level);
								upDateGage(1);
							}
							else
							{
								upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
								isUpgradeAble = false;
							}
							break;
						// Cases 1 to 3 repeat case 0 with weapon_2 to weapon_4 and priceLevel2 to
						// priceLevel4 (400, 700, 1000).
						case 1:
							if(UserInfo.weapon_2_Level<maxWeaponLevel)
							{
								if(UserInfo.money-(UserInfo.weapon_2_Level+1)*priceLevel2 >= 0)
								{
									UserInfo.money -= (UserInfo.weapon_2_Level+1)*priceLevel2;
									UserInfo.weapon_2_Level++;
									
									isGun2Up = true;
									
									gunImage.renderer.material.SetTexture("_MainTex",gunModel2Tex_up);
								
									Hashtable hash=new Hashtable();
									hash.Add("time",0.2f);
									hash.Add("scale", new Vector3(1.4f,1.4f,1));
									hash.Add("easetype", "spring");
									
									iTween.ScaleFrom(gunImage,hash);
									
									Instantiate(moneyAni,new Vector3(-0.1f,-0.9f,9.8f),Quaternion.Euler(0, 0, 0));
									Instantiate(goldSound);
								}
								
								if(UserInfo.weapon_2_Level<maxWeaponLevel)
								{
									HSNumber.updateNumber(numberYellow,needMoneyNumber,(UserInfo.weapon_2_Level+1)*priceLevel2,new Vector3(-0.5f,-0.87f,9.5f),0.2f,-1,new Vector3(0.13f,0.2f,1));
									
									if((UserInfo.weapon_2_Level+1)*priceLevel2<=UserInfo.money)
									{
										upgrade.renderer.material.SetTexture("_MainTex",upgradeTex);	
										isUpgradeAble = true;
									}
									else
									{
										upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
										isUpgradeAble = false;
									}
									
									if((UserInfo.weapon_2_Level<maxWeaponLevel-1))
									{
										HSNumber.updateNumber(numberYellow,needNextMoneyNumber,(UserInfo.weapon_2_Level+2)*priceLevel2,new Vector3(-0.93f,-1.29f,9.5f),0.1f,-1);
									}
									else
									{
										HSNumber.delNumber(needNextMoneyNumber);
									}
								}
								else
								{
									upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
									HSNumber.delNumber(needMoneyNumber);
									isUpgradeAble = false;
								}
								
								moveLevelButton(UserInfo.weapon_2_Level);
								upDateGage(2);
							}
							else
							{
								upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
								isUpgradeAble = false;
							}
							break;
						case 2:
							if(UserInfo.weapon_3_Level<maxWeaponLevel)
							{
								if(UserInfo.money-(UserInfo.weapon_3_Level+1)*priceLevel3 >= 0)
								{
									UserInfo.money -= (UserInfo.weapon_3_Level+1)*priceLevel3;
									UserInfo.weapon_3_Level++;
									
									isGun3Up = true;
									
									gunImage.renderer.material.SetTexture("_MainTex",gunModel3Tex_up);
								
									Hashtable hash=new Hashtable();
									hash.Add("time",0.2f);
									hash.Add("scale", new Vector3(1.4f,1.4f,1));
									hash.Add("easetype", "spring");
									
									iTween.ScaleFrom(gunImage,hash);
									
									Instantiate(moneyAni,new Vector3(-0.1f,-0.9f,9.8f),Quaternion.Euler(0, 0, 0));	
									Instantiate(goldSound);
								}
								
								if(UserInfo.weapon_3_Level<maxWeaponLevel)
								{
									HSNumber.updateNumber(numberYellow,needMoneyNumber,(UserInfo.weapon_3_Level+1)*priceLevel3,new Vector3(-0.5f,-0.87f,9.5f),0.2f,-1,new Vector3(0.13f,0.2f,1));
									
									if((UserInfo.weapon_3_Level+1)*priceLevel3<=UserInfo.money)
									{
										upgrade.renderer.material.SetTexture("_MainTex",upgradeTex);	
										isUpgradeAble = true;
									}
									else
									{
										upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
										isUpgradeAble = false;
									}
									
									if((UserInfo.weapon_3_Level<maxWeaponLevel-1))
									{
										HSNumber.updateNumber(numberYellow,needNextMoneyNumber,(UserInfo.weapon_3_Level+2)*priceLevel3,new Vector3(-0.93f,-1.29f,9.5f),0.1f,-1);
									}
									else
									{
										HSNumber.delNumber(needNextMoneyNumber);
									}
								}
								else
								{
									upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
									HSNumber.delNumber(needMoneyNumber);
									isUpgradeAble = false;
								}
								
								moveLevelButton(UserInfo.weapon_3_Level);
								upDateGage(3);
							}
							else
							{
								upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
								isUpgradeAble = false;
							}
							break;
						case 3:
							if(UserInfo.weapon_4_Level<maxWeaponLevel)
							{
								if(UserInfo.money-(UserInfo.weapon_4_Level+1)*priceLevel4 >= 0)
								{
									UserInfo.money -= (UserInfo.weapon_4_Level+1)*priceLevel4;
									UserInfo.weapon_4_Level++;
									
									isGun4Up = true;
									
									gunImage.renderer.material.SetTexture("_MainTex",gunModel4Tex_up);
								
									Hashtable hash=new Hashtable();
									hash.Add("time",0.2f);
									hash.Add("scale", new Vector3(1.4f,1.4f,1));
									hash.Add("easetype", "spring");
									
									iTween.ScaleFrom(gunImage,hash);
									
									Instantiate(moneyAni,new Vector3(-0.1f,-0.9f,9.8f),Quaternion.Euler(0, 0, 0));	
									Instantiate(goldSound);
								}
								
								if(UserInfo.weapon_4_Level<maxWeaponLevel)
								{
									HSNumber.updateNumber(numberYellow,needMoneyNumber,(UserInfo.weapon_4_Level+1)*priceLevel4,new Vector3(-0.5f,-0.87f,9.5f),0.2f,-1,new Vector3(0.13f,0.2f,1));
									
									if((UserInfo.weapon_4_Level+1)*priceLevel4<=UserInfo.money)
									{
										upgrade.renderer.material.SetTexture("_MainTex",upgradeTex);	
										isUpgradeAble = true;
									}
									else
									{
										upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
										isUpgradeAble = false;
									}
									
									if((UserInfo.weapon_4_Level<maxWeaponLevel-1))
									{
										HSNumber.updateNumber(numberYellow,needNextMoneyNumber,(UserInfo.weapon_4_Level+2)*priceLevel4,new Vector3(-0.93f,-1.29f,9.5f),0.1f,-1);
									}
									else
									{
										HSNumber.delNumber(needNextMoneyNumber);
									}
								}
								else
								{
									upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
									HSNumber.delNumber(needMoneyNumber);
									isUpgradeAble = false;
								}
								
								moveLevelButton(UserInfo.weapon_4_Level);
								upDateGage(4);
							}
							else
							{
								upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
								isUpgradeAble = false;
							}
							break;
						}	
						
						//numbering.
						HSNumber.updateNumber(number,moneyNumber,UserInfo.money,new Vector3(-2.04f,1.8f,9.5f),0.1f,1);			
						
						// Money is redrawn and HSFile.FileWrite is called after every upgrade
						// release that passed isUpgradeAble, even when no money changed.
						HSFile.FileWrite();
					}
				}
				else if(hit.collider.gameObject.CompareTag("UI_CashShop")) //cashshop
				{
					// Spawns the cashShop prefab; this shop stays active behind it.
					Instantiate(cashShop);
				}
				else if(hit.collider.gameObject.CompareTag("UI_Repair")) //repair
				{
				}
				else if(hit.collider.gameObject.CompareTag("UI_HpCenter"))
				{
					// Brings the HP panel forward to z 9.6 and disables weapon upgrading while the
					// panel is shown.
					hpCenter.transform.position=new Vector3(hpCenter.transform.position.x,hpCenter.transform.position.y ,9.6f);
					//numbering.
					upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
					isUpgradeAble = false;
					
					// Index 4 is the HP tab's entry in barPosition. checkPossibleUpgrade then
					// applies the HP locks and draws the HP prices.
					selectGun=4;
					checkPossibleUpgrade();
					
					moveBar(selectGun);
				}
				else if(hit.collider.gameObject.CompareTag("UI_Gun1"))
				{
					// Gun 1 hides cool2, and guns 2 to 4 show it. Each gun tab deletes the
					// HP-panel prices, moves the panel to z -8.5, then redraws the image, title,
					// price, next price, level marker, bar and gauges for its gun.
					cool2.active = false;
					
					delHpCenterNumber();
					
					
					hpCenter.transform.position=new Vector3(hpCenter.transform.position.x,hpCenter.transform.position.y,-8.5f);
					
					selectGun = 0;
					checkX2Image(selectGun);
					//Image
					if(isGun1Up)
					{
						gunImage.renderer.material.SetTexture("_MainTex",gunModel1Tex_up);
					}
					else
					{
						gunImage.renderer.material.SetTexture("_MainTex",gunModel1Tex);
					}
					//Text
					gunText.renderer.material.SetTexture("_MainTex",Resources.Load("Shop/shop_UI_android_sel.fbm/shop_05_gun1_title") as Texture2D);	
					
					if(UserInfo.weapon_1_Level<maxWeaponLevel)
					{
						HSNumber.updateNumber(numberYellow,needMoneyNumber,(UserInfo.weapon_1_Level+1)*priceLevel1,new Vector3(-0.5f,-0.87f,9.5f),0.2f,-1,new Vector3(0.13f,0.2f,1));
						
						if((UserInfo.weapon_1_Level+1)*priceLevel1<=UserInfo.money)
						{
							upgrade.renderer.material.SetTexture("_MainTex",upgradeTex);	
							isUpgradeAble = true;
						}
						else
						{
							upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
							isUpgradeAble = false;
						}
					}
					else
					{
						HSNumber.delNumber(needMoneyNumber);
						upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
						isUpgradeAble = false;
					}
					
					moveLevelButton(UserInfo.weapon_1_Level);
					
					if(UserInfo.weapon_1_Level<maxWeaponLevel-1)
					{
						HSNumber.updateNumber(numberYellow,needNextMoneyNumber,(UserInfo.weapon_1_Level+2)*priceLevel1,new Vector3(-0.93f,-1.29f,9.5f),0.1f,-1);
					}
					else
					{
						HSNumber.delNumber(needNextMoneyNumber);
					}

					moveBar(selectGun);
					
					upDateGage(1);
				}
				else if(hit.collider.gameObject.CompareTag("UI_Gun2"))
				{
					cool2.active = true;
					
					delHpCenterNumber();
					
					hpCenter.transform.position=new Vector3(hpCenter.transform.position.x,hpCenter.transform.position.y ,-8.5f);

					selectGun = 1;
					checkX2Image(selectGun);
					//Image
					if(isGun2Up)
					{
						gunImage.renderer.material.SetTexture("_MainTex",gunModel2Tex_up);
					}
					else
					{
						gunImage.renderer.material.SetTexture("_MainTex",gunModel2Tex);
					}
					//Text
					gunText.renderer.material.SetTexture("_MainTex",Resources.Load("Shop/shop_UI_android_sel.fbm/shop_05_gun2_title") as Texture2D);
					
					if(UserInfo.weapon_2_Level<maxWeaponLevel)
					{
						HSNumber.updateNumber(numberYellow,needMoneyNumber,(UserInfo.weapon_2_Level+1)*priceLevel2,new Vector3(-0.5f,-0.87f,9.5f),0.2f,-1,new Vector3(0.13f,0.2f,1));
					
						if((UserInfo.weapon_2_Level+1)*priceLevel2<=UserInfo.money)
						{
							upgrade.renderer.material.SetTexture("_MainTex",upgradeTex);	
							isUpgradeAble = true;
						}
						else
						{
							upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
							isUpgradeAble = false;
						}
					}
					else
					{
						HSNumber.delNumber(needMoneyNumber);
						upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
						isUpgradeAble = false;
					}
					
					moveLevelButton(UserInfo.weapon_2_Level);
					
					if(UserInfo.weapon_2_Level<maxWeaponLevel-1)
					{
						HSNumber.updateNumber(numberYellow,needNextMoneyNumber,(UserInfo.weapon_2_Level+2)*priceLevel2,new Vector3(-0.93f,-1.29f,9.5f),0.1f,-1);
					}
					else
					{
						HSNumber.delNumber(needNextMoneyNumber);
					}

					
					moveBar(selectGun);
					
					upDateGage(2);
				}
				else if(hit.collider.gameObject.CompareTag("UI_Gun3"))
				{
					cool2.active = true;
					
					delHpCenterNumber();
					
					hpCenter.transform.position=new Vector3(hpCenter.transform.position.x,hpCenter.transform.position.y ,-8.5f);

					selectGun = 2;
					checkX2Image(selectGun);
					moveLevelButton(UserInfo.weapon_3_Level);
					
					
					//Image
					if(isGun3Up)
					{
						gunImage.renderer.material.SetTexture("_MainTex",gunModel3Tex_up);
					}
					else
					{
						gunImage.renderer.material.SetTexture("_MainTex",gunModel3Tex);
					}
					//Text
					gunText.renderer.material.SetTexture("_MainTex",Resources.Load("Shop/shop_UI_android_sel.fbm/shop_05_gun3_title") as Texture2D);
					
					if(UserInfo.weapon_3_Level<maxWeaponLevel)
					{
						HSNumber.updateNumber(numberYellow,needMoneyNumber,(UserInfo.weapon_3_Level+1)*priceLevel3,new Vector3(-0.5f,-0.87f,9.5f),0.2f,-1,new Vector3(0.13f,0.2f,1));
					
						if((UserInfo.weapon_3_Level+1)*priceLevel3<=UserInfo.money)
						{
							upgrade.renderer.material.SetTexture("_MainTex",upgradeTex);	
							isUpgradeAble = true;
						}
						else
						{
							upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
							isUpgradeAble = false;
						}
					}
					else
					{
						HSNumber.delNumber(needMoneyNumber);
						upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
						isUpgradeAble = false;
					}
					
					if(UserInfo.weapon_3_Level<maxWeaponLevel-1)
					{
						HSNumber.updateNumber(numberYellow,needNextMoneyNumber,(UserInfo.weapon_3_Level+2)*priceLevel3,new Vector3(-0.93f,-1.29f,9.5f),0.1f,-1);
					}
					else
					{
						HSNumber.delNumber(needNextMoneyNumber);
					}

					moveBar(selectGun);
					
					upDateGage(3);
				}
				else if(hit.collider.gameObject.CompareTag("UI_Gun4"))
				{
					cool2.active = true;
					
					delHpCenterNumber();
					
					hpCenter.transform.position=new Vector3(hpCenter.transform.position.x,hpCenter.transform.position.y ,-8.5f);

					selectGun = 3;
					checkX2Image(selectGun);
					//Image
					if(isGun4Up)
					{
						gunImage.renderer.material.SetTexture("_MainTex",gunModel4Tex_up);
					}
					else
					{
						gunImage.renderer.material.SetTexture("_MainTex",gunModel4Tex);
					}
					//Text
					gunText.renderer.material.SetTexture("_MainTex",Resources.Load("Shop/shop_UI_android_sel.fbm/shop_05_gun4_title") as Texture2D);
					
					if(UserInfo.weapon_4_Level<maxWeaponLevel)
					{
						HSNumber.updateNumber(numberYellow,needMoneyNumber,(UserInfo.weapon_4_Level+1)*priceLevel4,new Vector3(-0.5f,-0.87f,9.5f),0.2f,-1,new Vector3(0.13f,0.2f,1));
					
						if((UserInfo.weapon_4_Level+1)*priceLevel4<=UserInfo.money)
						{
							upgrade.renderer.material.SetTexture("_MainTex",upgradeTex);	
							isUpgradeAble = true;
						}
						else
						{
							upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
							isUpgradeAble = false;
						}
					}
					else
					{
						HSNumber.delNumber(needMoneyNumber);
						upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_lock);	
						isUpgradeAble = false;
					}
					
					if(UserInfo.weapon_4_Level<maxWeaponLevel-1)
					{
						HSNumber.updateNumber(numberYellow,needNextMoneyNumber,(UserInfo.weapon_4_Level+2)*priceLevel4,new Vector3(-0.93f,-1.29f,9.5f),0.1f,-1);
					}
					else
					{
						HSNumber.delNumber(needNextMoneyNumber);
					}
					
					moveLevelButton(UserInfo.weapon_4_Level);
					moveBar(selectGun);
					upDateGage(4);
				}
				else if(hit.collider.gameObject.CompareTag("UI_1"))
				{
					if(isButton1Able)
					{
						// Same formula as in checkPossibleUpgrade: at maxHp 1000 the player pays
						// 200 and maxHp becomes 1100.
						int temp = UserInfo.maxHp/100-9;
						int needMoney =temp*priceHP;
						if(UserInfo.maxHp<maxHpLimit && UserInfo.money>=needMoney)
						{
							UserInfo.maxHp+=100;
							// Buying max HP also refills HP: crrHp and the robot's Hp both become
							// the new maximum.
							zRobotScript.Hp=UserInfo.crrHp=UserInfo.maxHp;
							UserInfo.money-=needMoney;
							//numbering.
							checkPossibleUpgrade();
							HSNumber.updateNumber(number,moneyNumber,UserInfo.money,new Vector3(-2.04f,1.8f,9.5f),0.1f,1);
							
							HSFile.FileWrite();
							
							// The bar returns to full width, because crrHp now equals maxHp.
							Vector3 temp1=hpBar.transform.localScale;
							temp1.x = (float)UserInfo.crrHp/(float)UserInfo.maxHp;
							hpBar.transform.localScale=temp1;
							Instantiate(moneyAni,new Vector3(0.96f,0.95f,9.8f),Quaternion.Euler(0, 0, 0));
							
							Instantiate(goldSound);
						}
					}
				}
				else if(hit.collider.gameObject.CompareTag("UI_2"))
				{
					if(isButton2Able)
					{
						// At healSpeed 5 the player pays 5000 and healSpeed becomes 6.
						int needMoney = UserInfo.healSpeed*priceHS;
						if(UserInfo.healSpeed < maxHealSpeed && UserInfo.money>=needMoney)
						{
							UserInfo.healSpeed++;
							UserInfo.money-=needMoney;
							//numbering.
							checkPossibleUpgrade();
							HSNumber.updateNumber(number,moneyNumber,UserInfo.money,new Vector3(-2.04f,1.8f,9.5f),0.1f,1);
							
							HSFile.FileWrite();
							
							Instantiate(moneyAni,new Vector3(0.96f,0.04f,9.8f),Quaternion.Euler(0, 0, 0));
							
							Instantiate(goldSound);
						}
					}
				}
				else if(hit.collider.gameObject.CompareTag("UI_3"))
				{
					if(isButton3Able)
					{
						// Repair pays maxHp/10 and sets crrHp and the robot's Hp to maxHp; at
						// maxHp 1200 it costs 120.
						int needMoney = UserInfo.maxHp/10;
						if(UserInfo.money>=needMoney)
						{
							UserInfo.crrHp=UserInfo.maxHp;
							zRobotScript.Hp=UserInfo.maxHp;
							UserInfo.money-=needMoney;
							//numbering.
							checkPossibleUpgrade();
							HSNumber.updateNumber(number,moneyNumber,UserInfo.money,new Vector3(-2.04f,1.8f,9.5f),0.1f,1);
							
							HSFile.FileWrite();
							
							Vector3 temp1=hpBar.transform.localScale;
							temp1.x = (float)UserInfo.crrHp/(float)UserInfo.maxHp;
							hpBar.transform.localScale=temp1;
							
							Instantiate(moneyAni,new Vector3(0.96f,-0.89f,9.8f),Quaternion.Euler(0, 0, 0));
							
							Instantiate(goldSound);
						}
					}
				}
				else if(hit.collider.gameObject.CompareTag("UI_Button1"))
				{
					// The selected tab index is passed as the popup's spawn x coordinate.
					Instantiate(att2PopUp,new Vector3(selectGun,0,0),Quaternion.Euler(0, 0, 0));
				}
				else if(hit.collider.gameObject.CompareTag("UI_Button2"))
				{
					// Same as above: the selected tab index is passed as the cool2 popup's spawn x
					// coordinate.
					Instantiate(cool2PopUp,new Vector3(selectGun,0,0),Quaternion.Euler(0, 0, 0));
				}
				else if(hit.collider.gameObject.CompareTag("UI_MAINMENU"))
				{
					// The main-menu button sets GameState 11 regardless of mode, then tears down
					// the same way as the Next branch.
					wave.GameState = 11;
					
					HSNumber.delNumber(pointNumber);
					HSNumber.delNumber(moneyNumber);
					
					HSNumber.delNumber(autoLevelNumber);
					HSNumber.delNumber(needMoneyNumber);
					HSNumber.delNumber(needNextMoneyNumber);
					
					HSNumber.delNumber(crrGunLevelNumber);
					
					HSNumber.delNumber(crrHpNumber);
					HSNumber.delNumber(maxHpNumber);
					
					delHpCenterNumber();
					
					Destroy(this.gameObject);
				}
			}
		}
		
		// Gives press feedback only; the actions wait for the release. A tab press puts the
		// touched tab on its _on texture and every other tab on its normal texture, and the
		// release block does not reset that tab highlight.
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit,10))
			{
				if(hit.collider.gameObject.CompareTag("UI_Next")) //next
				{
					next.renderer.material.SetTexture("_MainTex",nextTex_on);
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_UpGradeButton")) //upgrade
				{
					// A locked upgrade button keeps its lock texture but still plays the select
					// sound.
					if(isUpgradeAble)
					{
						upgrade.renderer.material.SetTexture("_MainTex",upgradeTex_on);
					}
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_CashShop")) //cashshop
				{
					buygold.renderer.material.SetTexture("_MainTex",buygoldTex_on);
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_Repair")) //repair
				{
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_HpCenter"))
				{
					gun1.renderer.material.SetTexture("_MainTex",gun1Tex);
					gun2.renderer.material.SetTexture("_MainTex",gun2Tex);
					gun3.renderer.material.SetTexture("_MainTex",gun3Tex);
					gun4.renderer.material.SetTexture("_MainTex",gun4Tex);
					hp.renderer.material.SetTexture("_MainTex",hpTex_on);
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_Gun1"))
				{
					gun1.renderer.material.SetTexture("_MainTex",gun1Tex_on);
					gun2.renderer.material.SetTexture("_MainTex",gun2Tex);
					gun3.renderer.material.SetTexture("_MainTex",gun3Tex);
					gun4.renderer.material.SetTexture("_MainTex",gun4Tex);
					hp.renderer.material.SetTexture("_MainTex",hpTex);
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_Gun2"))
				{
					gun1.renderer.material.SetTexture("_MainTex",gun1Tex);
					gun2.renderer.material.SetTexture("_MainTex",gun2Tex_on);
					gun3.renderer.material.SetTexture("_MainTex",gun3Tex);
					gun4.renderer.material.SetTexture("_MainTex",gun4Tex);
					hp.renderer.material.SetTexture("_MainTex",hpTex);
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_Gun3"))
				{
					gun1.renderer.material.SetTexture("_MainTex",gun1Tex);
					gun2.renderer.material.SetTexture("_MainTex",gun2Tex);
					gun3.renderer.material.SetTexture("_MainTex",gun3Tex_on);
					gun4.renderer.material.SetTexture("_MainTex",gun4Tex);
					hp.renderer.material.SetTexture("_MainTex",hpTex);
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_Gun4"))
				{
					gun1.renderer.material.SetTexture("_MainTex",gun1Tex);
					gun2.renderer.material.SetTexture("_MainTex",gun2Tex);
					gun3.renderer.material.SetTexture("_MainTex",gun3Tex);
					gun4.renderer.material.SetTexture("_MainTex",gun4Tex_on);
					hp.renderer.material.SetTexture("_MainTex",hpTex);
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_MAINMENU"))
				{
					main.renderer.material.SetTexture("_MainTex",mainTex_on);
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_Button1"))
				{
					att2.renderer.material.SetTexture("_MainTex",att2Tex_on);
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_Button2"))
				{
					cool2.renderer.material.SetTexture("_MainTex",cool2Tex_on);
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_1"))
				{
					if(isButton1Able)
					{
						hpButton1.renderer.material.SetTexture("_MainTex",hpUpgradeTex_on);
					}
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_2"))
				{
					if(isButton2Able)
					{
						hpButton2.renderer.material.SetTexture("_MainTex",hpUpgradeTex_on);
					}
					Instantiate(selectSound);
				}
				else if(hit.collider.gameObject.CompareTag("UI_3"))
				{
					if(isButton3Able)
					{
						hpButton3.renderer.material.SetTexture("_MainTex",hpRepairTex_on);
					}
					Instantiate(selectSound);
				}
			}
		}
	}
}
