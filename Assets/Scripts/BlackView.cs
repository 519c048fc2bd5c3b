/*
 * Sets the object's material alpha to opaque, either at once or as the start of a linear
 * 1.5-second iTween fade to transparent.
 */
using UnityEngine;
using System.Collections;

public class BlackView : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
	}
	
	public void fadeInAni(){
		Color c=gameObject.renderer.material.color;
		c.a=1f;
		gameObject.renderer.material.color=c;
	}
	
	public void fadeOutAni(){
		Color c=gameObject.renderer.material.color;
		c.a=1f;
		gameObject.renderer.material.color=c;
		
		// Alpha is forced to 1 first, so the fade always runs from fully opaque down to 0.
		Hashtable hash=new Hashtable();
		hash.Add("time", 1.5f);
		hash.Add("easetype", "linear");
		hash.Add("alpha", 0f);

		iTween.FadeTo(this.gameObject, hash);
	}
}
