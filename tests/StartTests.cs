/*
 * Checks the intro's timed change to the menu, the music mute kept in Profile under "Current.Bgs",
 * and the exit confirmation that stops time until it is answered.
 */
using UnityEngine;
using Xunit;

public class StartTests : Harness
{
	[Fact]
	public void IntroPlaysItsMusicThenOpensTheMenuAfterFiveAndAHalfSeconds()
	{
		Start("Intro");
		Assert.Contains("play intro on AudioManager", Player.Played);
		// 5.4 s is still the intro and 5.6 s is the menu, bracketing the 5.5 s change.
		Player.Wait(5.4f);
		Assert.Equal("Intro", Scene);
		Player.Wait(0.2f);
		Assert.Equal("MainMenu", Scene);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void IntroOpensTheMenuOnAClickAndStaysSilentWhenMuted()
	{
		// This is the value the menu's Music button stores when muting, as checked below, so the
		// intro starts without its music.
		Profile.SetInt("Current.Bgs", 4);
		Start("Intro");
		Assert.DoesNotContain("play intro on AudioManager", Player.Played);
		Do("click 100 100");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void MenuMusicButtonMutesAndPlaysAgainAndTheChoiceHoldsAfterARestart()
	{
		Start("MainMenu");
		Do("tap Music");
		Assert.Equal("music_off", Find("Music").renderer.material.mainTexture.name);
		Assert.Equal(4, Profile.GetInt("Current.Bgs"));
		Assert.Contains("mute AudioManager", Player.Played);
		Do("tap Music");
		Assert.Equal("music_on", Find("Music").renderer.material.mainTexture.name);
		Assert.Contains("unmute AudioManager", Player.Played);
		Do("tap Music");
		// Resetting the Player and loading again keeps the Profile, so the muted state set by the
		// third tap is read back.
		Player.Reset();
		Start("MainMenu");
		Assert.Equal("music_off", Find("Music").renderer.material.mainTexture.name);
	}

	[Fact]
	public void ExitAsksFirstAndStopsTimeNoGoesBackYesAndEscapeQuit()
	{
		Start("MainMenu");
		Do("tap Exit");
		Assert.NotNull(Find("Alert/Yes"));
		Assert.Equal(0, Time.timeScale);
		Do("tap No");
		Assert.Null(Find("Alert"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(Player.Quitted);
		Do("tap Exit", "tap Yes");
		Assert.True(Player.Quitted);
		// A fresh Player clears Quitted, so the escape key can be checked on its own.
		Player.Reset();
		Start("MainMenu");
		Do("key escape");
		Assert.True(Player.Quitted);
	}
}
