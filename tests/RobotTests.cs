/*
 * Drives the robot through keys, touches, gamepad buttons and spawned stones, then checks its
 * position, guns, heat, shield and HP. Expected values are traced by hand from frame counts, with
 * each frame taken as 1/30 s. A change to movement speeds, damage or heat times therefore shows up
 * as a mismatch in these numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RobotTests : Game
{
	static float Y => Robot.transform.position.y;
	static int Count(string name) => World.Objects.Count(g => g.name == name);
	static float RotZ(GameObject g) => g.transform.rotation.eulerAngles.z;

	[Fact]
	public void Moving_sits_below_the_threshold_and_stands_above_it_within_the_limits()
	{
		Key(KeyCode.S, 30);
		Assert.Equal(-1.26f, Y, 3);
		Assert.Equal(0, Robot.CrrPosition);
		Key(KeyCode.W, 60);
		Frames(35);
		Assert.Equal(1.38f, Y, 3);
		Assert.Equal(1, Robot.CrrPosition);

		Application.platform = RuntimePlatform.Android;
		Input.Press(Camera.main.WorldToScreenPoint(new Vector3(-3.3f, -2.2f, 0)));
		Frames(10);
		Input.Release();
		// The touch is placed at a world point below the robot and converted to screen space. Ten
		// frames of 1/30 s at 0.82 times ZRobotMoveSpeed give the expected drop from 1.38.
		Assert.Equal(1.38f - 10 * GameDB.ZRobotMoveSpeed * 0.82f / 30, Y, 3);
	}

	[Fact]
	public void Holding_the_fire_pad_fires_along_the_aim_and_locks_the_focus_on_the_enemy()
	{
		Press("RightPad");
		Frames(1);
		var bullet = World.Objects.Single(g => g.name == "bullet(Clone)");
		// The bullet flies straight along negative x at NormalBulletSpeed, so the default aim
		// points left with no vertical part.
		Assert.Equal(-GameDB.NormalBulletSpeed, bullet.rigidbody.velocity.x, 3);
		Assert.Equal(0, bullet.rigidbody.velocity.y, 3);
		Assert.Equal(-1.4f, Find("focus").transform.position.x, 3);
		Assert.Equal(6, Find("focus").transform.position.z);
		Input.Release();
		Frames(1);
		Assert.Equal(-1, Find("focus").transform.position.z);
	}

	[Fact]
	public void Gun_2_fires_a_second_volley_and_gun_4_tells_its_cross_bullet_the_angle()
	{
		Key(KeyCode.Alpha2);
		Input.SetKey(KeyCode.RightArrow, true);
		Frames(1);
		Assert.Equal(1, Count("bullet2(Clone)"));
		Frames(2);
		Assert.Equal(2, Count("bullet2(Clone)"));
		Input.SetKey(KeyCode.RightArrow, false);

		Key(KeyCode.Alpha4);
		Key(KeyCode.UpArrow, 20);
		Key(KeyCode.RightArrow, 15);
		var cross = World.Objects.Single(g => g.name == "crossBullet(Clone)");
		float aim = Field<float>(Robot, "targetAngle");
		// Worked out: -1.3 + 20 × 0.005 + 1.86 = 0.66; times 84.90566 is about 56.04; minus 45
		// gives an aim of about 11.04 degrees.
		Assert.Equal((-1.3f + 20 * 0.005f + 1.86f) * 84.90566f - 45, aim, 2);
		Assert.Equal(aim, cross.GetComponent<CrossBullet>().Angle);
		// The cross bullet is turned to 360 minus the aim, and its x velocity is -10 cos(aim),
		// about -9.82 for 11.04 degrees.
		Assert.Equal(360 - aim, RotZ(cross), 2);
		Assert.Equal(-10 * Mathf.Cos(aim * Mathf.Deg2Rad), cross.rigidbody.velocity.x, 3);
	}

	[Fact]
	public void A_gun_past_its_heat_limit_locks_until_it_cools_and_then_flashes_ready()
	{
		Key(KeyCode.Alpha2);
		Input.SetKey(KeyCode.RightArrow, true);
		Frames(110);
		Assert.True(Robot.IsGunHeating[1]);
		Assert.Equal(3f, Robot.GunHeatingTime[1]);
		Assert.True(Find("/UI_down/message_overheat").active);
		Assert.True(Find("/UI_down/game_UI_overheat_b2").active);
		int shots = Count("bullet2(Clone)");
		Frames(20);
		Assert.Equal(shots, Count("bullet2(Clone)"));

		Input.SetKey(KeyCode.RightArrow, false);
		Frames(45);
		Assert.True(Robot.IsGunHeating[1]);
		// 45 frames are 1.5 s, half of the 3 s GunHeatingTime, and the overheat bar stands at half
		// height.
		Assert.Equal(0.5f, Find("/UI_down/game_UI_overheat_b2").transform.localScale.y, 1);
		while (Robot.IsGunHeating[1]) Frames(1);
		Assert.True(Find("/UI_down/game_UI_ready2").active);
		Assert.True(Find("/UI_down/game_UI_overheat2").active);
		Assert.Null(Find("/UI_down/message_overheat"));
	}

	[Fact]
	public void Cooling_x2_doubles_the_heat_limit_from_the_next_wave()
	{
		Assert.Equal(3f, Robot.GunHeatingTimeFixed[2]);
		UserInfo.coollingLevel3 = 2;
		Wave.GameState = 0;
		Frames(1);
		// The doubled limit for index 2 appears only after GameState is set to 0 and a frame runs;
		// index 1 keeps 3.
		Assert.Equal(6f, Robot.GunHeatingTimeFixed[2]);
		Assert.Equal(3f, Robot.GunHeatingTimeFixed[1]);
	}

	[Fact]
	public void Switching_guns_moves_the_box_lights_the_button_and_pops_the_new_gun_in()
	{
		Tap("UI_GAME_GUN3");
		Assert.Equal(2, Robot.GunType);
		Assert.Equal(-1.01f, Find("gunSelectBox").transform.position.x);
		Assert.Equal("art/gunBT_03_on", Tex("UI_GAME_GUN3"));
		Assert.Equal("art/gunBT_01", Tex("UI_GAME_GUN1"));
		Assert.Equal("art/gun3", Tex("crrgun"));
		Key(KeyCode.Alpha4);
		Assert.Equal(3, Robot.GunType);
		Assert.Equal("art/gun4", Tex("crrgun"));
		Frames(10);
		Assert.Equal(new Vector3(4, 1.5f, 1).ToString(), Find("crrgun").transform.localScale.ToString());
	}

	[Fact]
	public void The_shield_goes_up_while_Left_is_held_and_the_push_returns_to_rest()
	{
		Press("Left");
		Frames(8);
		Assert.True(Robot.IsDefense);
		Assert.True(Find("/ZROBOT/z_shield").active);
		Assert.Equal(-0.5f, Find("/ZROBOT/z_shield").transform.localPosition.x, 3);
		Input.Release();
		Frames(40);
		Assert.False(Robot.IsDefense);
		Assert.Null(Find("/ZROBOT/z_shield"));

		// X pushes the robot to 2.934254 within 5 frames; 30 frames later it is back at its rest x
		// of 3.234254, 0.3 further right.
		Key(KeyCode.X);
		Frames(5);
		Assert.Equal(2.934254f, Robot.transform.position.x, 3);
		Frames(30);
		Assert.Equal(3.234254f, Robot.transform.position.x, 3);
	}

	[Fact]
	public void On_Android_RightArrow_or_the_held_axis_pushes_and_LeftArrow_or_the_axis_raises_the_shield()
	{
		Application.platform = RuntimePlatform.Android;
		Key(KeyCode.RightArrow);
		Frames(5);
		Assert.False(Robot.IsDefense);
		Assert.Equal(2.934254f, Robot.transform.position.x, 3);
		Frames(40);
		Key(KeyCode.LeftArrow);
		Assert.True(Robot.IsDefense);
		Frames(40);

		// The Horizontal axis acts like the arrows: +1 pushes, 0 lets the robot return to rest,
		// and -1 raises the shield.
		Input.SetAxis("Horizontal", 1);
		Frames(10);
		Assert.Equal(2.934254f, Robot.transform.position.x, 3);
		Input.SetAxis("Horizontal", 0);
		Frames(40);
		Assert.Equal(3.234254f, Robot.transform.position.x, 3);
		Input.SetAxis("Horizontal", -1);
		Frames(10);
		Assert.Equal(-0.5f, Find("/ZROBOT/z_shield").transform.localPosition.x, 3);
	}

	[Fact]
	public void Gamepad_gun_cycling_stays_within_the_four_guns_at_the_last_stage()
	{
		Application.platform = RuntimePlatform.Android;
		UserInfo.stage = 6;
		Key(KeyCode.JoystickButton9);
		Assert.Equal(3, Robot.GunType);
		Key(KeyCode.JoystickButton8);
		Assert.Equal(0, Robot.GunType);
		UserInfo.stage = 2;
		// At stage 2, two presses of JoystickButton8 bring the gun back to 0, so fewer guns are in
		// the cycle than the four at stage 6.
		Key(KeyCode.JoystickButton8);
		Key(KeyCode.JoystickButton8);
		Assert.Equal(0, Robot.GunType);
	}

	[Fact]
	public void The_second_volleys_flash_follows_the_gamepad_aim()
	{
		Application.platform = RuntimePlatform.Android;
		Tap("UI_GAME_GUN2");
		Key(KeyCode.JoystickButton4, 10);
		Key(KeyCode.JoystickButton7, 3);
		var flashes = World.Objects.Where(g => g.name == "gunFireEffect(Clone)").ToArray();
		Assert.Equal(2, flashes.Length);
		float aim = Field<float>(Robot, "targetAngle");
		Assert.All(flashes, f => Assert.Equal(360 - aim, RotZ(f), 2));
	}

	[Fact]
	public void A_black_stone_hurts_the_robot_half_behind_the_shield_and_HP_regenerates()
	{
		Spawn("blackStone", 2.2f, 0);
		Frames(12);
		// The stone takes 50 HP from 1000. The bar's x is (3.4 - 1.57 / 1000 × 950) × 1.17 = (3.4
		// - 1.4915) × 1.17 ≈ 2.233.
		Assert.Equal(950, Robot.Hp);
		Assert.Equal((3.4f - 1.57f / 1000 * 950) * 1.17f, Find("/UI_up/game_UI_hp").transform.position.x, 4);
		Assert.Equal(950, Shown(Robot.mainUI, "hpNumber"));

		Robot.IsDefense = true;
		Spawn("blackStone", 2.2f, 0);
		Frames(12);
		// Behind the shield the same stone takes 25, half of 50.
		Assert.Equal(925, Robot.Hp);
		Robot.IsDefense = false;

		Frames(60);
		Assert.Equal(925 + UserInfo.healSpeed, Robot.Hp);

		Robot.Hp = 40;
		Spawn("blackStone", 2.2f, 0);
		Frames(12);
		// The display shows 0, and the bar goes to 3.4 × 1.17 ≈ 3.978, the formula above with HP
		// 0.
		Assert.Equal(0, Shown(Robot.mainUI, "hpNumber"));
		Assert.Equal(3.4f * 1.17f, Find("/UI_up/game_UI_hp").transform.position.x, 4);
	}

	[Fact]
	public void Infinity_mode_stones_hit_harder_by_level()
	{
		UserInfo.gameMode = 2;
		UserInfo.infinityLevel = 3;
		Spawn("blackStone", 2.2f, 0);
		Frames(12);
		// At infinity level 3 the stone takes 80 instead of 50.
		Assert.Equal(920, Robot.Hp);
	}

	[Fact]
	public void A_hit_that_leaves_exactly_zero_HP_ends_the_game()
	{
		Robot.Hp = 50;
		Spawn("blackStone", 2.2f, 0);
		Frames(12);
		Assert.Equal(0, Robot.Hp);
		Assert.True(Wave.IsGameOver);
		Assert.False(Robot.IsControl);
		Assert.Equal(1, Count("gameOver(Clone)"));
		Frames(70);
		// HP stays 0 over 70 frames, so no regeneration runs after game over.
		Assert.Equal(0, Robot.Hp);
	}

	/// <summary>A stone kind whose hook sets its own attack.</summary>
	class HeavyStone : BlackStone
	{
		/// <summary>
		/// The test below expects 880 HP, 1000 - 120, so the value set here is the one the hit
		/// applies.
		/// </summary>
		public override void setAtt() { m_Att = 120; }
	}

	[Fact]
	public void A_stones_own_attack_from_setAtt_stands()
	{
		var prefab = Scene.Prefabs["blackStone"];
		// World.Prefab takes the new object out of the scene at once, so the components added
		// below are never awoken or updated on it, only on its clone.
		var heavy = World.Prefab(new GameObject("heavyStone"));
		heavy.AddComponent<Renderer>();
		heavy.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 1);
		heavy.AddComponent<Rigidbody>().velocity = new Vector3(3, 0, 0);
		heavy.AddComponent<HeavyStone>().boomEffect = prefab.GetComponent<BlackStone>().boomEffect;
		// The clone starts at x 2.2 moving +x at 3 units a second, the same spot the black stone
		// tests use. It is awoken at once, since the world is not loading.
		Object.Instantiate(heavy, new Vector3(2.2f, 0, 5), Quaternion.identity);
		Frames(12);
		Assert.Equal(880, Robot.Hp);
	}
}
