/*
 * Shows a confirmation popup for a 200000 cooling upgrade. Awake reads which slot it serves from
 * its spawn x position. It then decides from that slot's UserInfo level and the player's money
 * whether the upgrade is allowed, and sets the upgrade button's texture and tag to match. Start
 * then moves the popup to a fixed display spot. Presses highlight the button under the pointer;
 * releases reset the textures and either apply the upgrade (spend, save, refresh the Shop, close)
 * or just close on cancel.
 */
using UnityEngine;

public class Cool2 : MonoBehaviour
{
	public GameObject selectSound;
	private GameObject upgradeButton = null;
	private GameObject cancelButton = null;
	private GameObject shop = null;
	private Shop shopScript = null;
	/// <summary>
	/// Slot index 0–3, truncated from the spawn x before Start moves the object; for example,
	/// spawning at x=2.7 gives slot 2, which is checked against coollingLevel3.
	/// </summary>
	private int kind = 0;
	private bool isAble = true;
	
	void Awake()
	{
		shop = GameObject.Find ("Shop");
		shopScript = shop.GetComponent<Shop>();
		
		this.gameObject.renderer.material.SetTexture("_MainTex", Resources.Load("Shop/ETC/shop_ovhx2") as Texture2D);
		
		kind = (int) this.gameObject.transform.position.x;
		switch(kind){
		// Slot 0 is always locked in this popup.
		case 0:
			isAble = false;
			break;
		case 1:
			// Level 2 is the value the upgrade sets, so a slot already at 2 is locked.
			if(UserInfo.coollingLevel2 < 2){
				isAble = true;
			}else{
				isAble = false;
			}
			break;
		case 2:
			if(UserInfo.coollingLevel3 < 2){
				isAble = true;
			}else{
				isAble = false;
			}
			break;
		case 3:
			if(UserInfo.coollingLevel4 < 2){
				isAble = true;
			}else{
				isAble = false;
			}
			break;
		}
			
		// Requires at least 200000; with 150000 the check gives -50000 and locks the button
		// whatever the level.
		if(UserInfo.money - 200000 < 0){
			isAble = false;
		}
		
		upgradeButton = GameObject.Find(this.gameObject.name + "/buy");
		if(isAble){
			upgradeButton.renderer.material.SetTexture("_MainTex", Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_upgrade") as Texture2D);
			upgradeButton.tag = "UI_Button3";
		}else{
			upgradeButton.renderer.material.SetTexture("_MainTex", Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_upgrade_lock") as Texture2D);
			// Removing the tag is what disables the button, since the release handler acts only on
			// colliders tagged UI_Button3.
			upgradeButton.tag = "Untagged";
		}
		
		cancelButton = GameObject.Find(this.gameObject.name + "/no");
		cancelButton.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/cancelBT") as Texture2D);
		cancelButton.tag = "UI_Button4";
	}
	
	// Use this for initialization
	void Start ()
	{
		// This runs after Awake has already read x, so moving the popup does not change kind.
		this.gameObject.transform.position = new Vector3( 0.0f, 0.0f, 9.6f );
	}
	
	// Update is called once per frame
	void Update ()
	{
		//=================================
		// UI 영역
		//=================================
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
			// Undoes the pressed texture from mouse down, going back to whichever look isAble
			// chose.
			if(isAble){
				upgradeButton.renderer.material.SetTexture("_MainTex", Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_upgrade") as Texture2D);
			}else{
				upgradeButton.renderer.material.SetTexture("_MainTex", Resources.Load("Shop/shop_UI_android.fbm/shop_05_bt_upgrade_lock") as Texture2D);
			}
			cancelButton.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/cancelBT") as Texture2D);
			
			RaycastHit hit;
			if( Physics.Raycast( ray, out hit, 10.0f ) ) {
				if(hit.collider.gameObject.CompareTag("UI_Button3")){
					// Sets the chosen slot's level straight to 2, the value that locks it the next
					// time this popup opens.
					switch(kind){
					case 0:
						UserInfo.coollingLevel1 = 2;
						break;
					case 1:
						UserInfo.coollingLevel2 = 2;
						break;
					case 2:
						UserInfo.coollingLevel3 = 2;
						break;
					case 3:
						UserInfo.coollingLevel4 = 2;
						break;
					}
					// The money is deducted and saved before the Shop refreshes its money display
					// and this slot's x2 image.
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
