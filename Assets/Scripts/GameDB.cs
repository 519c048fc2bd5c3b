/// <summary>
/// Fixed game numbers.
/// </summary>
public class GameDB {
	//총알 속도 (1~3번 총), 4번 총의 크로스 총알은 10으로 따로 쓴다
	public const float NormalBulletSpeed = 8.0f;
	//로봇 위아래 이동 속도 (초당)
	public const float ZRobotMoveSpeed = 2.0f;
}
