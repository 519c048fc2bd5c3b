/*
 * Spins this object endlessly with a looping linear iTween rotation. Start spawns a copy of
 * innerFocus as a child with its own looping rotation, then shows both with a spring scale-in.
 * Active shows or hides both and replays that scale-in when showing.
 */
using UnityEngine;
using System.Collections;

public class BossWeakPoint : MonoBehaviour {
	public GameObject innerFocus;
	GameObject focus=null;

	// Use this for initialization
	void Awake () {
		Hashtable hash=new Hashtable();
		hash.Add("time", 10.0f);
		hash.Add("z", 1000.0f);
		hash.Add("easetype", "linear");
		hash.Add("looptype", "loop");
		
		iTween.RotateTo(this.gameObject, hash);
	}
	
	void Start () {
		focus=(GameObject)Instantiate(innerFocus, gameObject.transform.position, Quaternion.Euler(0, 0, 0));
		focus.transform.parent=gameObject.transform;
				
		Hashtable hash=new Hashtable();
		hash.Add("time", 10.0f);
		hash.Add("z", 0.0f);
		hash.Add("easetype", "linear");
		hash.Add("looptype", "loop");
		
		iTween.RotateTo(focus, hash);
		
		Active(true);
	}
	
	public void Active(bool flag){
		// focus stays null until Start runs, so an earlier call only toggles this object and plays
		// no scale-in.
		if(focus){
			focus.active=flag;
		}
		
		if(gameObject){
			gameObject.active=flag;
		}
		
		if(flag && focus){
			Hashtable hash=new Hashtable();
			hash.Add("time", 0.5f);
			hash.Add("scale", new Vector3(0.8f, 0.8f, 1.0f));
			hash.Add("easetype", "spring");
			iTween.ScaleFrom(focus, hash);
		}
	}
}
