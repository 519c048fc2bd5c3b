/*
 * Loops the AudioSource on this object, re-syncing its mute state with UserInfo.isSound on Awake,
 * StartSound and StopSound.
 */
using UnityEngine;

public class SoundLoop : MonoBehaviour {

	AudioSource audio;

	// Use this for initialization
	void Awake () {
		audio = gameObject.GetComponent<AudioSource>();
		
		audio.playOnAwake = true;
		audio.loop = true;
		
		// Only the value 1 unmutes; any other isSound value mutes.
		if( UserInfo.isSound == 1 ) {
			audio.mute = false;
		}
		else {
			audio.mute = true;
		}
	}
	
	public void StartSound() {
		audio.Play();
		
		if( UserInfo.isSound == 1 ) {
			audio.mute = false;
		}
		else {
			audio.mute = true;
		}
	}
	
	public void StopSound() {
		audio.Stop();
		
		if( UserInfo.isSound == 1 ) {
			audio.mute = false;
		}
		else {
			audio.mute = true;
		}
	}
	
	public void SoundDestroy() {
		// Removes the whole object, not just the AudioSource.
		Destroy( gameObject );
	}
}
