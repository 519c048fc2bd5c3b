/*
 * Shows the attack-x2 offer for one gun and carries out the buy or the cancel. Awake reads the gun
 * from the x the shop spawned the popup at, decides once whether the offer is open, and sets the
 * button textures and tags to match. Start then moves the popup to its fixed spot, so the x must
 * be read before that. Each frame, a press over a button lights it and plays the select sound; a
 * release restores the textures and, over buy, upgrades, charges, saves, refreshes the shop and
 * closes, while over cancel it only closes.
 */
using UnityEngine;

/// <summary>
/// The attack-x2 offer from the shop, on the model of Cool2: the popup's x is the gun (0 to 3), or 4
/// on the armour tab, which has no attack level and keeps the offer locked.
/// </summary>
public class Att2 : MonoBehaviour
{
	public GameObject selectSound;
	private GameObject upgradeButton = null;
	private GameObject cancelButton = null;
	private Shop shopScript = null;
	private int kind = 0;
	private bool isAble = true;
	
	void Awake()
	{
		shopScript = GameObject.Find ("Shop").GetComponent<Shop>();
		
		this.gameObject.renderer.material.SetTexture("_MainTex", Resources.Load("Shop/ETC/shop_atkx2") as Texture2D);
		
		kind = (int) this.gameObject.transform.position.x;
		// Example: level 1 with 250000 money gives true; level 2, or 199999 money, gives false.
		// The check runs only here, so the result holds for the popup's whole life.
		isAble = attackLevel() < 2 && UserInfo.money - 200000 >= 0;
		
		upgradeButton = GameObject.Find(this.gameObject.name + "/buy");
		if(isAble){
			upgradeButton.renderer.material.SetTexture("_MainTex", Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_upgrade") as Texture2D);
			upgradeButton.tag = "UI_Button3";
		}else{
			upgradeButton.renderer.material.SetTexture("_MainTex", Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_upgrade_lock") as Texture2D);
			// With no UI_Button3 tag, the buy branch in Update cannot match this button, so a
			// locked offer cannot be bought.
			upgradeButton.tag = "Untagged";
		}
		
		cancelButton = GameObject.Find(this.gameObject.name + "/no");
		cancelButton.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/cancelBT") as Texture2D);
		cancelButton.tag = "UI_Button4";
	}
	
	int attackLevel()
	{
		switch(kind){
		case 0: return UserInfo.attackLevel1;
		case 1: return UserInfo.attackLevel2;
		case 2: return UserInfo.attackLevel3;
		case 3: return UserInfo.attackLevel4;
		// Kind 4 (armour) and any other value land here, and 2 counts as already upgraded, which
		// keeps the offer locked.
		default: return 2;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		this.gameObject.transform.position = new Vector3( 0.0f, 0.0f, 9.6f );
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if( Physics.Raycast( ray, out hit, 10.0f ) ) {
				if(hit.collider.gameObject.CompareTag("UI_Button3")){
					upgradeButton.renderer.material.SetTexture("_MainTex", Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_upgrade_on") as Texture2D);
					Instantiate( selectSound );
				}
				if(hit.collider.gameObject.CompareTag("UI_Button4")){
					cancelButton.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/cancelBT_on") as Texture2D);
					Instantiate( selectSound );
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Textures are reset on every release, hit or not, so a highlight from the press does
			// not stay on if the pointer slides off the button.
			string buyTex = isAble ? "shop_05_bt_upgrade" : "shop_05_bt_upgrade_lock";
			upgradeButton.renderer.material.SetTexture("_MainTex", Resources.Load("Shop/shop_UI_android.fbm/" + buyTex) as Texture2D);
			cancelButton.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/cancelBT") as Texture2D);
			
			RaycastHit hit;
			if( Physics.Raycast( ray, out hit, 10.0f ) ) {
				if(hit.collider.gameObject.CompareTag("UI_Button3")){
					// Kind 4 has no case here; Awake has already locked the button for it.
					switch(kind){
					case 0:
						UserInfo.attackLevel1 = 2;
						break;
					case 1:
						UserInfo.attackLevel2 = 2;
						break;
					case 2:
						UserInfo.attackLevel3 = 2;
						break;
					case 3:
						UserInfo.attackLevel4 = 2;
						break;
					}
					// The charge is the same 200000 that Awake checked. The save follows so that
					// the new level and money persist before the shop redraws.
					UserInfo.money -= 200000;
					HSFile.FileWrite();
					shopScript.UpdateShopMoney();
					shopScript.checkX2Image(kind);
					
					Destroy(this.gameObject);
				}
				
				if(hit.collider.gameObject.CompareTag("UI_Button4")){
					Destroy(this.gameObject);
				}
			}
		}
	}
}
