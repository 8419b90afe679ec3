/*
 * Main menu, mode, location and level board tests, each begun by Play.FirstLaunch with PlayerPrefs
 * cleared and then seeded. Play.Click asserts that the button can be clicked, lets time pass and
 * fails on any logged exception, while Host.Click just returns false for a button that can't be
 * clicked, which the tests use to check locks. Active means found by GameObject.Find, so only
 * objects active in the hierarchy count.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	[Fact]
	public void FirstLaunchSeedsSettingsPlaysMusicAndKeepsOneLoadingScreenAndAdsController () {
		Play.FirstLaunch ();
		// A first launch is expected to seed ingredient 1 open, ingredient 2 closed, level 1
		// unlocked and music on.
		Assert.Equal (1, PlayerPrefs.GetInt ("ingr1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("ingr2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("unlocked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("music"));
		Assert.True (Play.Get<AudioSource> ("LoadingScreen").isPlaying);
		Assert.All (new[] { "Play", "Rate", "MoreGames", "Exit" }, name => Assert.True (Play.Active (name)));

		Play.Click ("Play");
		Play.Click ("TimeMode");
		Play.Click ("MenuButton");
		// After going to a game and back, the description is expected to hold one line each for
		// LoadingScreen and AdsController, so objects kept across scene loads are not duplicated.
		string screen = Host.Describe ();
		Assert.Single (screen.Split ('\n'), line => line.StartsWith ("LoadingScreen"));
		Assert.Single (screen.Split ('\n'), line => line.StartsWith ("AdsController"));
		Assert.True (Play.Active ("Play"));
		Assert.True (Play.Get<AudioSource> ("LoadingScreen").isPlaying);
	}
}

public class MainMenuTests {

	[Fact]
	public void MainMenuOpensModesAndStoreLinksAndQuits () {
		Play.FirstLaunch ();
		Play.Click ("Rate");
		Play.Click ("MoreGames");
		Assert.Contains (Host.log, line => line.StartsWith ("open URL: market://details?id="));
		Assert.Contains (Host.log, line => line.StartsWith ("open URL: market://search?q=pub:"));
		Assert.False (Host.quit);

		Play.Click ("Play");
		Assert.True (Play.Active ("PopUp"));
		Assert.All (new[] { "Play", "Rate", "MoreGames", "Exit" }, name => Assert.False (Play.Active (name)));
		// With the mode pop-up open, Back is expected to quit the game.
		Host.Back ();
		Assert.True (Host.quit);

		Play.FirstLaunch ();
		Play.Click ("Exit");
		Assert.True (Host.quit);
	}

	[Theory]
	[InlineData ("TimeMode", 2)]
	[InlineData ("Constructor", 3)]
	public void ModesLoadTheGameSceneBehindTheLoadingScreen (string button, int mode) {
		Play.FirstLaunch ();
		Play.Click ("Play");
		Assert.True (Host.Click (button));
		// Steps frame by frame to the first frame with GameScene active: the loading screen still
		// covers it there and is expected gone one frame later.
		while (!Play.Active ("GameScene"))
			Host.Frame ();
		Assert.True (Play.Get<SpriteRenderer> ("LoadingScreen").enabled);
		Host.Frame ();
		Assert.False (Play.Get<SpriteRenderer> ("LoadingScreen").enabled);
		// TimeMode starts mode 2 and Constructor mode 3; a career stage is mode 1.
		Assert.Equal (mode, GameScene.mode);
	}
}

public class LocationTests {

	[Fact]
	public void LocationsAnimateTheFirstLockSumStarsAndOpenTheBoard () {
		Play.FirstLaunch ();
		// Stars add up per location over its ten levels at 3 each: levels 1 and 2 give 3 + 2 = 5
		// of 30 in location 1, and level 12 gives 1 of 30 in location 2.
		PlayerPrefs.SetInt ("level1", 3);
		PlayerPrefs.SetInt ("level2", 2);
		PlayerPrefs.SetInt ("level12", 1);
		Play.Click ("Play");
		Play.Click ("Career", 0.5f);
		Assert.False (Play.Active ("PopUp"));
		// On this career visit the first location lock plays its animation; three seconds later it
		// is gone while lock 2 stays.
		Assert.Equal ("LockAnimation", Play.Get<Animator> ("LocationLock1").state);
		Assert.Equal ("5/30", Play.Text ("Stars1"));
		Assert.Equal ("1/30", Play.Text ("Stars2"));
		Assert.Equal ("0/30", Play.Text ("Stars3"));
		Host.Run (3);
		Assert.False (Play.Active ("LocationLock1"));
		Assert.True (Play.Active ("LocationLock2"));
		// Host.Click returns false here, as location 2 is still locked.
		Assert.False (Host.Click ("Location2"));

		Play.Click ("Location1");
		Assert.True (Play.Active ("LevelBoard"));
		Assert.False (Play.Active ("Levels"));
		Play.Click ("LevelsBack");
		Play.Click ("LocationsBack");
		Assert.True (Play.Active ("PopUp"));
		Assert.False (Play.Active ("Levels"));
	}

	[Theory]
	[InlineData (11, 1, "Location2", "Location3")]
	[InlineData (21, 2, "Location3", null)]
	public void ALocationOpensWithItsLockAnimationOnceTenLevelsAreDone (int unlocked, int levelanim, string opened, string closed) {
		Play.FirstLaunch ();
		// unlocked 11 or 21 opens the first level of location 2 or 3; with levelanim one below it,
		// that location's lock is expected to animate away and levelanim to rise by one.
		PlayerPrefs.SetInt ("unlocked", unlocked);
		PlayerPrefs.SetInt ("levelanim", levelanim);
		Play.Click ("Play");
		Play.Click ("Career", 3);
		Assert.False (Play.Active ("LocationLock" + (levelanim + 1)));
		Assert.Equal (levelanim + 1, PlayerPrefs.GetInt ("levelanim"));
		if (closed != null)
			Assert.False (Host.Click (closed));

		Play.Click (opened);
		// A newly opened location's board is expected to show title{n}_1 with only its first level
		// clickable.
		Assert.Equal ("game_scene/levels/title" + (levelanim + 1) + "_1", Play.Get<Image> ("Title").sprite.name);
		Assert.True (Play.Get<Button> ("Level1").enabled);
		Assert.False (Play.Get<Button> ("Level2").enabled);
	}
}

public class LevelBoardTests {

	[Fact]
	public void BoardShowsChecksStarsAndOpensOnlyUnlockedLevelsWithTheNewestAnimated () {
		Play.FirstLaunch ();
		// unlocked 3 with levan 2 makes level 3 the newly opened one: its lock plays
		// LockAnimation1, levan becomes 3, and after two seconds lock 3 is gone while lock 4
		// stays.
		PlayerPrefs.SetInt ("unlocked", 3);
		PlayerPrefs.SetInt ("levan", 2);
		PlayerPrefs.SetInt ("level1", 3);
		PlayerPrefs.SetInt ("level2", 1);
		Play.Click ("Play");
		Play.Click ("Career", 2);
		Play.Click ("Location1", 0.5f);
		Assert.Equal ("game_scene/levels/title1_1", Play.Get<Image> ("Title").sprite.name);
		// Checks mark the levels already passed, 1 and 2, and star objects show each level's best:
		// three on level 1, one on level 2.
		Assert.True (Play.Active ("Check1") && Play.Active ("Check2"));
		Assert.False (Play.Active ("Check3"));
		Assert.True (Play.Active ("Level1Star3"));
		Assert.True (Play.Active ("Level2Star1"));
		Assert.False (Play.Active ("Level2Star2"));
		Assert.True (Play.Active ("NewLock3"));
		Assert.Equal ("LockAnimation1", Play.Get<Animator> ("NewLock3").state);
		Assert.Equal (3, PlayerPrefs.GetInt ("levan"));
		Host.Run (2);
		Assert.False (Play.Active ("NewLock3"));
		Assert.True (Play.Active ("NewLock4"));
		Assert.False (Host.Click ("Level4"));

		Play.Click ("LevelsBack");
		Assert.True (Play.Active ("Levels"));
		Play.Click ("Location1");
		// Level 3 can be clicked once its lock animation is over, and it starts career mode 1 at
		// stage 3.
		Play.Click ("Level3");
		Assert.True (Play.Active ("GameScene"));
		Assert.Equal (1, GameScene.mode);
		Assert.Equal (3, GameScene.stage);
	}
}
