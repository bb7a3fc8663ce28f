/*
 * These tests walk through the car-select and game-mode scenes by clicking named buttons, then
 * check sprite names, gray tints, panel visibility, PlayerPrefs and the scripts' statics. Each
 * Play gets a fresh Game with cleared prefs, but the scripts' statics carry over between Plays.
 */
using UnityEngine;
using Xunit;

public class PickerTests {
	[Fact]
	public void CarAndColourButtonsShowTheChoiceAndTheLock() {
		// One frame runs the new scene's Start, which sets the sprites and the coin text.
		Play play = new Play("click Start", "frames 1");
		Assert.Equal("car 1 colour 1", Play.SpriteOf("car"));
		Assert.Equal("0", GameObject.Find("dollors").GetComponent<TextMesh>().text);
		play.Type("click c2", "click 4");
		Assert.Equal("car 3 colour 4", Play.SpriteOf("car"));
		Assert.Equal("bar of car 3", Play.SpriteOf("bar"));
		// Car 3's price is 50000 * 3 + 50000 = 200000, matching costs[1] in the scene builder.
		Assert.Equal("price 200000", Play.SpriteOf("cost"));
		Assert.False(Play.Gray("c2"));
		Assert.True(Play.Gray("c"));
		Assert.True(Play.Gray("4"));
		Assert.False(Play.Gray("1"));
		play.Type("click c1");
		Assert.Equal("car 2 colour 1", Play.SpriteOf("car"));
		Assert.Equal(2, CarSelectSceneScript.slectedcar);
		Assert.Equal(1, CarSelectSceneScript.Slectedcolor);
		Assert.True(Play.Gray("1"));
		Assert.Contains("loaded MenuScene", play.Type("click back"));
		string output = play.Type("click Start", "click c", "click 3", "click play");
		Assert.False(Play.Shown("locked"));
		Assert.Equal(3, CarSelectSceneScript.Slectedcolor);
		Assert.Contains("loaded GameModeScene", output);
	}

	[Fact]
	public void ShopSellsALockedCarOnlyForEnoughCoins() {
		Play play = new Play();
		// Set after the constructor, because Game's constructor clears PlayerPrefs.
		PlayerPrefs.SetInt("dollors", 200000);
		play.Type("click Start", "click c5", "click play");
		// Button c5 shows car 6, priced at 50000 * 6 + 50000 = 350000; 350000 - 200000 = 150000.
		Assert.Equal("150000", GameObject.Find("needDollor").GetComponent<GUIText>().text);
		Assert.False(Play.Shown("sure"));
		play.Type("click close", "click c2", "click play");
		Assert.False(Play.Shown("more"));
		Assert.True(Play.Shown("sure"));
		play.Type("click no");
		Assert.False(Play.Shown("sure"));
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
		Assert.Contains("loaded GameModeScene", play.Type("click play", "click yes"));
		// Buying car 3 at 200000 leaves none of the 200000 coins.
		Assert.Equal(0, PlayerPrefs.GetInt("dollors"));
		Assert.Equal(1, PlayerPrefs.GetInt("car3"));
		play.Type("click back", "click c2");
		Assert.False(Play.Shown("locked"));
	}

	[Fact]
	public void ModeButtonsSetTheTrafficAndLoadThePlayScene() {
		// This Play is dropped at once, but is2way is static and outlives it.
		new Play("click Start", "click play", "click 2");
		Assert.True(GameModeScript.is2way);
		Play play = new Play("click Start", "click play", "click back");
		Assert.Equal("CarSelectScene", play.game.scene);
		play.Type("click play", "click 1");
		Assert.False(GameModeScript.is2way);
		Assert.Equal("LoadingScene", play.game.scene);
		// The loading scene asks for PlayScene during its first frame, and Load swaps it in after
		// that frame.
		play.Type("frames 1");
		Assert.Equal("PlayScene", play.game.scene);
	}
}
