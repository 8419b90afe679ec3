/*
 * Achievement tests: counters kept in PlayerPrefs, the tabbed board with progress bars and smoke
 * on badges not yet earned, pop-ups for newly earned ones, analytics lines in Host.log and Russian
 * texts. Every test starts with Play.FirstLaunch, which clears PlayerPrefs, so keys set right
 * after it seed the game state before a stage is opened. Assertions find objects by name through
 * GameObject.Find, which sees only objects active in the hierarchy, and check pictures by sprite
 * name, since nothing is drawn.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AchievementTests {

	[Fact]
	public void PlayCountsAchievementsThatTheBoardShowsByTabWithProgress () {
		Play.FirstLaunch ();
		Play.Stage (1, 1);
		Play.Serve ();
		Play.Click ("AchievementsButton");
		Assert.True (GameScene.paused);
		// One served order is expected to raise the a4_1_h counter to 1, and opening the board
		// pauses the game.
		Assert.Equal (1, PlayerPrefs.GetInt ("a4_1_h"));
		Assert.Equal ("Complete 5 stages with 3 stars", Play.Text ("AchiDescr1"));

		Play.Click ("Tab4");
		Assert.Equal ("Serve 10 any ice-creams", Play.Text ("AchiDescr1"));
		Assert.Equal ("achievements/achieve-board/a4/a4_1", Play.Get<Image> ("Badge1").sprite.name);
		// A progress bar scales in y by count over goal: one order served of the ten this badge
		// asks for gives 1 / 10 = 0.1, compared to three decimal places.
		Assert.Equal (0.1f, Play.Get<RectTransform> ("Progress1").localScale.y, 3);
		Assert.True (Play.Active ("Smoke1"));
		Assert.Equal ("achievements/achieve-board/buttons/baen4", Play.Get<Image> ("Tab4").sprite.name);
		Assert.Equal ("achievements/achieve-board/buttons/gbaen_1", Play.Get<Image> ("Tab1").sprite.name);

		Play.Click ("AchiClose");
		Assert.False (GameScene.paused);
		Assert.False (Play.Active ("AchiBoard"));
		// Closing the board resumes play and stores the last open tab under the key tab.
		Assert.Equal (4, PlayerPrefs.GetInt ("tab"));
	}

	[Fact]
	public void EachToppingCountsTowardsItsOwnAchievement () {
		Play.FirstLaunch ();
		// Turning 15 and 18 off and 16 on lets orders list topping 16 while 15 and 18 can't
		// appear.
		PlayerPrefs.SetInt ("ingr15", 0);
		PlayerPrefs.SetInt ("ingr16", 1);
		PlayerPrefs.SetInt ("ingr18", 0);
		Play.Stage (1, 1);
		// Serves whole orders until the current one lists topping 16, then serves that one; the
		// loop ends only once such an order comes.
		while (!GameScene.MenuArray.Exists (item => item.tag == "16"))
			Play.Serve ();
		Play.Serve ();
		Play.Click ("AchievementsButton");
		// Serving 16 counts under a5_8_h and not under a5_6_h, so each topping keeps its own
		// counter.
		Assert.Equal (1, PlayerPrefs.GetInt ("a5_8_h"));
		Assert.Equal (0, PlayerPrefs.GetInt ("a5_6_h"));
	}

	[Fact]
	public void EarnedAchievementsPopUpOneAtATimeAndAreMarkedEarned () {
		Play.FirstLaunch ();
		PlayerPrefs.SetInt ("unlocked", 2);
		Play.Stage (1, 2);
		// $200 on stage 2 earns both the $170 and the $200 achievement; they are expected to pop
		// up one after the other, the first marked earned before the second.
		Play.End (200);
		Assert.True (Play.Active ("AchiWindow"));
		Assert.True (GameScene.paused);
		Assert.Equal ("Earn $170 during 1 stage", Play.Text ("AchiText"));
		Assert.Equal (1, PlayerPrefs.GetInt ("a2_7"));
		Assert.Equal (0, PlayerPrefs.GetInt ("a2_8"));

		Play.Click ("AchiOk");
		Assert.Equal ("Earn $200 during 1 stage", Play.Text ("AchiText"));
		Assert.Equal (1, PlayerPrefs.GetInt ("a2_8"));

		Play.Click ("AchiOpenBoard");
		Assert.False (Play.Active ("AchiWindow"));
		Play.Click ("Tab2");
		// Earned badges 7 and 8 lose their smoke and show a full bar, scale 1; badge 1 is not
		// earned and keeps its smoke.
		Assert.False (Play.Active ("Smoke7") || Play.Active ("Smoke8"));
		Assert.Equal (1f, Play.Get<RectTransform> ("Progress8").localScale.y);
		Assert.True (Play.Active ("Smoke1"));
		Play.Click ("AchiClose");
		Assert.False (Play.Active ("AchiWindow"));
		Assert.False (GameScene.paused);
	}

	[Fact]
	public void AnalyticsLogTheCareerGameOverAndTheAchievementShown () {
		Play.FirstLaunch ();
		Play.Click ("Play");
		Play.Click ("TimeMode", 2);
		Play.End (170);
		// A Time mode round that ends is expected to log no GameOver event; only a career stage
		// does.
		Assert.DoesNotContain (Host.log, line => line.StartsWith ("Analytics GameOver"));

		PlayerPrefs.SetInt ("unlocked", 2);
		Play.Click ("ScoreHome");
		Play.Stage (1, 2);
		Play.End (170);
		// Count matches whole log lines, so these check the exact event names and values.
		Assert.Equal (1, Play.Count ("Analytics GameOver: MoneyEarned=170, Stage=2"));
		Assert.Equal (1, Play.Count ("Analytics Achi: Achi_Showed=a2_7"));
	}

	[Fact]
	public void RussianSystemsGetRussianTextsAndPictures () {
		CultureInfo culture = CultureInfo.CurrentUICulture;
		// The UI culture is process-wide, so it is restored in finally for the tests that follow,
		// which share the process and run one at a time.
		CultureInfo.CurrentUICulture = new CultureInfo ("ru-RU");
		try {
			Play.FirstLaunch ();
			Assert.Equal ("main_scene/main_fon/but_pl_ru", Play.Get<Image> ("Play").sprite.name);
			Play.Click ("Play");
			Assert.Equal ("main_scene/Options/but_career_ru", Play.Get<Image> ("Career").sprite.name);
			Play.Click ("Career", 2);
			Assert.Equal ("location/loc_fon_ru", Play.Get<Image> ("Levels").sprite.name);
			Play.Click ("Location1", 2);
			Assert.Equal ("game_scene/levels/title1_2", Play.Get<Image> ("Title").sprite.name);
			// Half a second after the level click the loading screen and the goal texts are still
			// up; Run(3.5) then lets the stage get under way before it is ended.
			Play.Click ("Level1", 0.5f);
			Assert.Equal ("loading/loading_ru", Play.Get<SpriteRenderer> ("LoadingScreen").sprite.name);
			Assert.Equal ("Уровень 1", Play.Text ("LevelText"));
			Assert.Equal ("Цель 20", Play.Text ("GoalText"));

			Host.Run (3.5f);
			Play.End (170);
			Assert.Equal ("Поздравляем!", Play.Text ("NewIngrCongrats"));
			Assert.Equal ("Вы открыли новый ингридиент", Play.Text ("NewIngrText"));
			Play.Click ("NewIngrOk");
			Assert.Equal ("Поздравляем!", Play.Text ("AchiCongrats"));
			Assert.Equal ("Заработать $170 за 1 уровень", Play.Text ("AchiText"));
		} finally {
			CultureInfo.CurrentUICulture = culture;
		}
	}
}
