using UnityEngine;

/// <summary>
/// Base of the robot: its hit points, attack, armour and move speed, with the moves each
/// character writes for itself.
/// </summary>
public abstract class Character : MonoBehaviour {
	protected int m_Hp;
	protected int m_Att;
	protected int m_Armor;
	protected float m_MoveSpeed;
	
	public int Hp
	{
		get { return m_Hp; }
		set { m_Hp = value; }
	}
	
	public abstract void Move();
	public abstract void Attack();
}
