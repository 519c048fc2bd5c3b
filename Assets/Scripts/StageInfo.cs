/*
 * Protected stage, wave, timing and best-point fields for subclasses, with one respawn time per
 * NormalEnemyKind.
 */
using UnityEngine;

public class StageInfo : MonoBehaviour {
	protected int m_Stage;
	protected int m_Wave;
	protected double m_WaveTime;
	protected int m_bestPoint;
	protected float[] m_ReSpawnTime = new float[NormalEnemyKind.NORMALENEMYKIND_];
}
