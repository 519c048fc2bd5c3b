/*
 * Forwards init, purchase and query calls to a static Java class, and does nothing on any platform
 * other than Android. Results come back as calls to public methods on a component instance, which
 * raise static events. The purchase overload that takes delegates subscribes them before calling
 * Java, so they are in place when a result arrives.
 */
using UnityEngine;
using System;

public class IABINAndroid : MonoBehaviour
{
 /// <summary>
 /// This is created once, when the type is first used, and every static call below shares it.
 /// </summary>
 public static AndroidJavaClass _pluginClass = new AndroidJavaClass("com.unity3d.IABINAndroid");

	public static event onSuccessDelegate onSuccessEvent;
	
	public delegate void onSuccessDelegate(String productId);
	public static event onFailureDelegate onFailureEvent;
	
	public delegate void onFailureDelegate(String productId);
	
	public static void init(string AppID)
	{
		if (Application.platform != RuntimePlatform.Android) return;
		
		Debug.Log("IABINAndroid.init(" + AppID + ")");
		
		_pluginClass.CallStatic("Init", AppID);
	}
	
	public static void purchase(string productId)
	{
		if (Application.platform != RuntimePlatform.Android) return;
		
		Debug.Log("IABINAndroid.purchase(" + productId + ")");
		
		_pluginClass.CallStatic("Purchase", productId);
	}

	public static void query(string productId)
	{
		if (Application.platform != RuntimePlatform.Android) return;
		
		Debug.Log("IABINAndroid.query(" + productId + ")");
		
		_pluginClass.CallStatic("Query", productId);
	}
		
	public static void purchase(string productId, onSuccessDelegate onSuccess, onFailureDelegate onFailure)
	{
		if (Application.platform != RuntimePlatform.Android) return;
		
		Debug.Log("IABINAndroid.purchase(" + productId + ") with onSucc/onFail");
		
		IABINAndroid.onSuccessEvent += onSuccess;
		IABINAndroid.onFailureEvent += onFailure;
		
		// The two extra strings match the names of the instance methods below, which raise the
		// subscribed events.
		_pluginClass.CallStatic("Purchase", productId, "onSuccess", "onFailure");
	}
	
	public void onSuccess(string productId)
	{
		// The null check skips raising the event when no handler is subscribed.
		if (onSuccessEvent != null)
			onSuccessEvent(productId);
	}
	
	public void onFailure(string productId)
	{
		if (onFailureEvent != null)
			onFailureEvent(productId);
	}
	
}
