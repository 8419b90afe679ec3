/*
 * Time mode, Constructor mode and in-game button tests. Mode begins a first launch and enters a
 * mode from the main menu, waiting two seconds for its game scene. Orders and plates are read
 * through GameScene's static lists, MenuArray and MenuAddArray for the order and DoneArray and
 * DoneAddArray for the plate, where an item's tag is the ingredient number that Play.Tap turns
 * into a button name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModeTests {

	static void Mode (string button) {
		Play.FirstLaunch ();
		Play.Click ("Play");
		Play.Click (button, 2);
	}

	[Fact]
	public void TimeModeEndsOnAScoreBoardThatKeepsTheBest () {
		Mode ("TimeMode");
		Assert.Equal (2, GameScene.mode);
		Assert.NotEmpty (GameScene.MenuArray);
		Assert.False (Play.Active ("LevelGoal"));
		// Best keeps the higher score: 40 and then 25 show Score 25 and Best 40.
		Play.End (40);
		Assert.True (Play.Active ("StarBoard2"));
		Assert.Equal ("40", Play.Text ("Score"));
		Assert.Equal ("40", Play.Text ("Best"));

		Play.Click ("ScoreRetry", 2);
		Assert.Equal (2, GameScene.mode);
		Play.End (25);
		Assert.Equal ("25", Play.Text ("Score"));
		Assert.Equal ("40", Play.Text ("Best"));
		Play.Click ("ScoreHome");
		Assert.True (Play.Active ("Play"));
	}

	[Fact]
	public void TimeModeGivesThreeSecondsAnOrderAndTakesThreeAWrongTap () {
		Mode ("TimeMode");
		// A wrong tap is expected to take three seconds and turn the timer red; the 0.1 margin
		// covers the frames the click itself runs.
		float time = GameScene.LevelTime;
		Play.Click ("Ingredient3", 0);
		Assert.Equal (time - 3, GameScene.LevelTime, 0.1f);
		Assert.Equal (Color.red, Play.Get<Text> ("Timer").color);

		// Each tap takes two frames of the running clock.
		int taps = GameScene.MenuArray.Count + GameScene.MenuAddArray.Count;
		// The expected time allows two frames of the clock per tap and then adds the three-second
		// bonus: with 4 taps it is LevelTime - 8 * deltaTime + 3.
		time = GameScene.LevelTime - taps * 2 * Time.deltaTime;
		Play.Tap (GameScene.MenuArray.Concat (GameScene.MenuAddArray));
		Assert.Equal (time + 3, GameScene.LevelTime, 0.01f);
		Assert.Equal (Color.green, Play.Get<Text> ("Timer").color);
		// The green timer is expected to turn white again within a second.
		Host.Run (1);
		Assert.Equal (Color.white, Play.Get<Text> ("Timer").color);

		// A main ingredient once the main part is done only sounds the error.
		Host.Run (1);
		// Runs only when the order has extras, so finishing its main part leaves the order open.
		if (GameScene.MenuAddArray.Count > 0) {
			Play.Tap (GameScene.MenuArray);
			time = GameScene.LevelTime;
			Play.Click ("Ingredient1", 0);
			Assert.Equal (time, GameScene.LevelTime, 0.1f);
			Assert.True (Play.Get<AudioSource> ("ErrorSound").isPlaying);
		}
	}

	[Fact]
	public void ConstructorOpensAllIngredientsWithoutTimerOrOrderAndServesThePlate () {
		Mode ("Constructor");
		Assert.Equal (3, GameScene.mode);
		// All twenty ingredients are open in Constructor mode right after a first launch.
		Assert.All (Enumerable.Range (1, 20), i => Assert.True (Play.Get<Button> ("Ingredient" + i).enabled));
		Assert.False (Play.Active ("Timer") || Play.Active ("MenuBoard") || Play.Active ("MoneyBoard"));
		// Serving an empty plate is expected only to sound the error.
		Play.Click ("ServeButton", 0);
		Assert.True (Play.Get<AudioSource> ("ErrorSound").isPlaying);

		foreach (int i in new[] { 2, 5, 9, 19 })
			Play.Click ("Ingredient" + i, 0);
		// 2, 5 and 9 stack on the plate, and 19 goes among the extras.
		Assert.Equal (new[] { "2", "5", "9" }, GameScene.DoneArray.Select (item => item.tag));
		Assert.Single (GameScene.DoneAddArray);
		// Serving clears the plate and both lists.
		Play.Click ("ServeButton", 2);
		Assert.False (Play.Active ("Plate"));
		Assert.Empty (GameScene.DoneArray);
		Assert.Empty (GameScene.DoneAddArray);
	}

	[Theory]
	[InlineData (new[] { 3 }, 0)]
	[InlineData (new[] { 1, 9 }, 1)]
	[InlineData (new[] { 1, 3, 4, 5, 6 }, 4)]
	[InlineData (new[] { 1, 3, 4, 5, 9, 10 }, 5)]
	public void ConstructorStacksAConeThenIceThenToppingsUpToFiveLayers (int[] taps, int stacked) {
		// Each case gives the taps and how many stack, and any refused tap leaves the error sound
		// playing: 3 alone stacks nothing, and of 1, 3, 4, 5, 9, 10 five stack, the limit the test
		// name gives.
		Mode ("Constructor");
		foreach (int i in taps)
			Play.Click ("Ingredient" + i, 0);
		Assert.Equal (stacked, GameScene.DoneArray.Count);
		Assert.Equal (stacked < taps.Length, Play.Get<AudioSource> ("ErrorSound").isPlaying);
	}

	[Fact]
	public void ConstructorTakesAtMostTwoExtras () {
		Mode ("Constructor");
		// 20, 19 and 20 again: the first two are taken as extras and the third is refused with the
		// error sound.
		foreach (int i in new[] { 20, 19, 20 })
			Play.Click ("Ingredient" + i, 0);
		Assert.Equal (2, GameScene.DoneAddArray.Count);
		Assert.True (Play.Active ("Plate"));
		Assert.True (Play.Get<AudioSource> ("ErrorSound").isPlaying);
	}

	[Fact]
	public void InGameButtonsPauseResumeLeaveAndSwitchTheMusicForGood () {
		Play.FirstLaunch ();
		Play.Stage (1, 1);
		Play.Click ("PauseButton");
		Assert.True (GameScene.paused);
		// While paused the timer text is expected not to change over two seconds, and a tap
		// anywhere resumes.
		string time = Play.Text ("Timer");
		Host.Run (2);
		Assert.Equal (time, Play.Text ("Timer"));
		Host.Tap ();
		Assert.False (GameScene.paused);
		Assert.False (Play.Active ("Pause"));

		// Music off is stored as music 0, stops the music on LoadingScreen and stays off in the
		// menu and on the next round's button sprite.
		Play.Click ("MusicButton", 0);
		Assert.Equal (0, PlayerPrefs.GetInt ("music"));
		Assert.False (Play.Get<AudioSource> ("LoadingScreen").isPlaying);
		Assert.Equal ("game_scene/buttons/button_2.1", Play.Get<Image> ("MusicButton").sprite.name);
		Play.Click ("MenuButton");
		Assert.True (Play.Active ("Play"));
		Assert.False (Play.Get<AudioSource> ("LoadingScreen").isPlaying);

		Play.Click ("Play");
		Play.Click ("TimeMode", 2);
		Assert.Equal ("game_scene/buttons/button_2.1", Play.Get<Image> ("MusicButton").sprite.name);
		Play.Click ("MusicButton", 0);
		Assert.True (Play.Get<AudioSource> ("LoadingScreen").isPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("music"));
		// Back during a round is expected to reach the main menu after one more frame.
		Host.Back ();
		Host.Frame ();
		Assert.True (Play.Active ("Play"));
	}

	[Fact]
	public void BannerShowsEachRoundHidesOnLeavingAndAVideoPlaysEveryThirdRound () {
		Mode ("TimeMode");
		// The last banner line in the log gives the banner's current state.
		Assert.Equal ("ad network: banner shown", Host.log.Last (line => line.StartsWith ("ad network: banner")));
		Play.Click ("AchievementsButton");
		Assert.Equal ("ad network: banner hidden", Host.log.Last (line => line.StartsWith ("ad network: banner")));
		Play.Click ("AchiClose");
		Assert.Equal ("ad network: banner shown", Host.log.Last (line => line.StartsWith ("ad network: banner")));

		// Rounds 1 and 2 show no video; the retry that starts round 3 shows one.
		Play.End (0);
		Play.Click ("ScoreRetry", 2);
		Assert.Equal (0, Play.Count ("Advertisement: video shown"));
		Play.End (0);
		Play.Click ("ScoreRetry", 2);
		Assert.Equal (1, Play.Count ("Advertisement: video shown"));
		Play.Click ("MenuButton");
		Assert.Equal ("ad network: banner hidden", Host.log.Last (line => line.StartsWith ("ad network: banner")));
	}
}
