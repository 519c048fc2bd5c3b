using UnityEngine;
using Xunit;

public class SmokeTests : Game
{
	[Fact]
	public void W_moves_the_robot_up()
	{
		float y = Robot.transform.position.y;
		Key(KeyCode.W, 15);
		Assert.Equal(y + 15 * GameDB.ZRobotMoveSpeed / 30, Robot.transform.position.y, 3);
	}
}
