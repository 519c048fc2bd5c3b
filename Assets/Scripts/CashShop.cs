/*
 * Runs the gold-purchase popup. On wake it binds to the scene's Shop and renames itself CashShop.
 * Once per process it also spawns the IABINManager prefab, initialises IABINAndroid and subscribes
 * onPurchaseSuccessful to the purchase event. Clicking a tagged collider starts a goldsmall or
 * goldlarge purchase and sets UserInfo.isMarket. When the event fires, the matching amount is
 * added to UserInfo.money, saved through HSFile, shown by the Shop and marked with an animation
 * and sound. Releasing over the cancel button destroys the popup.
 */
using UnityEngine;

public class CashShop : MonoBehaviour
{
	public GameObject moneyAni;
	public GameObject goldSound;
	private GameObject cancelButton = null;
	/// <summary>
	/// Static, so store setup runs once for all popup instances; if onBillingSupportedEvent sets it
	/// to false, the next Awake runs InitStore again.
	/// </summary>
	private static bool ANDROID_STORE_READY = false;
	private static bool callError = false;
	private Shop shop = null;

	void Awake()
	{
		// This lookup must come before the rename below, because the path is built from the
		// object's current name.
		cancelButton = GameObject.Find(this.gameObject.name + "/Cancel");
		cancelButton.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/cancelBT") as Texture2D);
		
		GameObject obj = GameObject.Find ("Shop");
		shop = obj.GetComponent<Shop>();
		
		this.gameObject.name = "CashShop";
		
		// 마켓 초기화 함수 호출
		if(!ANDROID_STORE_READY){
			InitStore();
		}
	}
	
	public void InitStore()
	{
		if(ANDROID_STORE_READY){
			return;
		}
		
		GameObject iab = (GameObject) Instantiate(Resources.Load("IABAndroid/IABINManager"), Vector3.zero, Quaternion.identity);
		iab.transform.name = "IABINManager";
		
		IABINAndroid.init("AID");
		Debug.Log("IABINAndroid.init = AID");
		
		// Completed purchases reach this instance's onPurchaseSuccessful through this event.
		IABINManager.onPurchaseEvent += onPurchaseSuccessful;
		
		Debug.Log("IABINManager.onPurchaseEvent = onPurchaseSuccessful");
		
		ANDROID_STORE_READY = true;
	}
	
	public void onBillingSupportedEvent(bool isSupported)
	{
		ANDROID_STORE_READY = isSupported;
	}
	
	public void onPurchaseSuccessful(string productIdentifier)
	{
		// Two product IDs map to each tier; for example, goldsmall adds 50000, so a balance of
		// 10000 becomes 60000. An unknown ID credits nothing but still clears isMarket.
		if(productIdentifier.Equals("gold.50k") || productIdentifier.Equals("goldsmall")){
			UserInfo.money += 50000;
			HSFile.FileWrite();
			shop.UpdateShopMoney();
			Instantiate( moneyAni, new Vector3(1f,0f,0f), Quaternion.Euler(0f,0f,0f));
			Instantiate( goldSound );
		}else if(productIdentifier.Equals("gold.500k") || productIdentifier.Equals("goldlarge")){
			UserInfo.money += 500000;
			HSFile.FileWrite();
			shop.UpdateShopMoney();
			Instantiate( moneyAni, new Vector3(0f,0f,0f), Quaternion.Euler(0f,0f,0f));
			Instantiate( goldSound );
		}
		
		UserInfo.isMarket = false;
	}
	
	private void purchseCallBack(string msg){
		// Maps message "2" to the 50000 tier and "1" to the 500000 tier, using the same steps as
		// onPurchaseSuccessful except that isMarket is not cleared.
		if(msg.Equals("2")){
			UserInfo.money += 50000;
			HSFile.FileWrite();
			shop.UpdateShopMoney();
			Instantiate( moneyAni, new Vector3(1f,0f,0f), Quaternion.Euler(0f,0f,0f));
			Instantiate( goldSound );
		}else if(msg.Equals("1")){
			UserInfo.money += 500000;
			HSFile.FileWrite();
			shop.UpdateShopMoney();
			Instantiate( moneyAni, new Vector3(0f,0f,0f), Quaternion.Euler(0f,0f,0f));
			Instantiate( goldSound );
		}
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
				if(hit.collider.gameObject.CompareTag("Buy50000")){
					Debug.Log("IABAndroid.purchaseProduct(goldsmall)");
					// Flags that a store purchase is in progress; onPurchaseSuccessful clears it.
					UserInfo.isMarket = true;
					IABINAndroid.purchase("goldsmall");
				}
				
				if(hit.collider.gameObject.CompareTag("Buy500000")){
					Debug.Log("IABAndroid.purchaseProduct(goldlarge)");
					UserInfo.isMarket = true;
					IABINAndroid.purchase("goldlarge");
				}
				
				if(hit.collider.gameObject.CompareTag("BuyCancel")){
					cancelButton.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/cancelBT_on") as Texture2D);
    			}
			}
		}
		
		if(Input.GetMouseButtonUp(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// The normal cancel texture is restored on every release, whether or not the ray hits
			// anything.
			cancelButton.renderer.material.SetTexture("_MainTex", Resources.Load("UI/PopUp/popup_png/cancelBT") as Texture2D);
			RaycastHit hit;
			if( Physics.Raycast( ray, out hit, 10.0f ) ) {
				if(hit.collider.gameObject.CompareTag("BuyCancel")){
					// Closing happens on release, not on press, so a press only highlights the
					// button.
					Destroy(this.gameObject);
				}
			}
		}
	}
}
