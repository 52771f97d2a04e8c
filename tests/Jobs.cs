// One short test a job of the game (../shared/DESIGN.md), each through the example's own scene setup and
// commands, as a player runs them.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so the constructor below runs before each one; all
/// tests share the engine's static state.
/// </summary>
public class Jobs
{
	// Each test is a new run of the game: nothing stored, time running, and its start printed nowhere.
	public Jobs()
	{
		// Stored values, timeScale and quit are static and outlive a test, so a test that freezes
		// time or quits would otherwise change the next one.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Engine.quit = false;
		// With no commands this only points Console at a fresh writer, so what the scene load
		// prints goes there and is dropped.
		Run();
		Program.Start();
	}

	// What the commands print.
	static string Run(params string[] commands)
	{
		StringWriter output = new StringWriter();
		// Each call swaps Console's output, so the text returned holds only these commands'
		// output; lines end with Environment.NewLine, which the asserts write as "\n".
		Console.SetOut(output);
		foreach (string command in commands)
			Program.Run(command);
		return output.ToString();
	}

	static string[] Repeat(int times, string command)
	{
		return Enumerable.Repeat(command, times).ToArray();
	}

	[Fact]
	public void main_menu_start_seeds_the_first_run_and_keeps_a_later_one()
	{
		// Expects these keys printed next to each other in this order by the prefs command.
		Assert.Contains("car2=0\ncar3=0\ncar4=0\ncar5=0\nlap4=0", Run("prefs"));
		Assert.Contains("tutorial=show\naudioLis=1", Run("prefs"));
		PlayerPrefs.SetInt("tCoins", 7);
		PlayerPrefs.SetInt("audioLis", 0);
		// Reloading with values already stored must keep them; audioLis 0 shows as paused and the
		// mute button.
		string output = Run("load main_menu", "gui", "prefs");
		Assert.Contains("event Main Menu", output);
		Assert.Contains("tCoins=7", output);
		Assert.Contains("paused true", output);
		Assert.Contains("button 600 430.49 100 32 \"\" mute", output);
	}

	[Fact]
	public void main_menu_buttons_load_their_scenes_and_earn_coins()
	{
		Assert.Contains("loaded player_select", Run("click 100 250"));
		Assert.Contains("loaded cradit", Run("load main_menu", "click 600 200"));
		Assert.Contains("loaded achievements", Run("load main_menu", "click 100 285"));
		Assert.Contains("texture 0 0 800 480 server", Run("load main_menu", "click 200 420", "frames 1", "gui"));
		Assert.DoesNotContain("server", Run("send \"Main Camera\" CurrencyEarned 250", "gui"));
		// The parse fails inside the script and is printed as an error, leaving the 250 coins
		// earned above.
		Assert.Contains("error FormatException", Run("send \"Main Camera\" CurrencyEarned abc"));
		Assert.Equal(250, PlayerPrefs.GetInt("tCoins"));
	}

