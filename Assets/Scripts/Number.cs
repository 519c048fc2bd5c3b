/*
 * Wraps a UVAnimation over a 10x10 frame grid of mainTex, so other code can start it from a chosen
 * frame, change its speed or stop it. StopToNumber doesn't halt at once: after waitTime it sets
 * WantStopFrame, and UVAnimation then handles stopping on that frame.
 */
using UnityEngine;
using System.Collections;

public class Number : MonoBehaviour {

	public Texture mainTex;
	private UVAnimation numAni;

	void Awake(){
		gameObject.renderer.material.SetTexture ("_MainTex", mainTex);
		numAni = gameObject.AddComponent("UVAnimation") as UVAnimation;
		numAni.initAnimation (gameObject, mainTex, 10, 10, 0.2f);
	}

	public void StartAniFromNumber(int startFrame){
		numAni.start (-1, startFrame);
	}

	/// <summary>
	/// Calling initAnimation again replaces the frame time, and the grid stays 10x10.
	/// </summary>
	public void InitAnimation(float aniTime ){
		numAni.initAnimation (gameObject, mainTex, 10, 10, aniTime);
	}

	public void InitAnimation(float aniTime, bool reverse){
		numAni.initAnimation (gameObject, mainTex, 10, 10, aniTime, reverse);
	}

	public void StopToNumber(float waitTime, int num){
		StartCoroutine (waitStopAni (waitTime, num));
	}

	protected IEnumerator waitStopAni ( float waitTime, int num) {
		yield return new WaitForSeconds(waitTime);
		numAni.WantStopFrame = num;
	}

	public void FrameTime(float time){
		numAni.FrameTime = time;
	}

	public void StartAni(){
		numAni.start ();
	}

	public void StopAni(){
		numAni.stop ();
	}
}
