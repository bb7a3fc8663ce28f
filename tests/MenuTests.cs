/*
 * These tests drive the menu through Play, asserting on the printed output, on which named objects
 * are active and on the saved prefs. Each test makes a new Play, and Game's constructor clears
 * PlayerPrefs and resets the volume. One test covers the menu buttons and panel swaps; the other
 * turns sound and music off and on and checks the stored track.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void MenuButtonsOpenPagesSwapPanelsAndStart() {
		Play play = new Play();
		string output = play.Type("click More", "click Rate");
		Assert.Contains("open URL: market://search", output);
		Assert.Contains("open URL: market://details", output);
		Assert.Contains("ad requested", play.Type("click Setting"));
		Assert.True(Play.Shown("close"));
		Assert.False(Play.Shown("Start"));
		play.Type("click close");
		Assert.False(Play.Shown("close"));
		// The music button lies inside the hidden soundsScreen, so Click finds no active object of
		// that name.
		Assert.Contains("nothing to click named music", play.Type("click music"));
		output = play.Type("click Start");
		Assert.Contains("ad requested", output);
		Assert.Contains("CarSelectScene", output);
	}

	[Fact]
	public void SettingsTurnSoundAndMusicOffAndOnAndKeepTheTrack() {
		Play play = new Play("click Setting", "click music", "click sound", "click m3");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		// After the m3 click, bm holds 2.
		Assert.Equal(2, PlayerPrefs.GetInt("bm"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("music on: none", play.Type("look"));
		Assert.False(Play.Shown("msc"));
		Assert.False(Play.Shown("sond"));
		Assert.True(Play.Shown("mu3"));
		Assert.False(Play.Shown("mu1"));
		string look = play.Type("click music", "click sound", "click close", "click Setting", "look");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, AudioListener.volume);
		// The line ending pins track 3 as the whole list of tracks that are on.
		Assert.Contains("music on: track 3\n", look);
		Assert.True(Play.Shown("msc"));
		Assert.True(Play.Shown("sond"));
		Assert.True(Play.Shown("mu3"));
	}
}
