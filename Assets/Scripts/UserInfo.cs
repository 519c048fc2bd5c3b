/// <summary>
/// The player's data. HSFile saves and loads every field but the two runtime flags at the end.
/// </summary>
public class UserInfo {
	//0 스토리, 2 무한, 3 서바이벌
	public static int gameMode;
	public static int stage;
	public static int infinityLevel;
	public static int infinityWave;
	public static int infinityStage;
	
	public static int money;
	public static int point;
	public static int point_Infinity;
	public static int point_Survival;
	
	public static int maxHp;
	public static int crrHp;
	public static int healSpeed;
	
	public static int weapon_1_Level;
	public static int weapon_2_Level;
	public static int weapon_3_Level;
	public static int weapon_4_Level;
	
	//2면 x2 구매
	public static int attackLevel1;
	public static int attackLevel2;
	public static int attackLevel3;
	public static int attackLevel4;
	public static int coollingLevel1;
	public static int coollingLevel2;
	public static int coollingLevel3;
	public static int coollingLevel4;
	
	//1이면 소리 켬
	public static int isSound;
	
	public static int ach_gun1_fire_count;
	public static int ach_gun2_fire_count;
	public static int ach_gun3_fire_count;
	public static int ach_gun4_fire_count;
	public static int ach_powerstone_count;
	public static int ach_shield_defense_hp;
	
	//저장하지 않는 상태
	public static bool isPause;
	public static bool isMarket;
	
	/// <summary>
	/// Loads the saved data, or starts afresh when there is none.
	/// </summary>
	public static void initUser()
	{
		if(!HSFile.FileRead()){
			ResetUserInfo();
		}
	}
	
	public static void ResetUserInfo()
	{
		gameMode = 0;
		stage = 1;
		infinityLevel = 1;
		infinityWave = 1;
		infinityStage = 1;
		
		money = 0;
		point = 0;
		point_Infinity = 0;
		point_Survival = 0;
		
		maxHp = 1000;
		crrHp = 1000;
		healSpeed = 1;
		
		weapon_1_Level = 0;
		weapon_2_Level = 0;
		weapon_3_Level = 0;
		weapon_4_Level = 0;
		
		attackLevel1 = 1;
		attackLevel2 = 1;
		attackLevel3 = 1;
		attackLevel4 = 1;
		coollingLevel1 = 1;
		coollingLevel2 = 1;
		coollingLevel3 = 1;
		coollingLevel4 = 1;
		
		isSound = 1;
		
		ach_gun1_fire_count = 0;
		ach_gun2_fire_count = 0;
		ach_gun3_fire_count = 0;
		ach_gun4_fire_count = 0;
		ach_powerstone_count = 0;
		ach_shield_defense_hp = 0;
		
		HSFile.FileWrite();
	}
}
