using UnityEngine;

/// <summary>
/// The in-game UI on the main camera: special button, power stone slots, HP, points and money.
/// </summary>
public class MainUI : MonoBehaviour {
	public GameObject number;
	public GameObject specialButton;
	//0 strike, 1 black hole, 2 blaster, 3 shield(섞임)
	public Texture[] specialTextures = new Texture[4];
	public Texture specialOffTexture;
	public GameObject[] powerStoneSlots = new GameObject[3];
	//파워스톤 종류별 슬롯 이미지 (0 red, 1 green, 2 blue)
	public Texture[] stoneTextures = new Texture[3];
	public Texture emptySlotTexture;
	public GameObject gameOverPopUp;
	
	public Vector3 hpPosition;
	public Vector3 pointPosition;
	public Vector3 moneyPosition;
	
	GameObject[] hpNumber = new GameObject[10];
	GameObject[] pointNumber = new GameObject[10];
	GameObject[] moneyNumber = new GameObject[10];
	
	ZRobot zRobotScript;
	
	void Awake () {
		zRobotScript = GameObject.Find("ZROBOT").GetComponent<ZRobot>();
	}
	
	/// <summary>
	/// kind 0 to 3 shows that special; 5 (fewer than three stones) shows the button off.
	/// </summary>
	public void ChangeSpecialButton(int kind)
	{
		Texture tex = specialOffTexture;
		if(kind >= 0 && kind < specialTextures.Length){
			tex = specialTextures[kind];
		}
		specialButton.renderer.material.SetTexture("_MainTex", tex);
	}
	
	public void ChangePowerStoneSlot(int count, int[] bag)
	{
		for(int i = 0; i < powerStoneSlots.Length; i++){
			if(i < count){
				powerStoneSlots[i].renderer.material.SetTexture("_MainTex", stoneTextures[bag[i]]);
			}else{
				powerStoneSlots[i].renderer.material.SetTexture("_MainTex", emptySlotTexture);
			}
		}
	}
	
	public void UpDateHp()
	{
		HSNumber.updateNumber(number, hpNumber, zRobotScript.Hp, hpPosition, 0.1f, -1);
	}
	
	public void setUIPointMoney()
	{
		HSNumber.updateNumber(number, pointNumber, zRobotScript.WaveScript.GetPoint, pointPosition, 0.1f, 1);
		HSNumber.updateNumber(number, moneyNumber, UserInfo.money, moneyPosition, 0.1f, 1);
	}
	
	public void PopUpGameOver()
	{
		Instantiate(gameOverPopUp);
	}
}
