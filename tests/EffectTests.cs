/*
 * Checks effects and number displays: UV sprite sheets, flying coins and their trails, smoke,
 * sparks, the boss weak point, the black fade, digit spinners, shop music and HSNumber digit rows.
 * Most checks read a renderer's texture offset or an object's position after a set number of
 * frames. A removed object is detected either by World's scene no longer holding it or by the
 * destroyed object testing false.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : Game
{
	/// <summary>
	/// Counts live scene objects by exact name; prefabs taken out of the scene by World.Prefab are
	/// never counted.
	/// </summary>
	static int Count(string name) => World.Objects.Count(g => g.name == name);

	static UVAnimation Sheet(out GameObject g, bool reverse = false)
	{
		g = new GameObject("sheet");
		g.AddComponent<Renderer>();
		var ani = g.AddComponent("UVAnimation") as UVAnimation;
		ani.initAnimation(g, new Texture2D("sheet"), 4, 2, 0.4f, reverse);
		return ani;
	}

	/// <summary>The frames shown over n frames, a repeat of the one before left out.</summary>
	static List<string> Shown(GameObject g, int n)
	{
		// The first entry is the offset before any frame is stepped, and equal neighbours
		// collapse, so offsets A, A, B, B, A give A, B, A.
		var seen = new List<string> { g.renderer.material.mainTextureOffset.ToString() };
		for (int i = 0; i < n; i++)
		{
			Frames(1);
			string offset = g.renderer.material.mainTextureOffset.ToString();
			if (seen.Last() != offset) seen.Add(offset);
		}
		return seen;
	}

	/// <summary>
	/// The four frames of a 2 by 2 sheet in reading order: x steps by 0.5 across a row, and the top
	/// row sits at y 0.5.
	/// </summary>
	const string F0 = "(0, 0.5)", F1 = "(0.5, 0.5)", F2 = "(0, 0)", F3 = "(0.5, 0)";

	[Fact]
	public void A_sheet_plays_its_loop_count_then_stops()
	{
		var ani = Sheet(out var g);
		ani.start(2);
		// F2 is the offset before the first step; the two loops then show F0 to F3 twice, and the
		// state falls back to 0.
		Assert.Equal(new[] { F2, F0, F1, F2, F3, F0, F1, F2, F3 }, Shown(g, 60));
		Assert.Equal(0, ani.CrrAnimationState);
	}

	[Fact]
	public void A_sheet_stops_on_the_frame_before_its_stop_frame()
	{
		var ani = Sheet(out var g);
		ani.start();
		ani.WantStopFrame = 2;
		Assert.Equal(new[] { F2, F0, F1 }, Shown(g, 30));
		Assert.Equal(0, ani.CrrAnimationState);
	}

	[Fact]
	public void A_reversed_sheet_runs_backwards_from_its_start_frame_and_wraps()
	{
		var ani = Sheet(out var g, true);
		ani.start(-1, 3);
		Assert.Equal(new[] { F3, F2, F1, F0, F3, F2 }, Shown(g, 22));
	}

	[Fact]
	public void Coins_fly_to_the_counter_and_go_and_trails_fade_behind_the_money()
	{
		Spawn("moneyAni", 1, 0, 9.8f);
		Frames(3);
		var first = World.Objects.First(g => g.name == "money(Clone)");
		Frames(12);
		Assert.Equal(new Vector3(1, 0, 9.8f).ToString(), first.transform.position.ToString());
		Frames(3);
		Assert.Null(Find("moneyAni(Clone)"));
		Assert.True(Count("money(Clone)") > 10);
		Frames(35);
		Assert.Equal(0, Count("money(Clone)") + Count("moneyEff(Clone)"));

		Spawn("money", 0, 0);
		Frames(4);
		Assert.Equal(1, Count("moneyEff(Clone)"));
		Frames(3);
		Assert.Equal(1, Count("moneyEff(Clone)"));
		Frames(25);
		Assert.Null(Find("money(Clone)"));
	}

	[Fact]
	public void Smoke_plays_once_and_goes_and_a_spark_shows_only_while_started()
	{
		var smoke = Spawn("mungemunge", 0, 0);
		Frames(1);
		Assert.Equal("ETC/mungemunge", smoke.renderer.material.mainTexture.name);
		// A scale of 0.2 by 1 shows one fifth of the texture's width and all of its height at a
		// time.
		Assert.Equal("(0.2, 1)", smoke.renderer.material.mainTextureScale.ToString());
		Frames(91);
		// A destroyed GameObject tests false, so this shows the smoke removed itself within 92
		// frames.
		Assert.False(smoke);

		var spark = Spawn("jijijic", 0, 0);
		Assert.False(spark.active);
		spark.GetComponent<Jijijic>().StartJijijik();
		Frames(20);
		Assert.True(spark.active);
		Assert.Equal("art/jijijic", spark.renderer.material.mainTexture.name);
		Frames(30);
		Assert.False(spark.active);
	}

	[Fact]
	public void The_weak_point_spins_with_its_focus_and_hides_with_it()
	{
		var marker = Spawn("bossWeakPoint", 0, 0, 6);
		Frames(30);
		Assert.Equal(100, marker.transform.rotation.eulerAngles.z, 0);
		var focus = Find("innerFocus(Clone)");
		Assert.Equal(marker.transform, focus.transform.parent);
		marker.GetComponent<BossWeakPoint>().Active(false);
		Assert.False(marker.active);
		Assert.False(focus.active);
	}

	[Fact]
	public void The_black_view_fades_out_and_the_digit_spinner_stops_when_told()
	{
		Assert.Equal(0, Find("BlackView").renderer.material.color.a);
		Wave.fadeInInitial();
		Assert.Equal(1, Find("BlackView").renderer.material.color.a);
		Frames(46);
		Assert.Equal(0, Find("BlackView").renderer.material.color.a);

		var spinner = Spawn("numberSpinner", 0, 0);
		var number = spinner.GetComponent<Number>();
		number.StartAniFromNumber(3);
		// The digit strip puts digit n at x offset n / 10, so 3 gives 0.3; the same rule gives
		// 0.3, 0 and 0.5 for the digits of 305 below.
		Assert.Equal("(0.3, 0)", spinner.renderer.material.mainTextureOffset.ToString());
		number.StopToNumber(0.2f, 7);
		Frames(20);
		string stopped = spinner.renderer.material.mainTextureOffset.ToString();
		Frames(12);
		Assert.Equal(stopped, spinner.renderer.material.mainTextureOffset.ToString());
	}

	[Fact]
	public void Shop_music_loops_and_follows_the_sound_setting()
	{
		UserInfo.isSound = 0;
		OpenShop();
		var music = Find("Shop/shopBgm(Clone)").GetComponent<AudioSource>();
		Assert.True(music.loop);
		Assert.True(music.isPlaying);
		Assert.True(music.mute);
		UserInfo.isSound = 1;
		music.GetComponent<SoundLoop>().StartSound();
		Assert.False(music.mute);
	}

	[Fact]
	public void Enemy_prefabs_are_registered_by_kind()
	{
		Assert.Equal(NormalEnemyKind.NORMALENEMYKIND_, GlobalEnemy.enemyArray.Length);
		Assert.Same(Scene.Prefabs["NINJA_B"], GlobalEnemy.enemyArray[NormalEnemyKind.NINJA_B]);
		Assert.Equal("TERMINATOR_C", GlobalEnemy.enemyStringArray[NormalEnemyKind.TERMINATOR_C]);
	}

	/// <summary>
	/// Empty or destroyed slots are skipped, and x is rounded to 3 places so that sums like 1 + 0.1
	/// + 0.1 match exactly.
	/// </summary>
	static float[] Xs(GameObject[] digits) => digits.Where(d => d).Select(d => (float)System.Math.Round(d.transform.position.x, 3)).ToArray();

	[Fact]
	public void Numbers_start_end_or_centre_on_their_position_and_updates_replace_them()
	{
		var digits = new GameObject[10];
		var prefab = Scene.Prefabs["digit"];
		// With the last argument 1, the row starts at x 1 and steps 0.1 right, so 305 lands at 1,
		// 1.1 and 1.2. With -1, 42 ends at 1 (0.9, 1). With 0, 123 is centred on 1 (0.9, 1, 1.1).
		HSNumber.setNumber(prefab, digits, 305, new Vector3(1, 0, 9), 0.1f, 1);
		Assert.Equal(new[] { 1f, 1.1f, 1.2f }, Xs(digits));
		Assert.Equal(new[] { 0.3f, 0f, 0.5f }, digits.Take(3).Select(d => d.renderer.material.mainTextureOffset.x));
		var old = digits[0];
		HSNumber.updateNumber(prefab, digits, 42, new Vector3(1, 0, 9), 0.1f, -1, new Vector3(0.2f, 0.3f, 1));
		Assert.Equal(new[] { 0.9f, 1f }, Xs(digits));
		Assert.Equal("(0.2, 0.3, 1)", digits[1].transform.localScale.ToString());
		HSNumber.updateNumber(prefab, digits, 123, new Vector3(1, 0, 9), 0.1f, 0);
		Assert.Equal(new[] { 0.9f, 1f, 1.1f }, Xs(digits));
		Frames(1);
		// The replaced digit tests false only after a frame, because World removes destroyed
		// objects at the end of a step.
		Assert.False(old);
		HSNumber.delNumber(digits);
		Assert.All(digits, Assert.Null);
	}
}
