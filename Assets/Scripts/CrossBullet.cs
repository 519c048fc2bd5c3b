using UnityEngine;

/// <summary>
/// Bullet of gun 4. The robot tells it the aim angle after firing, and it keeps facing that way.
/// </summary>
public class CrossBullet : MonoBehaviour {
	float angle;
	
	public float Angle
	{
		get { return angle; }
		set { angle = value; }
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.rotation = Quaternion.Euler(0, 0, -angle);
	}
}
