/*
 * Passes purchase, query and error notifications, each carrying one string and arriving through
 * public methods on this component, on to static events that other code subscribes to.
 */
using UnityEngine;
using System;

public class IABINManager : MonoBehaviour
{	
	public static event IABINAndroidStringDelegate onPurchaseEvent;
	public static event IABINAndroidStringDelegate onQueryEvent;
	public static event IABINAndroidErrorDelegate onErrorEvent;
	
	public delegate void IABINAndroidStringDelegate(String productId);
	public delegate void IABINAndroidErrorDelegate(String error);
	
	void Awake()
	{
		// Sets the GameObject's name to the type name, IABINManager.
		gameObject.name = this.GetType().ToString();
		// Keeps the object alive across scene loads so the handlers below can still be reached.
		DontDestroyOnLoad(this);
	}
	
	public void onPurchase(string productId)
	{
		if (onPurchaseEvent != null)
			onPurchaseEvent(productId);
	}
	
	public void onQuery(string productId)
	{
		if (onQueryEvent != null)
			onQueryEvent(productId);
	}
	
	public void onError(string error)
	{
		if (onErrorEvent != null)
			onErrorEvent(error);
	}

}