	[Fact]
	public void quit_dialog_opens_closes_and_quits()
	{
		// The dialog opens during the click's frame, so one more frame is needed before gui shows
		// a pass drawn with it open.
		Assert.Contains("\"Quit Game.?\"", Run("click 760 30", "frames 1", "gui"));
		Assert.DoesNotContain("Quit Game", Run("key Escape", "frames 1", "gui"));
		Assert.DoesNotContain("Quit Game", Run("key Escape", "click 575 65", "frames 1", "gui"));
		Assert.Contains("server", Run("key Escape", "click 450 180", "frames 1", "gui"));
		Assert.Contains("quit", Run("click 300 180"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void clear_dialog_deletes_every_preference()
	{
		Assert.Contains("\"Clear Game.?\"", Run("send \"Main Camera\" clear", "gui"));
		// Confirming deletes every value, so prefs prints no "key=value" line.
		Assert.DoesNotContain("=", Run("click 400 140", "prefs"));
		Assert.DoesNotContain("Clear Game", Run("click 575 65", "frames 1", "gui"));
		// A fresh load seeds the values again.
		Assert.Contains("tutorial=show", Run("load main_menu", "prefs"));
	}

	[Fact]
	public void sound_is_muted_and_unmuted_and_kept_for_the_next_scene()
	{
		Assert.Contains("sound button", Run("click 375 440"));
		Assert.DoesNotContain("sound button", Run("click 650 445", "click 375 440"));
		Assert.Equal(0, PlayerPrefs.GetInt("audioLis"));
		Assert.Contains("button 710 150 80 80 mute", Run("load level_1", "gui"));
		Assert.Contains("paused false", Run("click 750 190", "gui"));
		Assert.Equal(1, PlayerPrefs.GetInt("audioLis"));
		Assert.DoesNotContain("button 710 150", Run("load level_select", "gui"));
	}

	[Fact]
	public void track_select_steps_round_the_slots_and_glides_the_cars()
	{
		// Sixty frames give the cars time to glide after three steps; x 40 is where car4Pos was
		// set in the scene.
		string output = Run("load level_select", "click 750 200", "click 750 200", "click 750 200", "frames 60", "gui", "objects");
		Assert.Contains("texture 368 208 64 64 lock", output);
		Assert.DoesNotContain("button 400 387.1", output);
		Assert.Contains("cars (40.0, 0.0, 0.0)", output);
		// From 600 to 100 is dx = -500, far beyond the 50 needed, so it is a left swipe.
		Run("swipe 600 240 100 240");
		Assert.Equal("level5", PlayerPrefs.GetString("levelName"));
		Run("swipe 100 240 600 240");
		Assert.Equal("level4", PlayerPrefs.GetString("levelName"));
		output = Run("load level_select", "click 40 200", "frames 1", "gui");
		Assert.DoesNotContain("button 400 387.1", output);
		Assert.DoesNotContain("64 lock", output);
	}

	[Fact]
	public void track_select_unlocks_tracks_for_4000_coins()
	{
		Assert.Contains("pop2", Run("load level_select", "click 400 350", "frames 1", "gui"));
		Assert.Contains("server", Run("click 200 300", "frames 1", "gui"));
		// The second send fails to parse, so the total stays 4500.
		Run("send \"Main Camera\" CurrencyEarned 4500", "send \"Main Camera\" CurrencyEarned abc");
		Assert.DoesNotContain("window", Run("click 400 350", "click 600 300", "frames 1", "gui"));
		Assert.DoesNotContain("window", Run("click 400 350", "click 400 350", "frames 1", "gui"));
		// Buying spends 4000 of the 4500, which leaves the 500 checked below.
		string output = Run("click 400 350", "click 200 300", "click 750 200", "click 750 200", "click 750 200", "frames 1", "gui");
		Assert.Equal(500, PlayerPrefs.GetInt("tCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("lap4"));
		Assert.DoesNotContain("unlock", output);
		Assert.DoesNotContain("64 lock", output);
	}

	[Fact]
	public void track_select_races_the_tutorial_then_the_track_and_goes_back()
	{
		Assert.Contains("loaded tutorial", Run("load level_select", "click 600 420"));
		PlayerPrefs.SetString("tutorial", "done");
		Assert.Contains("loaded level2", Run("load level_select", "click 750 200", "click 600 420"));
		Assert.Contains("loaded player_select", Run("load level_select", "click 200 420"));
		Assert.Contains("loaded player_select", Run("load level_select", "key Escape"));
	}

	[Fact]
	public void coins_count_and_send_each_achievement_once()
	{
		Run("load level_1");
		// coin1 keeps its Collider from the first enter, so every later enter reuses it.
		Run(Repeat(29, "enter Car coin1"));
		Assert.Equal("true", PlayerPrefs.GetString("ach3"));
		Assert.Equal("false", PlayerPrefs.GetString("ach1"));
		string output = Run(Repeat(31, "enter Car coin2").Append("gui").ToArray());
		Assert.Contains("box 5 20 160 70 \"60\"", output);
		Assert.Contains("box 5 90 160 70 \" 1200\"", output);
		foreach (int id in new[] { 1, 3, 12, 17 })
			Assert.Equal("true", PlayerPrefs.GetString("ach" + id));
	}

	[Fact]
	public void finish_unlocks_the_next_level_freezes_time_and_offers_the_menu()
	{
		string output = Run("load level_1", "hit gamecom Car", "gui", "objects");
		Assert.Equal("unlocked", PlayerPrefs.GetString("level2Status"));
		Assert.Contains("timeScale 0", output);
		Assert.Contains("unlock_t", output);
		Assert.Contains("endcam", output);
		Assert.Contains("\"Play Again\"", output);
		Assert.Contains("loaded level_1", Run("click 450 225"));
		Assert.Contains("timeScale 1", Run("frames 1", "gui"));
		Assert.DoesNotContain("\"Play Again\"", Run("hit gamecom \"AI Waypoint-Based Car\"", "hit gamecom Car", "gui"));
		// Car5 is made bare by the contact, since race scenes have no object of that name.
		output = Run("load level_5", "hit gamecom Car5", "objects", "click 450 345");
		Assert.DoesNotContain("unlock_t", output);
		Assert.Equal("", PlayerPrefs.GetString("level6Status"));
		Assert.Contains("loaded main_menu", output);
	}

	[Fact]
	public void crash_shows_the_crash_screen_then_reloads()
	{
		// Counting the hit's own frame, the crash screen is absent 86 frames after the contact,
		// shown by frame 96, and the reload comes after frame 266 and by frame 276.
		Assert.DoesNotContain("crash", Run("load level_1", "hit wall Car", "frames 85", "gui"));
		Assert.Contains("texture 0 0 800 480 crash", Run("frames 10", "gui"));
		Assert.DoesNotContain("loaded", Run("frames 170"));
		Assert.Contains("loaded level_1", Run("frames 10"));
		// A wall contact from another object reloads within that same command's frame.
		Assert.Contains("loaded level_1", Run("hit wall Car3"));
	}

	[Fact]
	public void coins_turn_every_frame_and_go_when_out_of_view()
	{
		Assert.Contains("coin1 (0.0, 0.0, 0.0) (0.0, 15.0, 0.0)", Run("load islamabad", "frames 2", "objects"));
		// Once the coin gets OnBecameInvisible it is no longer listed among the active objects.
		Assert.DoesNotContain("coin1", Run("invisible coin1", "objects"));
	}
}
