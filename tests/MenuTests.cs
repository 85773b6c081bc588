// The start menu (receiver), its save and shop, and the advert.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the start menu scene. Each test begins on a fresh engine with an empty save and may seed
/// prefs before the first frame. It sends the menu's button messages, then checks saved prefs,
/// labels, shown panels, the loaded level, the quit flag and console output over simulated time.
/// </summary>
public class MenuTests : Play
{
	public MenuTests() { Scenes.Menu(); }

	[Fact]
	public void FirstLaunchSeedsTheSaveShowsItAndTheSplash()
	{
		// With no GameTime saved, the first second seeds 100 gold, both skills at level 1 and a
		// launch count of 1.
		Scenes.Run(1);
		Assert.Equal(new[] { 100, 1, 1, 1 }, Saved("GoldNumber", "Jineng1Number", "Jineng2Number", "GameTime"));
		Assert.Equal(new[] { "100", "1", "1" }, new[] { Text("goldNumber"), Text("jineng1"), Text("jineng2") });
		Assert.True(Shown("Pane0") && !Shown("Panel6") && !Shown("Panel7"));
		// The splash Pane0 is gone 1.1 seconds later.
		Scenes.Run(1.1f);
		Assert.False(Shown("Pane0"));
	}

	[Fact]
	public void ALaterLaunchKeepsTheSaveAndCountsTheLaunch()
	{
		// With GameTime already 3, the launch keeps the saved gold of 7 and raises the count to 4.
		PlayerPrefs.SetInt("GameTime", 3);
		PlayerPrefs.SetInt("GoldNumber", 7);
		Scenes.Run(0.1f);
		Assert.Equal("7", Text("goldNumber"));
		Assert.Equal(4, PlayerPrefs.GetInt("GameTime"));
	}

	[Fact]
	public void MenuButtonsSwitchPanelsAndQuit()
	{
		Scenes.Run(0.1f);
		Scenes.Send("Menu", "ReceiverAbout");
		Scenes.Run(0.1f);
		Assert.True(Shown("Pane2") && !Shown("Panel"));
		Scenes.Send("Menu", "ReceiverBack");
		Scenes.Run(0.1f);
		Assert.True(Shown("Panel") && !Shown("Pane2"));
		Scenes.Send("Menu", "ReceiverBegain");
		Scenes.Run(0.1f);
		// Pane4 appears only after a delay of between 0.1 and 0.3 seconds.
		Assert.False(Shown("Panel") || Shown("Pane4"));
		Scenes.Run(0.2f);
		Assert.True(Shown("Pane4"));
		Scenes.Send("Menu", "ReceiverOut");
		// Quitting waits more than 0.4 seconds but at most 0.6.
		Scenes.Run(0.4f);
		Assert.False(Engine.quit);
		Scenes.Run(0.2f);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void BuyingPaysAndSavesAndTooLittleGoldFlashesPanel7()
	{
		Scenes.Run(0.1f);
		// Level 1 costs 100 × 1² = 100, which is all of the seeded gold.
		Scenes.Send("Menu", "Receiverji_1");
		Scenes.Run(0.1f);
		Assert.Equal(new[] { 0, 2 }, Saved("GoldNumber", "Jineng1Number"));
		Assert.Equal(new[] { "0", "2" }, new[] { Text("goldNumber"), Text("jineng1") });
		Scenes.Send("Menu", "Receiverji_2");
		// With 0 gold, the skill 2 purchase only flashes Panel7, which is gone within 0.6 seconds,
		// and the save is unchanged.
		Assert.True(Shown("Panel7"));
		Scenes.Run(0.6f);
		Assert.False(Shown("Panel7"));
		Assert.Equal(new[] { 0, 1 }, Saved("GoldNumber", "Jineng2Number"));
	}

	[Fact]
	public void AnUpgradeCostsAHundredTimesTheLevelSquared()
	{
		// As in the test above, a saved GameTime keeps these prefs. Level 3 costs 100 × 3² = 900,
		// exactly the gold.
		PlayerPrefs.SetInt("GameTime", 1);
		PlayerPrefs.SetInt("GoldNumber", 900);
		PlayerPrefs.SetInt("Jineng2Number", 3);
		Scenes.Run(0.1f);
		Scenes.Send("Menu", "Receiverji_2");
		Assert.Equal(new[] { 0, 4 }, Saved("GoldNumber", "Jineng2Number"));
	}

	[Fact]
	public void StartingAGameShowsLoadingThenLoadsLevel2()
	{
		Scenes.Run(0.1f);
		Scenes.Send("Menu", "ReceiverStartGame");
		Assert.True(Shown("Panel6") && !Shown("Pane4"));
		// Level "2" loads within a second of the button.
		Assert.Equal("2", Scenes.Run(1));
	}

	[Fact]
	public void OneAdIsShownFromOneSecondOnAndItsResultLogged()
	{
		// Console output is captured so the ad's logged result can be counted. It is restored in
		// finally so later tests write to the real console.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Scenes.Run(0.9f);
			Assert.DoesNotContain("Finished", log.ToString());
			// Between 0.9 and 6.9 seconds, exactly one line reads "Finished".
			Scenes.Run(6);
			Assert.Single(Array.FindAll(log.ToString().Split('\n'), line => line.Trim() == "Finished"));
		}
		finally { Console.SetOut(console); }
	}
}
