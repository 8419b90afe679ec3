/*
 * Stands in for the game's two scene files: builds MainScene and GameScene in code as the engine
 * would load them, with their objects, components, tags and the scripts' serialized fields. No art
 * ships, so every picture is a blank placeholder named after its path.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene builders run by Host.Load, which counts its objects before calling a builder and only
/// afterwards gives Awake and OnEnable to the scripts of the new objects that are active in the
/// hierarchy, so every field set here by Wire is in place before any script's Awake runs.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Must run before Host.Start, which looks the scene name up among the registered builders;
	/// Application.LoadLevel with either name later reuses these same builders through Host.Load.
	/// </summary>
	public static void Register () {
		Host.Register ("MainScene", BuildMainScene);
		Host.Register ("GameScene", BuildGameScene);
	}

	/// <summary>
	/// A null tag leaves the object's default tag alone, and a null parent passes null to
	/// SetParent, which leaves the object at the root.
	/// </summary>
	static GameObject Make (string name, GameObject parent, string tag, params Type[] components) {
		var go = new GameObject (name, components);
		if (tag != null)
			go.tag = tag;
		go.transform.SetParent (parent?.transform);
		return go;
	}

	/// <summary>A UI object with a picture.</summary>
	static GameObject Ui (string name, GameObject parent, string tag, string sprite, params Type[] more) {
		// The RectTransform and Image always come first, then the extra component types in the
		// order given. A null sprite path leaves the Image with no sprite; any other path gets the
		// Sprite from Resources.Load, which here is a blank placeholder named after the path, so
		// Describe prints it as image: followed by the path.
		GameObject go = Make (name, parent, tag, new[] { typeof(RectTransform), typeof(Image) }.Concat (more).ToArray ());
		go.GetComponent<Image> ().sprite = sprite == null ? null : Resources.Load (sprite, typeof(Sprite)) as Sprite;
		return go;
	}

	/// <summary>
	/// Same as Ui but with a Text in place of the Image; the text is set as given, an empty string
	/// included.
	/// </summary>
	static GameObject Label (string name, GameObject parent, string tag, string text, params Type[] more) {
		GameObject go = Make (name, parent, tag, new[] { typeof(RectTransform), typeof(Text) }.Concat (more).ToArray ());
		go.GetComponent<Text> ().text = text;
		return go;
	}

	/// <summary>
	/// Every button carries a Button, Animator and AudioSource plus its script, on top of Ui's
	/// RectTransform and Image, so all of these sit on the one object.
	/// </summary>
	static GameObject Button (string name, GameObject parent, string tag, string sprite, Type script) {
		return Ui (name, parent, tag, sprite, typeof(Button), typeof(Animator), typeof(AudioSource), script);
	}

	/// <summary>
	/// The index handed to make counts from 1, not 0: Many(3, f) gives f(1), f(2), f(3), which is
	/// why names such as Location1 and tags such as "1" start at one, while the returned array is
	/// indexed from 0.
	/// </summary>
	static GameObject[] Many (int count, Func<int, GameObject> make) {
		return Enumerable.Range (1, count).Select (make).ToArray ();
	}

	static T[] All<T> (GameObject[] objects) where T : class {
		// Keeps the order of the objects, so element k of the result belongs to objects[k].
		return objects.Select (o => o.GetComponent<T> ()).ToArray ();
	}

	/// <summary>
	/// Returns the object so it can wrap a creation expression; the scripts of an inactive object
	/// and of its children are left out of Host.Load's Awake pass until Host.Enable reaches them.
	/// </summary>
	static GameObject Inactive (GameObject go) {
		go.SetActive (false);
		return go;
	}

	/// <summary>Sets serialized fields of the object's script, given as name, value pairs.</summary>
	static void Wire (GameObject go, params object[] fields) {
		// Arguments alternate name, value: an odd count makes fields[i + 1] run past the end, a
		// name that is no instance field of the script makes GetField return null and the call
		// throw, and a value of the wrong type makes SetValue throw ArgumentException.
		MonoBehaviour script = go.GetComponent<MonoBehaviour> ();
		for (int i = 0; i < fields.Length; i += 2)
			script.GetType ().GetField ((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.SetValue (script, fields[i + 1]);
	}

	static void BuildMainScene () {
		GameObject camera = Make ("Main Camera", null, null, typeof(Camera));
		GameObject main = Make ("MainScene", null, null, typeof(MainScene));
		GameObject loading = Make ("LoadingScreen", null, null, typeof(LoadingScreen), typeof(AudioSource));
		loading.GetComponent<AudioSource> ().loop = true;
		loading.GetComponent<LoadingScreen> ().texture = Resources.Load ("loading/loading", typeof(Sprite)) as Sprite;
		loading.GetComponent<LoadingScreen> ().texture2 = Resources.Load ("loading/loading_ru", typeof(Sprite)) as Sprite;
		Make ("AdsController", null, null, typeof(AdsController));

		// The four menu buttons share MainButtonsScript and differ only in name, sprite and the
		// tags "1" to "4".
		GameObject[] menu = {
			Button ("Play", null, "1", "main_scene/main_fon/but_pl", typeof(MainButtonsScript)),
			Button ("Rate", null, "2", "main_scene/main_fon/but_rat", typeof(MainButtonsScript)),
			Button ("MoreGames", null, "3", "main_scene/main_fon/but_mor", typeof(MainButtonsScript)),
			Button ("Exit", null, "4", "main_scene/main_fon/but_ex", typeof(MainButtonsScript)),
		};
		GameObject popUp = Make ("PopUp", null, null, typeof(RectTransform), typeof(PopUpScript));
		popUp.transform.localPosition = new Vector3 (-1000, 0, -2);
		// The mode buttons continue with tags "5" to "7", so none clashes with the menu buttons
		// that share their script.
		GameObject[] modes = {
			Button ("Career", popUp, "5", "main_scene/Options/but_career", typeof(MainButtonsScript)),
			Button ("TimeMode", popUp, "6", "main_scene/Options/but_time", typeof(MainButtonsScript)),
			Button ("Constructor", popUp, "7", "main_scene/Options/but_constructor", typeof(MainButtonsScript)),
		};
		// Deactivated only after its buttons are made, so Career, TimeMode and Constructor are
		// inactive through their parent; Host.Enable, once it reaches PopUp, goes on into these
		// children.
		Inactive (popUp);

		GameObject levels = Ui ("Levels", null, null, "location/loc_fon", typeof(LevelsScript));
		// Location1 to Location3 are tagged "1" to "3"; only Location1 keeps its Button enabled,
		// so Host.Click on Location2 or Location3 logs that it can't be clicked.
		GameObject[] locations = Many (3, i => Button ("Location" + i, levels, i.ToString (), "location/loc" + i, typeof(LevelsButtonsScript)));
		locations[1].GetComponent<Button> ().enabled = false;
		locations[2].GetComponent<Button> ().enabled = false;
		// Tagged "4", following the three locations it shares LevelsButtonsScript with.
		GameObject locationsBack = Button ("LocationsBack", levels, "4", "location/but_back", typeof(LevelsButtonsScript));
		// Overlays for the two locations whose buttons start disabled.
		GameObject[] closed = { Ui ("Location2Closed", levels, null, "location/loc2_closed"), Ui ("Location3Closed", levels, null, "location/loc3_closed") };
		GameObject[] locks = Many (3, i => Ui ("LocationLock" + i, levels, null, "lock_anim1/lock_locat_1", typeof(LockScript), typeof(Animator), typeof(AudioSource)));
		// Labels Stars1 to Stars3, tagged by location number and with empty text, are kept in no
		// variable; they stay in the scene as children of Levels.
		Many (3, i => Label ("Stars" + i, levels, i.ToString (), "", typeof(StarsTextScript)));
		Inactive (levels);

		GameObject board = Ui ("LevelBoard", null, null, "game_scene/levels/board", typeof(LevelBoardScript));
		GameObject title = Ui ("Title", board, null, null);
		GameObject titleIcon = Ui ("TitleIcon", board, null, null);
		// A 3 by 5 grid: decor[l - 1][k - 1] is AddIng{l}_{k}, so decor[0] holds AddIng1_1 to
		// AddIng1_5 and is what AddIng1 gets below.
		GameObject[][] decor = Enumerable.Range (1, 3).Select (l => Many (5, k => Ui ("AddIng" + l + "_" + k, board, null, "game_scene/levels/decor" + l + "_" + k))).ToArray ();
		// Level1 to Level10 are tagged "1" to "10"; LevelsBack takes "11", so all eleven
		// LevelButtonsScript objects differ by tag.
		GameObject[] levelButtons = Many (10, i => Button ("Level" + i, board, i.ToString (), "game_scene/levels/level" + i, typeof(LevelButtonsScript)));
		GameObject levelsBack = Button ("LevelsBack", board, "11", "game_scene/levels/but_back", typeof(LevelButtonsScript));
		// One lock and one check per level, in the same order as the level buttons, so index k of
		// each array goes with the level button at index k.
		GameObject[] newLocks = Many (10, i => Ui ("NewLock" + i, board, null, "game_scene/levels/lock", typeof(NewLockScript), typeof(Animator), typeof(AudioSource)));
		GameObject[] checks = Many (10, i => Ui ("Check" + i, board, null, "game_scene/levels/check"));
		Inactive (board);

		// Wiring comes only after every object exists, because several references point forward,
		// such as the menu buttons made before Levels yet wired to it.
		Wire (main, "MainCamera", camera.GetComponent<Camera> (), "Levels", levels, "LevelBoard", board);
		// Menu and mode buttons alike get the same PopUp and Levels references.
		foreach (GameObject button in menu.Concat (modes))
			Wire (button, "PopUp", popUp, "Levels", levels);
		// Buttons holds Location2 and Location3, then their closed overlays in that order; Lock1
		// is the same object as Locks[0], and Chip1 is the enabled Location1.
		Wire (levels, "Buttons", new[] { locations[1], locations[2], closed[0], closed[1] }, "Locks", locks, "Lock1", locks[0], "Chip1", locations[0]);
		// Append puts LocationsBack after the three locations; LevelsBoard gets the level board,
		// while ChooseLevelsBoard gets the Levels object.
		foreach (GameObject button in locations.Append (locationsBack))
			Wire (button, "LevelsBoard", board, "ChooseLevelsBoard", levels, "PopUp", popUp);
		// Where the board's fields take components rather than objects, the components are passed:
		// Title and TitleIcon get Images, and LevelButtons gets each level's Button in order.
		Wire (board, "Title", title.GetComponent<Image> (), "TitleIcon", titleIcon.GetComponent<Image> (),
			"AddIng1", decor[0], "AddIng2", decor[1], "AddIng3", decor[2],
			"NewLocks", newLocks, "Checks", checks, "LevelButtons", All<Button> (levelButtons));
		// Three stars are made per button inside the loop, named after it (Level4Star1 to
		// Level4Star3 for Level4), as its children and so inactive under the board.
		foreach (GameObject button in levelButtons)
			Wire (button, "LevelsBoard", board, "ChooseLevelsBoard", levels,
				"Stars", Many (3, k => Ui (button.name + "Star" + k, button, null, "game_scene/levels/star")));
		// LevelsBack has no stars but still gets an empty array rather than leaving Stars unset.
		Wire (levelsBack, "LevelsBoard", board, "ChooseLevelsBoard", levels, "Stars", new GameObject[0]);
	}

	static void BuildGameScene () {
		GameObject camera = Make ("Main Camera", null, null, typeof(Camera));
		// Host's visibility check uses this as the half height of the view: a shown sprite counts
		// as out of view once its centre is at least 3.6 plus half its own height from the
		// camera's centre vertically, or 3.6 times the aspect plus half its width horizontally.
		camera.GetComponent<Camera> ().orthographicSize = 3.6f;
		GameObject gs = Make ("GameScene", null, null, typeof(GameScene), typeof(AudioSource));
		GameObject fon = Make ("Fon", null, null, typeof(SpriteRenderer));
		fon.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("game_scene/fons/fon_beach", typeof(Sprite)) as Sprite;
		GameObject timerIcon = Ui ("TimerIcon", null, null, "game_scene/timer");
		GameObject timer = Label ("Timer", null, null, "", typeof(ClockScript));
		GameObject menuBoard = Ui ("MenuBoard", null, null, "game_scene/menu_board");
		GameObject menu = Ui ("Menu", menuBoard, null, "game_scene/menu", typeof(MenuScript));
		menu.transform.localPosition = new Vector3 (416, 556, 0);
		// Made inactive inside Menu, so it stays hidden until it is activated.
		GameObject arrow = Inactive (Ui ("Arrow", menu, null, "game_scene/arrow"));
		GameObject moneyBoard = Ui ("MoneyBoard", null, null, "game_scene/money_board");
		GameObject money = Label ("Money", moneyBoard, null, "0");
		GameObject plate = Make ("Plate", null, null, typeof(SpriteRenderer), typeof(PlateScript));
		plate.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("game_scene/plate", typeof(Sprite)) as Sprite;
		// While inactive the plate is skipped by the visibility check, and it can get
		// OnBecameInvisible only after it has once been inside the view.
		Inactive (plate);
		GameObject error = Make ("ErrorSound", null, null, typeof(AudioSource));

		// Twenty ingredient buttons tagged "1" to "20", each inactive and with its Button
		// disabled; Host.Click refuses them while the Button stays disabled.
		GameObject[] ingredients = Many (20, i => Inactive (Button ("Ingredient" + i, null, i.ToString (), "game_scene/ingredients/buttons/ingr" + i, typeof(ButtonsScript))));
		foreach (GameObject button in ingredients)
			button.GetComponent<Button> ().enabled = false;
		// One locked placeholder per ingredient, in the same order.
		GameObject[] locked = Many (20, i => Inactive (Ui ("LockedIngredient" + i, null, null, "game_scene/ingredients/buttons/locked")));
		// Tagged "21" to "25", following on from the twenty ingredient buttons that share
		// ButtonsScript with them.
		GameObject[] controls = {
			Button ("MenuButton", null, "21", "game_scene/buttons/button_1", typeof(ButtonsScript)),
			Button ("MusicButton", null, "22", "game_scene/buttons/button_2", typeof(ButtonsScript)),
			Button ("AchievementsButton", null, "23", "game_scene/buttons/button_3", typeof(ButtonsScript)),
			Button ("PauseButton", null, "24", "game_scene/buttons/button_4", typeof(ButtonsScript)),
			Button ("ServeButton", null, "25", "game_scene/buttons/button_5", typeof(ButtonsScript)),
		};

		GameObject goal = Ui ("LevelGoal", null, null, "game_scene/level_goal", typeof(LevelGoalScript));
		goal.transform.localPosition = new Vector3 (0, 600, 0);
		GameObject levelText = Label ("LevelText", goal, null, "");
		GameObject goalText = Label ("GoalText", goal, null, "");

		GameObject rate = Ui ("RateBoard", null, null, "rate_app/board", typeof(RateScript));
		GameObject rateText = Label ("RateText", rate, null, "If you enjoy playing, please rate the app. Thank you for your support!");
		GameObject[] rateButtons = {
			Button ("RateYes", rate, "1", "rate_app/but_rate", typeof(RateAppButtonsScript)),
			Button ("RateNo", rate, "2", "rate_app/but_no", typeof(RateAppButtonsScript)),
		};
		Inactive (rate);

		GameObject newIngr = Ui ("NewIngrBoard", null, null, "game_scene/ingredients/pop_up_new_ingred/board", typeof(NewIngrScript));
		GameObject newImage = Ui ("NewIngrImage", newIngr, null, null);
		GameObject newCongr = Label ("NewIngrCongrats", newIngr, null, "Congratulations!");
		GameObject newDescr = Label ("NewIngrText", newIngr, null, "You have unlocked a new ingredient");
		// No tag is given, so the OK button keeps its default tag.
		GameObject newOk = Button ("NewIngrOk", newIngr, null, "game_scene/ingredients/pop_up_new_ingred/but_ok", typeof(NewIngrScriptButton));
		Inactive (newIngr);

		GameObject window = Ui ("AchiWindow", null, null, "achievements/window", typeof(AchiWindowScript));
		GameObject windowPicture = Ui ("AchiPicture", window, null, null);
		GameObject windowCongr = Label ("AchiCongrats", window, null, "Congratulations!");
		GameObject windowDescr = Label ("AchiText", window, null, "");
		GameObject[] windowButtons = {
			Button ("AchiOpenBoard", window, "1", "achievements/but_board", typeof(AchiWindowButtonsScript)),
			Button ("AchiOk", window, "2", "achievements/but_ok", typeof(AchiWindowButtonsScript)),
		};
		Inactive (window);

		GameObject achiBoard = Ui ("AchiBoard", null, null, "achievements/achieve-board/board", typeof(AchiBoardScript));
		// Eight rows of smoke, description, progress bar and badge; index k of each array belongs
		// to one row.
		GameObject[] smokes = Many (8, x => Ui ("Smoke" + x, achiBoard, null, "achievements/achieve-board/smoke"));
		GameObject[] descriptions = Many (8, x => Label ("AchiDescr" + x, achiBoard, null, ""));
		GameObject[] bars = Many (8, x => Ui ("Progress" + x, achiBoard, null, "achievements/achieve-board/progress"));
		GameObject[] pictures = Many (8, x => Ui ("Badge" + x, achiBoard, null, null));
		// i runs from 1 to 7: Tab1 to Tab6 get no sprite, and 7 becomes AchiClose with the close
		// sprite; each is tagged with its i.
		GameObject[] tabs = Many (7, i => Button (i == 7 ? "AchiClose" : "Tab" + i, achiBoard, i.ToString (),
			i == 7 ? "achievements/achieve-board/but_close" : null, typeof(AchiButtonsScript)));
		Inactive (achiBoard);

		GameObject starBoard = Ui ("StarBoard1", null, null, "game_scene/star_board/board", typeof(StarBoardScript));
		// The stars start inactive inside a board that is itself made inactive.
		GameObject[] stars = Many (3, k => Inactive (Ui ("Star" + k, starBoard, null, "game_scene/star_board/star")));
		GameObject iceCount = Label ("IceCount", starBoard, null, "");
		GameObject waterCount = Label ("WaterCount", starBoard, null, "");
		GameObject[] starButtons = {
			Button ("Next", starBoard, "1", "game_scene/star_board/but_next", typeof(StarButtonsScript)),
			Button ("Retry", starBoard, "2", "game_scene/star_board/but_retry", typeof(StarButtonsScript)),
			Button ("Home", starBoard, "3", "game_scene/star_board/but_home", typeof(StarButtonsScript)),
		};
		Inactive (starBoard);

		GameObject scoreBoard = Ui ("StarBoard2", null, null, "game_scene/score_board/board", typeof(ScoreBoardScript));
		GameObject score = Label ("Score", scoreBoard, null, "");
		GameObject best = Label ("Best", scoreBoard, null, "");
		// The score board reuses the retry and home tags "2" and "3" and has no button tagged "1",
		// so StarButtonsScript sees the same tags on both boards.
		GameObject[] scoreButtons = {
			Button ("ScoreRetry", scoreBoard, "2", "game_scene/star_board/but_retry", typeof(StarButtonsScript)),
			Button ("ScoreHome", scoreBoard, "3", "game_scene/star_board/but_home", typeof(StarButtonsScript)),
		};
		Inactive (scoreBoard);

		GameObject pause = Inactive (Ui ("Pause", null, null, "game_scene/pause", typeof(PauseScript)));

		// Prefabs is made inactive before its children exist, so menu ingredients, plate
		// ingredients, checks and customers are inactive in the hierarchy: Describe leaves them
		// out, the visibility check skips their sprites and the BoyScript on Boy and Girl gets no
		// Awake here.
		GameObject prefabs = Inactive (Make ("Prefabs", null, null));
		GameObject[] menuIngr = Many (20, i => Ui ("MenuIngredient" + i, prefabs, i.ToString (), "game_scene/ingredients/menu/m_ingr" + i));
		GameObject[] gameIngr = Many (20, i => Make ("PlateIngredient" + i, prefabs, i.ToString (), typeof(SpriteRenderer)));
		// Each path comes from the tag: PlateIngredient7, tagged "7", gets
		// game_scene/ingredients/plate/p_ingr7.
		foreach (GameObject ingr in gameIngr)
			ingr.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("game_scene/ingredients/plate/p_ingr" + ingr.tag, typeof(Sprite)) as Sprite;
		GameObject check = Ui ("Check", prefabs, null, "game_scene/check");
		GameObject checkSmall = Ui ("CheckSmall", prefabs, null, "game_scene/check_small");
		GameObject[] customers = { Make ("Boy", prefabs, "1", typeof(SpriteRenderer), typeof(BoyScript)), Make ("Girl", prefabs, "2", typeof(SpriteRenderer), typeof(BoyScript)) };
		// Each path comes from the lowercased name, giving game_scene/customers/boy and
		// game_scene/customers/girl.
		foreach (GameObject customer in customers)
			customer.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("game_scene/customers/" + customer.name.ToLower (), typeof(Sprite)) as Sprite;

		// Clock and MyTimer are the same Timer object, which also follows the icon in Timers;
		// Boards holds the menu board, then the money board.
		Wire (gs, "MainCamera", camera.GetComponent<Camera> (), "Buttons", controls, "Clock", timer, "Plate", plate,
			"MoneyText", money.GetComponent<Text> (), "RateBoard", rate, "NewIngrBoard", newIngr,
			"MenuIngr", menuIngr, "GameIngr", gameIngr, "LockButtons", locked, "OpenButtons", ingredients,
			"Boards", new[] { menuBoard, moneyBoard }, "Customers", customers, "Fon", fon.GetComponent<SpriteRenderer> (),
			"LevelGoal", goal, "AchiWindow", window, "ErrorSound", error.GetComponent<AudioSource> (),
			"Menu", menu.GetComponent<RectTransform> (), "Arrow", arrow, "Check", check, "CheckSmall", checkSmall,
			"StarBoard1", starBoard, "StarBoard2", scoreBoard, "Timers", new[] { timerIcon, timer }, "MyTimer", timer, "Pause", pause);
		// The twenty ingredient buttons and the five controls all get identical references.
		foreach (GameObject button in ingredients.Concat (controls))
			Wire (button, "GS", gs, "Clock", timer, "AchiBoard", achiBoard, "Pause", pause,
				"ErrorSound", error.GetComponent<AudioSource> (), "Plate", plate);
		Wire (menu, "GS", gs, "Arrow", arrow, "Check", check);
		Wire (goal, "LevText", levelText.GetComponent<Text> (), "GoalText", goalText.GetComponent<Text> ());
		Wire (rate, "Descr", rateText.GetComponent<Text> ());
		foreach (GameObject button in rateButtons)
			Wire (button, "Rate", rate, "GS", gs);
		Wire (newIngr, "myImage", newImage.GetComponent<Image> (), "TextCongr", newCongr.GetComponent<Text> (), "TextDescr", newDescr.GetComponent<Text> ());
		Wire (newOk, "NewIngr", newIngr, "GS", gs);
		Wire (window, "Descr", windowDescr.GetComponent<Text> (), "CongText", windowCongr.GetComponent<Text> (), "Box", windowPicture.GetComponent<Image> ());
		foreach (GameObject button in windowButtons)
			Wire (button, "AchiBoard", achiBoard, "AchiWindow", window, "GS", gs);
		// Buttons gets only Tab1 to Tab6, leaving AchiClose out, though all seven are wired to the
		// board just below.
		Wire (achiBoard, "Smokes", smokes, "Descr", All<Text> (descriptions), "Progress", All<RectTransform> (bars),
			"Blocks", All<Image> (pictures), "Buttons", tabs.Take (6).ToArray ());
		foreach (GameObject button in tabs)
			Wire (button, "AchiBoard", achiBoard, "GS", gs);
		// NextButton is the Next button object itself, a button the score board does not have.
		Wire (starBoard, "Stars", stars, "IceCount", iceCount.GetComponent<Text> (), "WaterCount", waterCount.GetComponent<Text> (),
			"NextButton", starButtons[0], "GS", gs);
		// All five star and score board buttons get only GS.
		foreach (GameObject button in starButtons.Concat (scoreButtons))
			Wire (button, "GS", gs);
		Wire (scoreBoard, "ScoreText", score.GetComponent<Text> (), "BestText", best.GetComponent<Text> ());
	}
}
