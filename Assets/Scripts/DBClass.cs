/*
 * Data holder whose end flag, respawn time and enemy number start zeroed or false.
 */
using UnityEngine;

public class DBClass : MonoBehaviour {
	
	public bool isEnd;
	public float nextRespawnTime;
	public int nextEnemyNum;
	
	public DBClass()
	{
		isEnd = false;
		nextRespawnTime = 0.0f;
		nextEnemyNum = 0;
	}
}
