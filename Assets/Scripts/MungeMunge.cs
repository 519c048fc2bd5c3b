using UnityEngine;

/// <summary>
/// Plays a 5x5 smoke sheet from Resources once and removes itself after about three seconds.
/// </summary>
public class MungeMunge : MonoBehaviour {

	private Texture2D mainTexture;
	private UVAnimation ani;

	private float lifeTime = 3.0f;

	// Use this for initialization
	void Awake () {
		mainTexture = Resources.Load("ETC/mungemunge") as Texture2D;
		ani = gameObject.AddComponent("UVAnimation") as UVAnimation;
		ani.initAnimation (gameObject, mainTexture, 5, 5, 1.0f);

		ani.start ();
	}
	
	// Update is called once per frame
	void Update () {
		// Checked before subtracting, so destruction happens on the frame after the time runs out.
		if (lifeTime < 0) {
			Destroy (gameObject);		
		}
		lifeTime -= Time.deltaTime;
	}
}
