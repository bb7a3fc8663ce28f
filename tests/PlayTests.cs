/*
 * Drives the game through the Play harness, which takes typed commands such as "drive", "frames",
 * "click" and "crash", and then checks the scene, shown texts, PlayerPrefs and Time.timeScale.
 * Each test starts its own run with Play.Run and a car choice. The order and count of Type calls
 * matter, because several checks expect a change on one exact frame. Roads is the one helper; it
 * reads road positions from the scene list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests {
	[Fact]
	public void RunStartsWithTheChosenCarAndTheCameraFollowsIt() {
		Play play = Play.Run("1");
		Assert.Equal("car 1 colour 4", SelectplaycarScript.car.name);
		Assert.False(Play.Shown("car 1 colour 1"));
		// The camera trails the driven position by 15 on z: driving to 500 puts it at 485.
		Assert.Equal(69, Camera.main.transform.position.z);
		play.Type("drive 500");
		Assert.Equal(485, Camera.main.transform.position.z);
	}

	[Fact]
	public void RoadGrowsAheadAndDropsThePieceBehind() {
		Play play = Play.Run("1");
		play.Type("drive 2000");
		// Road pieces sit 3000 apart. At 2000 the next piece, at 3000, already exists. At 3200 the
		// piece at 0 has been dropped. Near 4600 a piece at 6000 is added.
		Assert.Equal(new float[] { 0, 3000 }, Roads());
		play.Type("drive 3200");
		Assert.Equal(new float[] { 3000 }, Roads());
		play.Type("frames 100", "drive 4600");
		Assert.Equal(new float[] { 3000, 6000 }, Roads());
	}

	[Fact]
	public void TrafficComesAheadInTheLanesAndLeaves() {
		Play play = Play.Run("2");
		HashSet<GameObject> seen = new HashSet<GameObject>();
		List<int> spawned = new List<int>();
		for (int frame = 1; frame <= 300; frame++) {
			// Each frame moves the driven position 10 further, starting from 94.
			play.Type("drive " + (84 + 10 * frame));
			foreach (GameObject car in Play.Traffic().Where(seen.Add)) {
				Vector3 p = car.transform.position;
				spawned.Add(frame);
				Assert.Equal("traffic", car.transform.parent.name);
				Assert.Contains(p.x, new[] { 149.5f, 154.5f, 160f, 165f });
				// New traffic appears 590 to 600 ahead of the camera.
				Assert.InRange(p.z - Camera.main.transform.position.z, 590, 600);
				// Cars in the two lanes at x 160 and above face the other way, rotated 180.
				Assert.Equal(p.x >= 160 ? 180 : 0, car.transform.localEulerAngles.y);
			}
			float z = SelectplaycarScript.car.position.z;
			// Live traffic is kept between 20 behind and 630 ahead of the player's car.
			Assert.All(Play.Traffic(), t => Assert.InRange(t.transform.position.z, z - 20, z + 630));
		}
		Assert.True(spawned.Count >= 6);
		for (int k = 1; k < spawned.Count; k++) {
			// Gaps between spawns are always one of these frame counts.
			Assert.Contains(spawned[k] - spawned[k - 1], new[] { 20, 30, 40, 45 });
		}
		while (Play.Traffic().Count == 0) {
			play.Type("frames 1");
		}
		GameObject first = Play.Traffic()[0];
		Vector3 at = first.transform.position;
		// Two copies are placed 4 and 10 ahead of the first car. After one frame, the original and
		// the copy 4 ahead are both gone, while the copy 10 ahead stays.
		GameObject near = (GameObject)Object.Instantiate(first, new Vector3(at.x, at.y, at.z + 4), Quaternion.identity);
		GameObject apart = (GameObject)Object.Instantiate(first, new Vector3(at.x, at.y, at.z + 10), Quaternion.identity);
		play.Type("frames 1");
		Assert.DoesNotContain(first, GameObject.scene);
		Assert.DoesNotContain(near, GameObject.scene);
		Assert.Contains(apart, GameObject.scene);
	}

	[Fact]
	public void CrashPaysForDistanceAndCarsPassedAndTheCoinsBuyACar() {
		Play play = Play.Run("1");
		PlayerPrefs.SetInt("dollors", 1000);
		play.Type("frames 100");
		// The cars passed are counted as the traffic alive after 100 frames.
		int passed = Play.Traffic().Count;
		play.Type("drive 1500084");
		Assert.Equal("1500", Play.TextOf("distance"));
		while (Play.Traffic().Count == 0) {
			play.Type("frames 1");
		}
		GameObject car = SelectplaycarScript.car.gameObject;
		GameObject body = car.transform.GetChild(0).gameObject;
		play.Type("crash");
		Assert.False(Play.Shown("wheel"));
		Assert.Equal("wreck", body.transform.parent.name);
		play.Type("frames 7");
		Assert.NotNull(car.GetComponent<Rigidbody>());
		play.Type("frames 1");
		// The Rigidbody survives 7 frames after the crash and is gone on the 8th.
		Assert.Null(car.GetComponent<Rigidbody>());
		play.Type("frames 6");
		Assert.False(Play.Shown("garage"));
		play.Type("frames 1");
		// Distance pays 100 coins a unit, and each passed car pays 20; for example, 1500 and 3
		// cars give 150060.
		int coins = 150000 + 20 * passed;
		Assert.Equal(0, Time.timeScale);
		Assert.False(Play.Shown("pause"));
		Assert.Equal("1500", Play.TextOf("total distance"));
		Assert.Equal(passed.ToString(), Play.TextOf("cars passed"));
		Assert.Equal("150000", Play.TextOf("coins for distance"));
		Assert.Equal((20 * passed).ToString(), Play.TextOf("coins for cars passed"));
		Assert.Equal(coins.ToString(), Play.TextOf("coins in all"));
		Assert.Equal("1000", Play.TextOf("balance"));
		play.Type("frames 28");
		Assert.False(Play.Shown("adddollor"));
		play.Type("frames 1");
		// The award shows on the 29th frame after the summary, and only then is it added to the
		// saved balance.
		Assert.Equal("+" + coins, Play.TextOf("adddollor"));
		Assert.Equal((1000 + coins).ToString(), Play.TextOf("balance"));
		Assert.Equal(1000 + coins, PlayerPrefs.GetInt("dollors"));
		Assert.Contains("sound: playscensounds", play.Type("click garage"));
		Assert.Equal("CarSelectScene", play.game.scene);
		Assert.Equal(1, Time.timeScale);
		play.Type("click c1", "click play", "click yes");
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		// Buying the second car costs 150000 coins.
		Assert.Equal(1000 + coins - 150000, PlayerPrefs.GetInt("dollors"));
	}

	[Fact]
	public void PauseStopsTimeAndTheMenusLeaveWithTimeRunning() {
		Play play = Play.Run("1");
		string output = play.Type("click pause");
		Assert.Contains("sound: playscensounds", output);
		// Pausing plays a sound, requests an ad and freezes time.
		Assert.Contains("ad requested", output);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Shown("resume"));
		Assert.False(Play.Shown("pause"));
		play.Type("click resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Shown("pause"));
		Assert.False(Play.Shown("resume"));
		play.Type("click pause", "click restart");
		Assert.Equal("LoadingScene", play.game.scene);
		// Restart and menu both leave with the time scale back at 1.
		Assert.Equal(1, Time.timeScale);
		play.Type("frames 1", "click pause", "click menu");
		Assert.Equal("MenuScene", play.game.scene);
		Assert.Equal(1, Time.timeScale);
	}

	private static float[] Roads() {
		// Returns the z of every object named road, sorted ascending.
		return GameObject.scene.Where(g => g.name == "road").Select(g => g.transform.position.z).OrderBy(z => z).ToArray();
	}
}
