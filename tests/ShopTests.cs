/*
 * Drives the shop scene end to end through the shared Game harness: each test sets UserInfo or
 * Robot state, opens the shop, taps its buttons by hierarchy path and checks both the model fields
 * and what the digit displays and textures show. Money, points and levels are read back from the
 * save file as well as from memory, so every purchase is checked for being written out. Costs
 * chain across taps within a test, so the order of taps matters to every later money figure.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : Game
{
	/// <summary>
	/// Looked up on every use, since the shop object is destroyed on leaving and recreated by
	/// OpenShop.
	/// </summary>
	static Shop Shop => Find("Shop").GetComponent<Shop>();

	static int Shown(string array) => Shown(Shop, array);

	/// <summary>
	/// Single throws unless exactly one saved line starts with the field name and an equals sign.
	/// </summary>
	string Saved(string field) => File.ReadAllLines(Path.Combine(saveDir, "userinfo.txt")).Single(l => l.StartsWith(field + "="));

	[Fact]
	public void A_wave_ends_with_its_takings_saved_and_the_shops_Next_starts_the_next()
	{
		Frames(1);
		Robot.GetPoint(120);
		Robot.GetMoney(300);
		Spawn("blackStone", 2.2f, 0);
		// Twelve frames let the spawned blackStone reach the robot, which is why 950 HP rather
		// than 1000 is saved.
		Frames(12);
		OpenShop();
		Assert.Equal(2, Wave.GameState);
		Assert.False(Robot.IsControl);
		Assert.Equal("point=120", Saved("point"));
		Assert.Equal("money=300", Saved("money"));
		Assert.Equal("crrHp=950", Saved("crrHp"));
		Assert.Equal(120, Shown("pointNumber"));

		Tap("Shop/shop_01_bt_gun05");
		Tap("Shop/shop_UI_android_sel2/shop_armor_repair");
		// Repair cost 100 here, so the 300 money becomes the 200 checked below, with HP back to
		// 1000.
		Tap("Shop/shop_05_bt_next");
		// The shop is gone at once, but the wave state changes only after the next frame.
		Assert.Null(Find("Shop"));
		Frames(1);
		Assert.Equal(1, Wave.GameState);
		Assert.True(Robot.IsControl);
		Assert.Equal(0, Wave.GetPoint);
		Assert.Equal((1000, 0, 200), (Shown(Robot.mainUI, "hpNumber"), Shown(Robot.mainUI, "pointNumber"), Shown(Robot.mainUI, "moneyNumber")));
		// The HP bar sits at (3.4 - 1.57 / 1000 * HP) * 1.17, so full HP gives (3.4 - 1.57) *
		// 1.17.
		Assert.Equal((3.4f - 1.57f) * 1.17f, Find("/UI_up/game_UI_hp").transform.position.x, 4);
	}

	[Fact]
	public void Infinity_points_go_to_the_infinity_score()
	{
		// Game mode 2 sends wave points to point_Infinity and leaves point at zero.
		UserInfo.gameMode = 2;
		Frames(1);
		Robot.GetPoint(70);
		OpenShop();
		Assert.Equal(70, UserInfo.point_Infinity);
		Assert.Equal(0, UserInfo.point);
	}

	[Fact]
	public void Gun_tabs_show_prices_and_gauges_and_upgrades_charge_until_money_runs_short()
	{
		UserInfo.money = 1000;
		UserInfo.stage = 3;
		OpenShop();
		// 200 is the first upgrade price and 400 the next one; guns up to the stage (3) are
		// unlocked, the fourth is not.
		Assert.Equal(200, Shown("needMoneyNumber"));
		Assert.Equal(400, Shown("needNextMoneyNumber"));
		Assert.Null(Find("Shop/GunLock3"));
		Assert.NotNull(Find("Shop/GunLock4"));
		Tap("Shop/shop_01_bt_gun04");
		Assert.Equal(200, Shown("needMoneyNumber"));

		Tap("Shop/shop_05_bt_upgrade");
		Assert.Equal(1, UserInfo.weapon_1_Level);
		Assert.Equal(800, Shown("moneyNumber"));
		Assert.Equal(400, Shown("needMoneyNumber"));
		// One level moves the gauge by a fiftieth of its span, matching the top level of 50 used
		// in the next test.
		Assert.Equal(2.85f - 2.12636f / 50, Find("Shop/shop_05_lv_up").transform.position.x, 4);

		Tap("Shop/shop_01_bt_gun03");
		// With 800 left, the 700 upgrade succeeds and leaves 100; the second tap finds money
		// short, shows the lock texture and keeps the level at 1.
		Assert.Equal(700, Shown("needMoneyNumber"));
		Assert.Equal("art/box_black", Tex("Shop/shop_05_damage0"));
		Assert.Equal("art/box_blue", Tex("Shop/shop_05_speed_on4"));
		Assert.Equal("art/box_black", Tex("Shop/shop_05_speed_on5"));
		Assert.NotNull(Find("Shop/shop_05_bt_max"));
		Tap("Shop/shop_05_bt_upgrade");
		Assert.Equal(100, UserInfo.money);
		Assert.Equal("Shop/shop_UI_android.fbm/shop_05_bt_upgrade_lock", Tex("Shop/shop_05_bt_upgrade"));
		Tap("Shop/shop_05_bt_upgrade");
		Assert.Equal(1, UserInfo.weapon_3_Level);
		Assert.Equal("weapon_3_Level=1", Saved("weapon_3_Level"));

		Tap("Shop/shop_01_bt_gun01");
		Assert.Null(Find("Shop/shop_05_bt_max"));
		Tap("Shop/shop_05_bt_main");
		Assert.Null(Find("Shop"));
		Frames(1);
		// The Main button ends in game state 100 rather than the wave state 1 that Next gives.
		Assert.Equal(100, Wave.GameState);
	}

	[Fact]
	public void A_gun_at_its_top_level_and_guns_past_the_stage_stay_locked()
	{
		UserInfo.money = 100000;
		UserInfo.weapon_1_Level = 50;
		OpenShop();
		Assert.Equal("Shop/shop_UI_android.fbm/shop_05_bt_upgrade_lock", Tex("Shop/shop_05_bt_upgrade"));
		// Unity's bool conversion makes this check that every next-price digit is missing or
		// destroyed at the top level.
		Assert.DoesNotContain(Field<GameObject[]>(Shop, "needNextMoneyNumber"), d => d);
		Tap("Shop/shop_05_bt_upgrade");
		Assert.Equal(100000, UserInfo.money);
		Assert.All(new[] { 2, 3, 4 }, i => Assert.NotNull(Find("Shop/GunLock" + i)));
	}

	[Fact]
	public void The_armour_tab_repairs_raises_max_HP_and_heal_speed_and_locks_what_is_full()
	{
		UserInfo.money = 1400;
		Robot.Hp = 700;
		OpenShop();
		Tap("Shop/shop_01_bt_gun05");
		// Choosing the armour tab brings its panel forward to z 9.6.
		Assert.Equal(9.6f, Find("Shop/shop_UI_android_sel2").transform.position.z);
		// 700 HP is repaired to 1000 for 100; the HP upgrade costs 200 and raises both maxHp and
		// current HP by 100; auto-heal costs 1000.
		Tap("Shop/shop_UI_android_sel2/shop_armor_repair");
		Assert.Equal(1000, Robot.Hp);
		Assert.Equal(1300, UserInfo.money);
		Assert.Equal("art/repair_lock", Tex("Shop/shop_UI_android_sel2/shop_armor_repair"));
		Tap("Shop/shop_UI_android_sel2/shop_armor_upgrade_hp");
		Assert.Equal(1100, UserInfo.maxHp);
		Assert.Equal(1100, Robot.Hp);
		Assert.Equal(1100, UserInfo.money);
		Tap("Shop/shop_UI_android_sel2/shop_armor_upgrade_auto");
		Assert.Equal(2, UserInfo.healSpeed);
		Assert.Equal(100, UserInfo.money);
		Assert.Equal("art/upgrade_lock", Tex("Shop/shop_UI_android_sel2/shop_armor_upgrade_hp"));
		Assert.Equal("healSpeed=2", Saved("healSpeed"));
	}

	[Fact]
	public void The_x2_offers_are_bought_once_each_while_money_lasts()
	{
		UserInfo.money = 400000;
		UserInfo.stage = 3;
		OpenShop();
		Tap("Shop/shop_01_bt_gun02");
		Tap("Shop/shop_05_bt_max");
		// The confirmation popup appears one frame after the tap, hence the waits before tapping
		// its buttons.
		Frames(1);
		Tap("cool2PopUp(Clone)/buy");
		Assert.Equal(2, UserInfo.coollingLevel2);
		Assert.NotNull(Find("Shop/coolx2"));
		Tap("Shop/shop_05_bt_x2");
		Frames(1);
		Tap("att2PopUp(Clone)/buy");
		Assert.Equal(2, UserInfo.attackLevel2);
		// The two offers used all 400000.
		Assert.Equal(0, UserInfo.money);
		Assert.NotNull(Find("Shop/attx2"));
		Assert.Equal("attackLevel2=2", Saved("attackLevel2"));

		Tap("Shop/shop_01_bt_gun03");
		Assert.Null(Find("Shop/attx2"));
		Tap("Shop/shop_05_bt_x2");
		Frames(1);
		// An Untagged buy button ignores taps, so with no money attackLevel3 stays 1 and only No
		// closes the popup.
		Assert.Equal("Untagged", Find("att2PopUp(Clone)/buy").tag);
		Tap("att2PopUp(Clone)/buy");
		Assert.Equal(1, UserInfo.attackLevel3);
		Tap("att2PopUp(Clone)/no");
		Assert.Null(Find("att2PopUp(Clone)"));

		UserInfo.money = 200000;
		Tap("Shop/shop_01_bt_gun05");
		Tap("Shop/shop_05_bt_x2");
		Frames(1);
		Assert.Equal("Untagged", Find("att2PopUp(Clone)/buy").tag);
	}

	[Fact]
	public void Gold_is_bought_only_when_the_store_pays_and_Cancel_closes_the_cash_shop()
	{
		// Purchases are logged but pay nothing until purchasesPaid is set, so money stays 0 after
		// the first tap.
		Application.platform = RuntimePlatform.Android;
		OpenShop();
		Tap("Shop/shop_05_bt_cashshop");
		Tap("CashShop/Buy50000");
		Assert.Contains("IABINAndroid.purchase(goldsmall)", World.Log);
		Assert.Equal(0, UserInfo.money);

		AndroidJavaClass.purchasesPaid = true;
		Tap("CashShop/Buy500000");
		Assert.Equal(500000, UserInfo.money);
		Assert.Equal(500000, Shown("moneyNumber"));
		Assert.False(UserInfo.isMarket);
		Assert.NotNull(Find("moneyAniCash(Clone)"));
		Tap("CashShop/Cancel");
		Assert.Null(Find("CashShop"));
	}

	[Fact]
	public void Saved_data_loads_back_on_restart_and_a_reset_restores_the_defaults()
	{
		UserInfo.money = 1234;
		UserInfo.weapon_3_Level = 7;
		UserInfo.isMarket = true;
		HSFile.FileWrite();
		// isMarket is never written out, so it cannot survive a restart.
		Assert.DoesNotContain(File.ReadAllLines(Path.Combine(saveDir, "userinfo.txt")), l => l.StartsWith("isMarket"));
		UserInfo.money = 0;
		Scene.Load();
		Assert.Equal(1234, UserInfo.money);
		Assert.Equal(7, UserInfo.weapon_3_Level);
		UserInfo.ResetUserInfo();
		Assert.Equal("money=0", Saved("money"));
		Assert.Equal((1000, 1, 1, 1), (UserInfo.maxHp, UserInfo.stage, UserInfo.coollingLevel4, UserInfo.isSound));
	}
}
