/*
 * Career stage tests, each entering a location 1 level from a first launch, with unlocked set
 * first for any level past 1. Play.Stage waits four seconds after the level click so the goal
 * screen is gone and orders are running, and Play.End ends a round with a chosen TotalMoney by
 * setting LevelTime to zero. GameScene.MinimumScore holds the stage goals, stage n at index n - 1,
 * so stars and unlocks are tested relative to the goal.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests {

	[Fact]
	public void StageShowsItsGoalThenTimesOrdersAndPaysThreeDollarsAnItem () {
		Play.FirstLaunch ();
		Play.Click ("Play");
		Play.Click ("Career", 2);
		Play.Click ("Location1", 2);
		Play.Click ("Level1", 0.5f);
		Assert.Equal ("Stage 1", Play.Text ("LevelText"));
		Assert.Equal ("Goal 20", Play.Text ("GoalText"));
		// Half a second into stage 1 its goal screen shows goal 20 and a full 60-second timer.
		Assert.Equal ("60", Play.Text ("Timer"));

		Host.Run (3.5f);
		Assert.False (Play.Active ("LevelGoal"));
		// At 3.5 seconds the goal screen is gone and the timer is expected to have run one to
		// three seconds.
		Assert.InRange (int.Parse (Play.Text ("Timer")), 57, 59);
		// Customers are instantiated clones named Boy(Clone) or Girl(Clone); the first order
		// starts with ingredient 1.
		GameObject served = GameObject.Find ("Boy(Clone)") ?? GameObject.Find ("Girl(Clone)");
		Assert.NotNull (served);
		Assert.Equal ("1", GameScene.MenuArray[0].tag);
		// A first launch opens ingredients 1, 3, 15, 18 and 20; a locked one such as 2 is hidden
		// and LockedIngredient2 shows in its place.
		Assert.All (new[] { 1, 3, 15, 18, 20 }, i => Assert.True (Play.Get<Button> ("Ingredient" + i).enabled));
		Assert.False (Play.Active ("Ingredient2"));
		Assert.True (Play.Active ("LockedIngredient2"));

		int items = GameScene.MenuArray.Count + GameScene.MenuAddArray.Count;
		Play.Serve ();
		// Each served item pays $3: an order of three items gives Money 9.
		Assert.Equal ((3 * items).ToString (), Play.Text ("Money"));
		Assert.NotEmpty (GameScene.MenuArray);
		// The served customer walked off screen and is gone; the next one has come.
		Assert.False (served.activeSelf);
		Assert.True (Play.Active ("Boy(Clone)") || Play.Active ("Girl(Clone)"));
		Assert.True (Play.Active ("Arrow"));
	}

	[Fact]
	public void WrongTapsSoundAnErrorAndChangeNothing () {
		Play.FirstLaunch ();
		Play.Stage (1, 1);
		GameObject first = GameScene.MenuArray[0];
		float time = GameScene.LevelTime;
		Play.Click ("Ingredient3", 0);
		Assert.True (Play.Get<AudioSource> ("ErrorSound").isPlaying);
		Assert.Same (first, GameScene.MenuArray[0]);
		Assert.Empty (GameScene.DoneArray);
		// Unlike Time mode, a wrong tap here costs no time beyond the frames the click runs.
		Assert.True (GameScene.LevelTime > time - 1);

		// Waits out the one-second error sound from the first tap, so the next isPlaying check
		// reflects only the second wrong tap.
		Host.Run (1.5f);
		// An extra that the order lacks, or a main ingredient once the main part is done.
		if (GameScene.MenuAddArray.Count == 0)
			Play.Click ("Ingredient20", 0);
		else {
			Play.Tap (GameScene.MenuArray);
			Host.Run (1.5f);
			Play.Click ("Ingredient1", 0);
		}
		Assert.True (Play.Get<AudioSource> ("ErrorSound").isPlaying);
		Assert.Empty (GameScene.DoneAddArray);
	}

	[Fact]
	public void EndOfStageUnlocksKeepsTheBestStarsAndOffersNextRetryAndHome () {
		Play.FirstLaunch ();
		Play.Stage (1, 1);
		// $60 on stage 1, whose goal is 20, opens ingredient 9 with its pop-up, then shows three
		// stars, unlocks level 2 and saves 3 stars for level 1.
		Play.End (60);
		Assert.True (Play.Active ("NewIngrBoard"));
		Assert.Equal ("game_scene/ingredients/pop_up_new_ingred/newing9", Play.Get<Image> ("NewIngrImage").sprite.name);
		Assert.Equal (1, PlayerPrefs.GetInt ("ingr9"));
		Play.Click ("NewIngrOk", 2);
		Assert.True (Play.Active ("Star1") && Play.Active ("Star2") && Play.Active ("Star3"));
		Assert.Equal (2, PlayerPrefs.GetInt ("unlocked"));
		Assert.Equal (3, PlayerPrefs.GetInt ("level1"));

		Play.Click ("Retry", 4);
		Assert.Equal (1, GameScene.stage);
		Assert.True (Play.Active ("Ingredient9"));
		// A weaker retry at $20 goes straight to StarBoard1, as ingredient 9 is already open, and
		// level1 keeps its best of 3.
		Play.End (20);
		Assert.True (Play.Active ("StarBoard1"));
		Assert.Equal (3, PlayerPrefs.GetInt ("level1"));

		// Next returns to the level board with level 2's lock animating and the banner hidden.
		Play.Click ("Next", 0.5f);
		Assert.True (Play.Active ("LevelBoard"));
		Assert.True (Play.Active ("NewLock2"));
		Assert.Equal ("ad network: banner hidden", Host.log.Last (line => line.StartsWith ("ad network: banner")));
		Play.Click ("Level2", 4);
		Assert.Equal (2, GameScene.stage);
		Play.End (0);
		// $0 misses stage 2's goal, so Next can't be clicked.
		Assert.False (Host.Click ("Next"));
		Play.Click ("Home");
		Assert.True (Play.Active ("Play"));
	}

	[Theory]
	[InlineData (-1, 0)]
	[InlineData (0, 1)]
	[InlineData (20, 2)]
	[InlineData (40, 3)]
	public void StarsCountFromTheStageGoalAndTheNextLevelOpensOnlyAtTheGoal (int aboveGoal, int stars) {
		Play.FirstLaunch ();
		PlayerPrefs.SetInt ("unlocked", 2);
		Play.Stage (1, 2);
		// Goal - 1 gives no star, the goal one, goal + 20 two and goal + 40 three; only with a
		// star does unlocked rise from 2 to 3 and Next become clickable.
		Play.End (GameScene.MinimumScore[1] + aboveGoal);
		Assert.Equal (stars, Enumerable.Range (1, 3).Count (k => Play.Active ("Star" + k)));
		Assert.Equal (stars, PlayerPrefs.GetInt ("level2"));
		Assert.Equal (stars > 0 ? 3 : 2, PlayerPrefs.GetInt ("unlocked"));
		Assert.Equal (stars > 0, Play.Get<Button> ("Next").enabled);
	}

	[Theory]
	[InlineData (3, 0, 2)]
	[InlineData (3, -1, 0)]
	[InlineData (10, 0, 6)]
	public void AnIngredientOpensAtItsStageWhenTheGoalIsMet (int stage, int aboveGoal, int ingredient) {
		Play.FirstLaunch ();
		PlayerPrefs.SetInt ("unlocked", stage);
		Play.Stage (1, stage);
		// At its goal, stage 3 opens ingredient 2 and stage 10 ingredient 6; one dollar short
		// shows StarBoard1 and no pop-up.
		Play.End (GameScene.MinimumScore[stage - 1] + aboveGoal);
		Assert.Equal (ingredient > 0, Play.Active ("NewIngrBoard"));
		Assert.Equal (ingredient == 0, Play.Active ("StarBoard1"));
		if (ingredient > 0)
			Assert.Equal (1, PlayerPrefs.GetInt ("ingr" + ingredient));
	}

	[Fact]
	public void RatePromptAtStageFiveStartsTheStageFromEitherButtonAndRatingEndsIt () {
		Play.FirstLaunch ();
		PlayerPrefs.SetInt ("unlocked", 5);
		Play.Stage (1, 5);
		// Stage 5 opens with the rate prompt, and the timer stays at 60 until it is answered.
		Assert.True (Play.Active ("RateBoard"));
		Assert.Equal ("60", Play.Text ("Timer"));
		Play.Click ("RateNo", 3);
		Assert.False (Play.Active ("RateBoard"));
		Assert.NotEmpty (GameScene.MenuArray);

		Play.End (0);
		Play.Click ("Retry", 4);
		// After a refusal the prompt is expected again on the retry; rating opens the store page,
		// and after that the prompt no longer shows.
		Assert.True (Play.Active ("RateBoard"));
		Play.Click ("RateYes", 3);
		Assert.Contains (Host.log, line => line.StartsWith ("open URL: market://details?id="));
		Assert.NotEmpty (GameScene.MenuArray);

		Play.End (0);
		Play.Click ("Retry", 4);
		Assert.False (Play.Active ("RateBoard"));
		Assert.NotEmpty (GameScene.MenuArray);
	}
}
