/*
 * Checks the menu scenes, ad routing and sound setup: first-launch flags, store links, quitting
 * and reset in the main menu, level locks and selection, and a scripted play. Each test starts
 * from Game.Install, so PlayerPrefs and engine state are empty. It then loads a scene and inspects
 * objects found by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenu_FirstLaunchPlayStoreLinksQuitAndReset()
	{
		Game.Install();
		Game.Load("MainMenu");
		// A first launch sets FirstTime to 1 and ShowHelp to 0. A later launch keeps ShowHelp, and
		// ResetAll makes the next load act as a first launch again.
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("FirstTime"), PlayerPrefs.GetInt("ShowHelp")));
		var menu = Game.Find<MainMenuUI>("MainMenuUI");
		menu.MoreAppClick();
		menu.RateUsClick();
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", Engine.Log);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.city.road.builder.crane.construction", Engine.Log);

		// A later launch keeps the help flag; ResetAll makes the next launch a first one again.
		PlayerPrefs.SetInt("ShowHelp", 1);
		Game.Load("MainMenu");
		Assert.Equal(1, PlayerPrefs.GetInt("ShowHelp"));
		new GameConstants().ResetAll();
		Game.Load("MainMenu");
		Assert.Equal(0, PlayerPrefs.GetInt("ShowHelp"));

		Game.Find<MainMenuUI>("MainMenuUI").PlayClick();
		Engine.Frame();
		Assert.Equal("SelectionScene", Application.loadedLevelName);
		Game.Find<SelectionUI>("SelectionUI").HomeClick();
		Engine.Frame();
		Game.Find<MainMenuUI>("MainMenuUI").Quit();
		Assert.Contains("Application.Quit", Engine.Log);
	}

	/// <summary>
	/// Reads whether a given child of each level button is active. The assertions below expect
	/// child 0 to be active on locked levels and child 1 on the current level.
	/// </summary>
	static bool[] Shown(SelectionUI ui, int child) => ui.Levels.Select(l => l.transform.GetChild(child).gameObject.activeSelf).ToArray();

	[Fact]
	public void Selection_LocksFollowProgressAndOnlyOpenLevelsLoad()
	{
		Game.Install();
		PlayerPrefs.SetInt("levelLockFrom", 3);
		PlayerPrefs.SetInt("levelNo", 2);
		Game.Load("SelectionScene");
		var ui = Game.Find<SelectionUI>("SelectionUI");
		// With levelLockFrom 3, buttons 3 to 9 show as locked. Pressing a locked level opens
		// LockDialog and leaves levelNo unchanged. An open level becomes current and is stored,
		// and it requests the gameplay-start interstitial before GamePlay loads.
		Assert.Equal(Enumerable.Range(0, 10).Select(i => i >= 3), Shown(ui, 0));
		Assert.Equal(Enumerable.Range(0, 10).Select(i => i == 2), Shown(ui, 1));

		ui.LevelBPressed(5);
		Assert.True(ui.LockDialog.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("levelNo"));
		ui.OkUnlockDialog();
		Assert.False(ui.LockDialog.activeSelf);

		ui.LevelBPressed(1);
		Assert.Equal(Enumerable.Range(0, 10).Select(i => i == 1), Shown(ui, 1));
		Assert.Equal(1, PlayerPrefs.GetInt("levelNo"));
		Assert.Equal("ShowGamePlayStartAddNonStatic", Game.Find<AdNetworkPlugin>("ADInterstitial").LastAd);
		Engine.Frame();
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void Selection_FreshInstallOpensLevelOneAndNextLoadsGamePlay()
	{
		Game.Install();
		Game.Load("SelectionScene");
		var ui = Game.Find<SelectionUI>("SelectionUI");
		// A fresh install stores levelLockFrom 1, so only level 0 is open.
		Assert.Equal(1, PlayerPrefs.GetInt("levelLockFrom"));
		Assert.Equal(Enumerable.Range(0, 10).Select(i => i >= 1), Shown(ui, 0));
		ui.NextClick();
		Engine.Frame();
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void Ads_AdCallingTestJSReachesThePluginThroughAdInitializerJS()
	{
		Game.Install();
		Game.Load("MainMenu");
		var calls = Game.Find<AdCallingTestJS>("ADInterstitial");
		var plugin = Game.Find<AdNetworkPlugin>("ADInterstitial");
		// Every public Show method of AdCallingTestJS, eight in all, must reach the plugin as the
		// same name plus NonStatic without logging an error.
		var methods = typeof(AdCallingTestJS).GetMethods().Where(m => m.Name.StartsWith("Show")).ToList();
		Assert.Equal(8, methods.Count);
		foreach (var method in methods)
		{
			method.Invoke(calls, null);
			Assert.Equal(method.Name + "NonStatic", plugin.LastAd);
		}
		Assert.DoesNotContain(Engine.Log, line => line.StartsWith("[error]"));
	}

	[Fact]
	public void Sounds_OneShotSourcesOnlyForGivenClips()
	{
		Game.Install();
		Game.Load("MainMenu");
		var sounds = Game.Find<SoundController>("Sounds");
		// Both sources get their clip, with no play on awake, no loop and linear rolloff, and they
		// are separate sources. A controller with no clips creates no source.
		foreach (var (source, clip) in new[] { (sounds.ButtonAudioSource, sounds.ButtonAudioClip), (sounds.SwitchButtonAudioSource, sounds.SwitchButtonAudioClip) })
		{
			Assert.Same(clip, source.clip);
			Assert.Equal((false, false, AudioRolloffMode.Linear), (source.playOnAwake, source.loop, source.rolloffMode));
		}
		Assert.NotSame(sounds.ButtonAudioSource, sounds.SwitchButtonAudioSource);
		var silent = new GameObject("Silent").AddComponent<SoundController>();
		Engine.Frame();
		Assert.Null(silent.ButtonAudioSource);
	}

	[Fact]
	public void Start_ExamplePlaysLevelOneAndUnlocksLevelTwo()
	{
		Game.Install();
		// The scripted run plays level 0 to completion, leaving levelNo at 0 and levelLockFrom at
		// 2.
		Program.Play();
		Assert.Equal((0, 2), (PlayerPrefs.GetInt("levelNo"), PlayerPrefs.GetInt("levelLockFrom")));
		Assert.Contains("GameCompleted", Engine.Log);
	}
}
