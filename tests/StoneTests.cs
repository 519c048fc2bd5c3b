/*
 * Checks how collected stones fill the robot's three-slot bag, what jewel, money and heal kinds do
 * instead, and how three bagged stones are spent on a special. Stones are either collected through
 * play, by shooting a spawned stone, or handed over directly with getPowerStone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoneTests : Game
{
	static int Count(string name) => World.Objects.Count(g => g.name == name);

	/// <summary>Puts a stone of the kind in the line of fire, shoots it and waits for its flight.</summary>
	static void Collect(string prefab, int kind)
	{
		// The spawn point is in the robot's line of fire; powerStone keeps its kind in a private
		// field, so reflection sets it.
		var stone = Spawn(prefab, -0.5f, 0.13f);
		if (prefab == "powerStone")
			stone.GetComponent<PowerStone>().GetType().GetField("m_Kind", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(stone.GetComponent<PowerStone>(), kind);
		else
			stone.GetComponent<PowerStoneMini>().Kind = kind;
		Frames(12);
		Key(KeyCode.RightArrow, 16);
		Frames(40);
		// Unity's overloaded bool makes a destroyed stone count as null here.
		Assert.Null(stone ? stone : null);
	}

	[Fact]
	public void Stones_of_kinds_0_to_2_fill_the_bag_and_the_slots()
	{
		Collect("powerStone", 0);
		Collect("powerStoneMini", 2);
		Assert.Equal(2, Robot.PowerStoneCount);
		Assert.Equal(2, Robot.WaveScript.GetPowerStone);
		Assert.Equal("art/slot_red", Tex("stoneSlot0"));
		Assert.Equal("art/slot_blue", Tex("stoneSlot1"));
		// Kind 0 shows red and kind 2 blue, and two stones are not enough for a special.
		Assert.Equal("art/slot_empty", Tex("stoneSlot2"));
		Assert.Equal("art/special_off", Tex("UI_GAME_SPECIAL"));
	}

	[Fact]
	public void A_jewel_counts_money_pays_and_a_heal_stone_heals_up_to_the_maximum()
	{
		Collect("powerStone", 3);
		Assert.Equal(1, Robot.WaveScript.GetJewelStone);
		Collect("powerStone", 4);
		Assert.Equal(500, UserInfo.money);
		// Heal speed 0 stops regeneration, so 300 HP plus the heal stone gives exactly 800.
		UserInfo.healSpeed = 0;
		Robot.Hp = 300;
		Collect("powerStone", 5);
		Assert.Equal(800, Robot.Hp);
		var digits = World.Objects.Where(g => g.name == "digit(Clone)" && g.transform.position.x > 3).Select(g => g.renderer.material.mainTextureOffset.x);
		// Each digit's texture offset is the digit over ten, so 800 reads 0.8, 0, 0.
		Assert.Equal(new[] { 0.8f, 0f, 0f }, digits);
		Assert.Equal((3.4f - 1.57f / 1000 * 800) * 1.17f, Find("/UI_up/game_UI_hp").transform.position.x, 4);
		Robot.Hp = 900;
		Collect("powerStoneMini", 3);
		// Jewels never enter the bag.
		Assert.Equal(0, Robot.PowerStoneCount);
		Assert.Equal(2, Robot.WaveScript.GetJewelStone);
	}

	[Fact]
	public void A_full_bag_drops_its_oldest_stone_and_three_alike_make_a_combo()
	{
		Robot.getPowerStone(0);
		Robot.getPowerStone(1);
		Robot.getPowerStone(2);
		Assert.Equal(3, Robot.StoneCase);
		Assert.Equal("art/special_shield", Tex("UI_GAME_SPECIAL"));
		Robot.getPowerStone(1);
		Robot.getPowerStone(1);
		// A fourth stone drops the oldest: [0,1,2] becomes [1,2,1], then [2,1,1]; kind 5 leaves
		// the bag alone.
		Assert.Equal(new[] { 2, 1, 1 }, Robot.PowerStoneBag);
		Assert.Equal(3, Robot.StoneCase);
		Robot.getPowerStone(5);
		Assert.Equal(new[] { 2, 1, 1 }, Robot.PowerStoneBag);
		Robot.getPowerStone(1);
		Assert.Equal(1, Robot.StoneCase);
		Assert.Equal("art/special_blackhole", Tex("UI_GAME_SPECIAL"));
		Assert.Equal("art/slot_green", Tex("stoneSlot2"));
		// All seven getPowerStone calls count, including kind 5.
		Assert.Equal(7, UserInfo.ach_powerstone_count);
	}

	[Theory]
	[InlineData(0, 0, "strikeCut(Clone)")]
	[InlineData(1, 1, "blackholeCut(Clone)")]
	[InlineData(2, 2, "blasterCut(Clone)")]
	[InlineData(0, 1, null)]
	public void Three_stones_spend_on_their_special_with_its_overlay(int first, int other, string overlay)
	{
		Robot.getPowerStone(first);
		Robot.getPowerStone(other);
		Robot.getPowerStone(other);
		var enemyBullet = Spawn("blackStone", -3.5f, 2);
		Tap("UI_GAME_SPECIAL");
		Assert.Equal(0, Robot.PowerStoneCount);
		Assert.Equal("art/special_off", Tex("UI_GAME_SPECIAL"));
		Assert.Equal(1, Count("shield(Clone)"));
		// Every special raises a shield, but only three alike add an overlay and clear the enemy
		// stone.
		Assert.Equal(overlay == null ? 0 : 1, Count(overlay));
		Assert.Equal(overlay == null, (bool)enemyBullet);
		Frames(15);
		if (first == 0 && other == 0) Assert.Equal(new[] { -1.5f, -2.5f, -1f }, World.Objects.Where(g => g.name == "zolraPower(Clone)").Select(g => g.transform.position.x));
		if (other == 1 && first == 1) Assert.Equal(new Vector3(-0.87f, 0.22f, 4.8f).ToString(), Find("blackHole(Clone)").transform.position.ToString());
		if (other == 2) Assert.Equal(Robot.transform, Find("zolraBeam(Clone)").transform.parent);
		Frames(20);
		// The overlay lasts under 35 frames.
		Assert.Equal(0, Count(overlay));
	}
}
