/*
 * Exercises the pause, exit and reset dialogs and the story, intro, ending and boss cutscenes
 * through the helpers inherited from Game. Each test taps buttons or spawns a prefab, steps
 * frames, then checks Time.timeScale, game flags, textures and whether a clone can still be found.
 * Clones are looked up by the names World.Clone gives them, the prefab's name plus (Clone). The
 * exit test runs the Example program as a child process, because confirming the exit ends the
 * process.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DialogTests : Game
{
	[Fact]
	public void Pause_resumes_or_leaves_for_the_main_menu_and_the_background_shows_the_pause_dialog()
	{
		Tap("UI_up/game_UI_mainBT");
		Assert.Equal(0, Time.timeScale);
		Assert.True(UserInfo.isPause);
		Tap("pausedPopUp(Clone)/resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("pausedPopUp(Clone)"));

		Tap("UI_up/game_UI_mainBT");
		Tap("pausedPopUp(Clone)/mainmenu");
		Assert.Null(Find("BOOSTER"));
		Frames(1);
		Assert.Equal(100, Wave.GameState);

		// World.ApplicationPause sends OnApplicationPause(true) to components on active objects,
		// as when the app loses focus; here it must open the main pause dialog and stop time.
		World.ApplicationPause(true);
		Assert.Equal(0, Time.timeScale);
		Tap("mainPause(Clone)/resumeBT");
		Assert.Equal(1, Time.timeScale);
		Assert.False(UserInfo.isPause);
		Assert.Null(Find("mainPause(Clone)"));
	}

	[Fact]
	public void Exit_No_closes_the_dialog_and_OK_ends_the_process()
	{
		Key(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Tap("gameExit(Clone)/no");
		Assert.Null(Find("gameExit(Clone)"));
		Assert.Equal(1, Time.timeScale);

		// The script presses Escape, prints the OK button, taps it, then asks for /ZROBOT. Because
		// OK ends the process, the last line never runs, so that path is absent from the output
		// and the exit code is not zero.
		var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll"))
		{ RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["PERSISTENT_DATA_PATH"] = saveDir;
		using var example = Process.Start(start);
		example.StandardInput.Write("key escape\nshow /gameExit(Clone)/ok\ntap gameExit(Clone)/ok\nshow /ZROBOT\n");
		example.StandardInput.Close();
		string output = example.StandardOutput.ReadToEnd();
		example.WaitForExit();
		Assert.NotEqual(0, example.ExitCode);
		Assert.Contains("/gameExit(Clone)/ok tag=Exit_Ok", output);
		Assert.DoesNotContain("/ZROBOT", output);
	}

	[Fact]
	public void Reset_OK_clears_stones_data_and_enemies_and_No_closes()
	{
		Robot.getPowerStone(2);
		UserInfo.money = 5000;
		Spawn("resetPopUp");
		// The spawned dialog's WarningReset is given this world's Wave before the frame in which
		// it starts.
		Find("Warning").GetComponent<WarningReset>().WaveScript = Wave;
		Frames(1);
		Tap("Warning/ok");
		Assert.Equal(0, Robot.PowerStoneCount);
		Assert.Equal("art/slot_empty", Tex("stoneSlot0"));
		Assert.Equal(0, UserInfo.money);
		Assert.Contains("money=0", File.ReadAllLines(Path.Combine(saveDir, "userinfo.txt")));
		Assert.Null(Find("BOOSTER"));
		Assert.Null(Find("resetPopUp(Clone)"));
		Frames(1);
		Assert.Equal(100, Wave.GameState);

		Spawn("resetPopUp");
		Frames(1);
		Tap("Warning/no");
		Assert.Null(Find("Warning"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void A_story_cutscene_textures_its_panels_and_a_tap_speeds_it_up_then_closes_it()
	{
		Spawn("stage1");
		Frames(1);
		Assert.Equal(0.000001f, Time.timeScale);
		Assert.Equal("CutScene/cut_png/1-2 stage_2_ka", Tex("stage1(Clone)/1-2 stage_1_ka"));
		Assert.Equal("CutScene/cut_png/1-2 stage_2_at", Tex("stage1(Clone)/1-2 stage_2/1-2 stage_1_d02"));
		var ani = Find("stage1(Clone)").GetComponent<Animation>();
		Assert.True(ani.IsPlaying("Take 001"));
		// The first tap only ends the clip and leaves the cutscene up; the second tap then closes
		// it and restores normal time.
		Tap("stage1(Clone)/Next");
		Frames(1);
		Assert.False(ani.IsPlaying("Take 001"));
		Assert.NotNull(Find("stage1(Clone)"));
		Tap("stage1(Clone)/Next");
		Assert.Null(Find("stage1(Clone)"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void A_cutscene_whose_clip_has_ended_closes_on_the_first_tap()
	{
		Spawn("infinite");
		// Running 61 frames lets the clip end before the tap, so this single tap is enough to
		// close it.
		Frames(61);
		Assert.Equal("CutScene/cut_png/infinite_2", Tex("infinite(Clone)/infinite_2"));
		Tap("infinite(Clone)/Next");
		Assert.Null(Find("infinite(Clone)"));
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData("stage2", "2-3 stage_2/1-2 stage_1_d06", "2-3 stage_1_ja")]
	[InlineData("stage3", "Plane07", "3-4 stage_2_robot")]
	[InlineData("stage4", "Plane01/Plane08", "4-5 stage_1_zol")]
	public void Every_story_cutscene_finds_its_panels(string prefab, string panel, string texture)
	{
		Spawn(prefab);
		Frames(1);
		Assert.Equal("CutScene/cut_png/" + texture, Tex(prefab + "(Clone)/" + panel));
	}

	[Fact]
	public void The_intro_leads_to_the_tutorial_which_closes_on_a_tap()
	{
		Spawn("intro");
		Frames(61);
		Tap("intro(Clone)/Next");
		Assert.Equal(-5, Find("intro(Clone)").transform.position.z);
		Frames(61);
		Assert.Null(Find("intro(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Tap("Tutorial(Clone)/Close");
		Assert.Null(Find("Tutorial(Clone)"));
		Assert.Equal(1, Time.timeScale);

		// With GameState set to 11 before the second intro, the intro still closes but no tutorial
		// follows it.
		Wave.GameState = 11;
		Frames(1);
		Spawn("intro");
		Frames(61);
		Tap("intro(Clone)/Next");
		Frames(61);
		Assert.Null(Find("Tutorial(Clone)"));
	}

	[Fact]
	public void Next_in_the_shop_after_stage_6_shows_the_ending()
	{
		UserInfo.stage = 6;
		OpenShop();
		Tap("Shop/shop_05_bt_next");
		Frames(1);
		Assert.Equal("CutScene/cut_png/ending", Tex("ending(Clone)"));
		Assert.Equal(100, Wave.GameState);
	}

	[Fact]
	public void A_boss_cutscene_slows_time_and_closes_itself_after_about_two_seconds()
	{
		Spawn("boss3");
		Frames(1);
		Assert.Equal(0.1f, Time.timeScale);
		Assert.Equal("CutScene/cut_png/03_2", Tex("boss3(Clone)/Plane03"));
		// The cutscene is still up after 56 frames and gone after 64. At 1/30 s a frame that is
		// about 1.87 to 2.13 s of unscaled time, while scaled time at 0.1 has moved only about 0.2
		// s.
		Frames(55);
		Assert.NotNull(Find("boss3(Clone)"));
		Frames(8);
		Assert.Null(Find("boss3(Clone)"));
		Assert.Equal(1, Time.timeScale);
	}
}
