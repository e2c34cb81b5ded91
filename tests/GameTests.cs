/*
 * Drives the game's scripts through the host and checks what they leave behind: shown panels,
 * texts, icon sprites, time scale, the loaded scene and the bytes of the save file. Each test
 * loads a scene, feeds it the same inputs a player gives (clicks on ApplicationManager, coin text,
 * collisions, slider moves and waits), then reads parts back by the names the host wired. The base
 * class resets the save folder and time scale before each test, because both outlive a test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new player would, with a fresh save folder and time running, in the scenes
/// that the host builds and drives.
/// </summary>
public abstract class SceneTests
{
	protected SceneTests()
	{
		// A new empty folder per test, so no save file exists until a test or the game writes one.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		// Needed because a test can end with time frozen; the Back case leaves timeScale at 0.
		Time.timeScale = 1;
	}

	protected static string SaveFile
	{
		get { return Application.persistentDataPath + "/savefile.octo"; }
	}

	protected static void Saved(int progress)
	{
		// Four bytes from BitConverter, the same layout the save test expects Save to write.
		File.WriteAllBytes(SaveFile, BitConverter.GetBytes(progress));
	}

	protected static bool Shown(string name)
	{
		return Host.Part<GameObject>(name).activeSelf;
	}

	protected static string Text(string name)
	{
		return Host.Part<Text>(name).text;
	}

	protected static void Click(string method)
	{
		// Every click goes to the ApplicationManager on the "car" object.
		Host.Click("ApplicationManager", method);
	}
}

public class SaveFileTests : SceneTests
{
	[Fact]
	public void Save_writes_one_int_that_Load_brings_back_in_a_fresh_scene()
	{
		Host.Load(0);
		saveload.saveloads.getnum(3);
		saveload.saveloads.Save();
		Assert.Equal(BitConverter.GetBytes(3), File.ReadAllBytes(SaveFile));
		// Reloading builds a new levelScript whose levelno starts fresh, so only Load can bring
		// the 3 back.
		Host.Load(0);
		saveload.saveloads.Load();
		Assert.Equal(3, levelScript.level.levelno);
	}

	[Fact]
	public void Load_keeps_the_value_held_with_no_file_or_a_file_of_another_length()
	{
		Host.Load(0);
		saveload.saveloads.getnum(4);
		// The folder is fresh, so there is no file yet; an 8-byte file is then expected to be
		// ignored too.
		Assert.Equal(4, saveload.saveloads.Load());
		File.WriteAllBytes(SaveFile, new byte[8]);
		Assert.Equal(4, saveload.saveloads.Load());
	}
}

public class MenuTests : SceneTests
{
	static string Icons()
	{
		return string.Join(" ", Host.icons.Select(name => Host.Part<Image>(name).sprite.name));
	}

	[Fact]
	public void Level_select_unlocks_the_levels_that_the_saved_progress_reached()
	{
		Host.Load(0);
		// Frozen first, to check that Play sets the time scale back to 1.
		Time.timeScale = 0;
		Click("Play");
		Assert.True(Shown("level"));
		Assert.Equal(1, Time.timeScale);
		Saved(3);
		Click("Play");
		// Progress n unlocks image2 up to image n: 3 unlocks two icons, 5 all four, 2 only image2.
		Assert.Equal("unlock unlock imagelock imagelock", Icons());
		Assert.False(Shown("Window"));
		Saved(5);
		Click("backtolevel");
		Assert.Equal("unlock unlock unlock unlock", Icons());
		Saved(2);
		Click("nextlevel");
		Assert.Equal("unlock imagelock imagelock imagelock", Icons());
	}

	[Fact]
	public void Level_buttons_load_only_the_levels_that_the_progress_reached()
	{
		Host.Load(0);
		Click("level1");
		Assert.Equal(1, Application.loadedLevel);
		Saved(2);
		// With progress 2, level3 is refused and scene 1 stays loaded.
		Click("level3");
		Assert.Equal(1, Application.loadedLevel);
		Click("level2");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Home_levelback_and_BacktoLevel_switch_screens_and_Homescreen_loads_the_menu()
	{
		Host.Load(1);
		Click("Home");
		Assert.True(Shown("menu"));
		Assert.False(Shown("game"));
		Click("BacktoLevel");
		Assert.True(Shown("level"));
		Assert.False(Shown("home"));
		Click("levelback");
		Assert.False(Shown("level"));
		Assert.True(Shown("home"));
		Click("Homescreen");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Quit_ends_the_program_and_hides_Plan()
	{
		Host.Load(0);
		Host.Part<GameObject>("Plan").SetActive(true);
		// quitRequested is static, so a Quit from an earlier run would make the check pass by
		// itself.
		Application.quitRequested = false;
		Click("Quit");
		Assert.True(Application.quitRequested);
		Assert.False(Shown("Plan"));
	}

	[Fact]
	public void Quality_slider_sets_the_texture_limit_on_the_next_frame()
	{
		Host.Load(0);
		Host.Slide(2.7f);
		// 2.7 gives 2, so the value is expected to be truncated, not rounded.
		Assert.Equal(2, QualitySettings.masterTextureLimit);
	}
}

public class LevelTests : SceneTests
{
	[Theory]
	[InlineData(1, 45, 15)]
	[InlineData(2, 60, 20)]
	[InlineData(3, 60, 30)]
	[InlineData(4, 50, 60)]
	[InlineData(5, 35, 80)]
	public void Timer_counts_down_then_ends_the_level_by_its_coins_and_keeps_the_higher_progress(int scene, int seconds, int goal)
	{
		// Scene 2, goal 20, as a worked case: "20" from progress 0 completes and saves 3; "19"
		// fails and saves 2; from 9, either result keeps 9, and empty coin text fails.
		foreach (var (saved, coins, result, progress) in new[] {
			(0, goal.ToString(), "LEVEL COMPLETED", scene + 1),
			(0, (goal - 1).ToString(), "LEVEL Failed", scene),
			(9, goal.ToString(), "LEVEL COMPLETED", 9),
			(9, "", "LEVEL Failed", 9) })
		{
			Saved(saved);
			Host.Load(scene);
			Host.Coins(coins);
			Host.Wait(1);
			Assert.Equal(seconds.ToString(), Text("txtDistance"));
			// With scene 1 the text reads 45 after one second and 2 after 44; the result comes at
			// 45.
			Host.Wait(seconds - 2);
			Assert.Equal("2", Text("txtDistance"));
			Assert.Equal("", Text("txtlevel"));
			Host.Wait(1);
			Assert.Equal(result, Text("txtlevel"));
			Assert.Equal(result == "LEVEL COMPLETED", Shown("congrts"));
			Assert.Equal(BitConverter.GetBytes(progress), File.ReadAllBytes(SaveFile));
			// Clearing the text and waiting another second shows the result is written only once.
			Host.Part<Text>("txtlevel").text = "";
			Host.Wait(1);
			Assert.Equal("", Text("txtlevel"));
		}
	}

	[Fact]
	public void Pause_holds_the_countdown_until_pause_or_Resume_and_Back_keeps_time_frozen()
	{
		Host.Load(2);
		Host.Wait(1);
		Click("pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("Pause"));
		Assert.False(Host.Part<Button>("paused").enabled);
		// Paused, the scaled clock stands still, so three seconds later the countdown still reads
		// 60.
		Host.Wait(3);
		Assert.Equal("60", Text("txtDistance"));
		Click("pause");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("Pause"));
		Host.Wait(1);
		Assert.Equal("59", Text("txtDistance"));
		Click("pause");
		Click("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Host.Part<Button>("paused").enabled);
		Host.Wait(1);
		Assert.Equal("58", Text("txtDistance"));
		Click("pause");
		// Back hides the Pause panel but leaves time frozen.
		Click("Back");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown("Pause"));
	}

	[Fact]
	public void Retry_restarts_the_level_and_starts_level1_from_the_menu()
	{
		Host.Load(3);
		Host.Wait(2);
		Click("Retry");
		Assert.Equal(3, Application.loadedLevel);
		Host.Wait(1);
		// The reloaded level counts down from its full 60 again.
		Assert.Equal("60", Text("txtDistance"));
		Host.Load(0);
		// From the menu, Retry starts level1.
		Click("Retry");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Car_hitting_Finish_completes_the_level_and_anything_else_changes_nothing()
	{
		Host.Load(1);
		// Each hit makes a new object with that name; only "Finish" is expected to end the level.
		Host.Hit("Wall");
		Assert.False(Shown("completed"));
		Assert.True(Shown("game"));
		Host.Hit("Finish");
		Assert.True(Shown("completed"));
		Assert.False(Shown("game"));
	}
}
