/*
 * Holds eighteen prefab slots, three variants each of six enemy families, set in the Unity
 * inspector; nothing in this class reads them.
 */
using UnityEngine;

public class GlobalClass : MonoBehaviour {
	public GameObject booster_A;
	public GameObject booster_B;
	public GameObject booster_C;
	public GameObject landrobot_A;
	public GameObject landrobot_B;
	public GameObject landrobot_C;
	public GameObject marine_A;
	public GameObject marine_B;
	public GameObject marine_C;
	public GameObject ninja_A;
	public GameObject ninja_B;
	public GameObject ninja_C;
	public GameObject skyrobot_A;
	public GameObject skyrobot_B;
	public GameObject skyrobot_C;
	public GameObject terminator_A;
	public GameObject terminator_B;
	public GameObject terminator_C;
}
