using UnityEngine;

/// <summary>
/// Runs the waves. State 0 (and 15 in survival) starts a wave, 1 runs it for waveTime seconds and
/// then opens the shop, 2 waits in the shop, 11 clears the wave for the main menu, which is 100.
/// </summary>
public class Wave : MonoBehaviour {
	public GameObject shop;
	public GameObject endingCutScene;
	public float waveTime = 30.0f;
	
	int gameState = 0;
	bool isGameOver = false;
	int point;
	int money;
	int jewelStone;
	int powerStone;
	float crrWaveTime;
	
	ZRobot zRobotScript;
	
	public int GameState
	{
		get { return gameState; }
		set { gameState = value; }
	}
	
	public bool IsGameOver
	{
		get { return isGameOver; }
		set { isGameOver = value; }
	}
	
	public int GetPoint
	{
		get { return point; }
		set { point = value; }
	}
	
	public int GetMoney
	{
		get { return money; }
		set { money = value; }
	}
	
	public int GetJewelStone
	{
		get { return jewelStone; }
		set { jewelStone = value; }
	}
	
	public int GetPowerStone
	{
		get { return powerStone; }
		set { powerStone = value; }
	}
	
	void Awake () {
		zRobotScript = GameObject.Find("ZROBOT").GetComponent<ZRobot>();
		zRobotScript.WaveScript = this;
		setRobot();
	}
	
	/// <summary>
	/// Shot interval and heat limit per gun from the player's upgrades. An interval is 0.04 s
	/// shorter for each cell of the shop's speed gauge; gun 1 never overheats, and cooling x2
	/// doubles a limit.
	/// </summary>
	void setRobot()
	{
		zRobotScript.AttSpeed4 = new float[]{
			0.2f,
			0.6f - 0.04f * (3 + UserInfo.weapon_2_Level / 10),
			0.6f - 0.04f * (5 + UserInfo.weapon_3_Level / 10),
			0.6f - 0.04f * (4 + UserInfo.weapon_4_Level / 10),
		};
		zRobotScript.GunHeatingTimeFixed = new float[]{
			float.MaxValue,
			heatLimit(UserInfo.coollingLevel2),
			heatLimit(UserInfo.coollingLevel3),
			heatLimit(UserInfo.coollingLevel4),
		};
	}
	
	float heatLimit(int coollingLevel)
	{
		if(coollingLevel == 2){
			return 6.0f;
		}
		return 3.0f;
	}
	
	// Update is called once per frame
	void Update () {
		switch(gameState){
		case 0:
		case 15:
			startWave();
			break;
		case 1:
			if(!isGameOver){
				crrWaveTime += Time.deltaTime;
				if(crrWaveTime >= waveTime){
					endWave();
				}
			}
			break;
		case 11:
			ClearWave();
			gameState = 100;
			break;
		}
	}
	
	void startWave()
	{
		point = 0;
		money = 0;
		jewelStone = 0;
		powerStone = 0;
		crrWaveTime = 0;
		isGameOver = false;
		zRobotScript.IsControl = true;
		setRobot();
		zRobotScript.mainUI.UpDateHp();
		zRobotScript.UpDateHpBar();
		zRobotScript.mainUI.setUIPointMoney();
		gameState = 1;
	}
	
	void endWave()
	{
		if(UserInfo.gameMode == 2){
			UserInfo.point_Infinity += point;
		}else if(UserInfo.gameMode == 3){
			UserInfo.point_Survival += point;
		}else{
			UserInfo.point += point;
		}
		UserInfo.money += money;
		UserInfo.crrHp = zRobotScript.Hp;
		HSFile.FileWrite();
		
		gameState = 2;
		GameObject shopClone = (GameObject)Instantiate(shop);
		shopClone.GetComponent<Shop>().WaveScript = this;
	}
	
	/// <summary>
	/// Removes the wave's enemies and their bullets.
	/// </summary>
	public void ClearWave()
	{
		foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("NormalEnemy")){
			Destroy(enemy);
		}
		foreach(GameObject bullet in GameObject.FindGameObjectsWithTag("EnemyBullet")){
			Destroy(bullet);
		}
	}
	
	public void EndCutScene()
	{
		Instantiate(endingCutScene);
	}
	
	public static void fadeInInitial()
	{
		GameObject.Find("BlackView").GetComponent<BlackView>().fadeOutAni();
	}
}
