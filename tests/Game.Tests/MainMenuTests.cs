/*
 * Drives the main menu's settings, back key and welcome-back reward, using Restart to check that
 * each choice or reward state outlives a relaunch.
 */
using System;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void MusicSwitchedOffStaysOffAfterARestart()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Main/Settings");
		Tap("SettingsMenu(Clone)/Music");
		Tap("SettingsMenu(Clone)/Ok");
		Assert.Null(GameObject.Find("SettingsMenu(Clone)"));

		Restart();
		// After Restart the setting comes back from the save, so the music source starts muted
		// without any tap.
		Assert.True(SoundManager.Instance.GetComponent<AudioSource>().mute);
		Tap("ZMainMenu(Clone)/Main/Settings");
		Assert.Equal("OFF", Label("SettingsMenu(Clone)/Music/State"));
		Tap("SettingsMenu(Clone)/Music");
		Assert.False(SoundManager.Instance.GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void SoundSwitchedOnAfterALaunchWithSoundOffIsHeardAndOffAgainSilencesAll()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Main/Settings");
		Tap("SettingsMenu(Clone)/Sound");
		Tap("SettingsMenu(Clone)/Ok");

		Restart();
		SoundManager sound = SoundManager.Instance;
		// A launch with sound off silences everything through the listener volume. Switching sound
		// on must also unmute both sources, and switching it off again mutes them.
		Assert.Equal(0f, AudioListener.volume);
		Tap("ZMainMenu(Clone)/Main/Settings");
		Tap("SettingsMenu(Clone)/Sound");
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(sound.gamePlayEffectsSource.mute);
		Assert.False(sound.playerAudioSource.mute);
		Tap("SettingsMenu(Clone)/Sound");
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(sound.gamePlayEffectsSource.mute);
		Assert.True(sound.playerAudioSource.mute);
	}

	[Fact]
	public void BackKeyClosesThePopupThenReturnsToTheMainScreen()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Main/Weapons");
		// The base class leaves no ad ready, so Free Cash opens the no-video popup instead of
		// paying a reward.
		Tap("ZMainMenu(Clone)/Top/FreeCash");
		Assert.NotNull(GameObject.Find("ZMainMenu(Clone)/Popups/NoVideoReward"));

		// The back key works from the top down: the first press only closes the popup, and the
		// second leaves the shop.
		Back();
		Assert.Null(GameObject.Find("ZMainMenu(Clone)/Popups/NoVideoReward"));
		Assert.NotNull(GameObject.Find("ZMainMenu(Clone)/WeaponShop"));
		Back();
		Assert.NotNull(GameObject.Find("ZMainMenu(Clone)/Main"));
		Assert.Null(GameObject.Find("ZMainMenu(Clone)/WeaponShop"));
	}

	/// <summary>
	/// Stores a last-play time two days back, in DateTime.ToBinary form, and saves it so the next
	/// launch sees a gap of more than a day.
	/// </summary>
	static void LastPlayedTwoDaysAgo()
	{
		PlayerPrefs.SetString("lastPlayDateTime", DateTime.Now.AddDays(-2).ToBinary().ToString());
		PlayerPrefs.Save();
	}

	[Fact]
	public void PlayerBackAfterADayIsRewardedOnceAndMoreTheNextTime()
	{
		StartGame();
		Assert.Null(GameObject.Find("ZMainMenu(Clone)/WelcomeBack"));
		LastPlayedTwoDaysAgo();

		Restart();
		Tap("ZMainMenu(Clone)/WelcomeBack/Okay");
		// Starting from 100 of each, the first reward adds 50 gold and 500 cash.
		Assert.Equal("150", Label("ZMainMenu(Clone)/Top/Gold"));
		Assert.Equal("600", Label("ZMainMenu(Clone)/Top/Cash"));
		Restart();
		// A relaunch with no new gap shows no popup, so each absence is rewarded once.
		Assert.Null(GameObject.Find("ZMainMenu(Clone)/WelcomeBack"));
		LastPlayedTwoDaysAgo();

		Restart();
		Engine.Frame();
		Assert.Equal("1000", Label("ZMainMenu(Clone)/WelcomeBack/Cash"));
		Assert.Equal("100", Label("ZMainMenu(Clone)/WelcomeBack/Gold"));
	}
}
