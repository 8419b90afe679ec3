/*
 * Runs one play session of an ice-cream serving game, from loading saved progress to the
 * end-of-round screens. Awake fills the achievement tables and reads saved counters from
 * PlayerPrefs, and Start picks the background and the unlocked ingredient buttons. On the first
 * frame Update starts the round, and it ends the round once LevelTime reaches zero. Outside mode
 * 3, CreateMenu builds each order as icons in MenuArray and MenuAddArray, and AddIngr or AddIngr3
 * put pieces on the plate in DoneArray and DoneAddArray. When an order is filled, CompleteMenu
 * pays out, advances achievement counters and checks for newly earned ones. Most shared state
 * lives in public static fields, which Awake and Start reset on each scene load.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using UnityEngine.Analytics;

using UnityEngine.Advertisements;

public class GameScene : MonoBehaviour {

	[SerializeField]
	private Camera MainCamera;

	[SerializeField]
	private GameObject[] Buttons;

	[SerializeField]
	private GameObject Clock;

	[SerializeField]
	private GameObject Plate;

	[SerializeField]
	private Text MoneyText;

	/// <summary>
	/// Main-stack icons of the current order, bottom to top (cone, scoops, optional topping);
	/// AddIngr consumes them from the front.
	/// </summary>
	public static List <GameObject> MenuArray;
	/// <summary>
	/// Side icons of the current order that are still unserved; AddIngr removes an entry when a
	/// piece with the same tag is placed.
	/// </summary>
	public static List <GameObject> MenuAddArray;

	/// <summary>
	/// Main-stack pieces on the plate for the current order; index 0 is the base, and the count
	/// drives the placement rules and the payout.
	/// </summary>
	public static List <GameObject> DoneArray;
	/// <summary>
	/// Side pieces on the plate for the current order.
	/// </summary>
	public static List <GameObject> DoneAddArray;

	/// <summary>
	/// Most recently placed scoop, in AddIngr any piece with tag 8 or less; toppings and later
	/// scoops are placed relative to its height.
	/// </summary>
	private GameObject LastIce;

	[SerializeField]
	private GameObject RateBoard;

	[SerializeField]
	private GameObject NewIngrBoard;

	[SerializeField]
	private GameObject[] MenuIngr;

	[SerializeField]
	private GameObject[] GameIngr;

	[SerializeField]
	private GameObject[] LockButtons;

	[SerializeField]
	private GameObject[] OpenButtons;

	[SerializeField]
	private GameObject[] Boards;

	[SerializeField]
	private GameObject[] Customers;

	[SerializeField]
	private SpriteRenderer Fon;

	/// <summary>
	/// Per-category pools of unlocked menu prefabs, filled in Start and sampled by CreateCone,
	/// CreateIce, CreateVerh and CreateUmb.
	/// </summary>
	private List <GameObject> ConeArray;
	private List <GameObject> IceArray;
	private List <GameObject> WaterArray;
	private List <GameObject> VerhArray;

	[SerializeField]
	private GameObject LevelGoal;

	[SerializeField]
	private GameObject AchiWindow;

	[SerializeField]
	private AudioSource ErrorSound;

	/// <summary>
	/// Read from PlayerPrefs "mode". In mode 1 ShowEnd handles stage unlocks, mode 2 adds time for
	/// each served order, and mode 3 hides the timers and boards and builds no orders.
	/// </summary>
	public static int mode;

	public AdsController adsController;

	[SerializeField]
	private RectTransform Menu = null;

	[SerializeField]
	private GameObject Arrow = null;

	[SerializeField]
	private GameObject Check = null;

	[SerializeField]
	private GameObject CheckSmall = null;

	[SerializeField]
	private GameObject StarBoard1 = null;

	[SerializeField]
	private GameObject StarBoard2 = null;

	[SerializeField]
	private GameObject[] Timers = null;

	private RectTransform ArrowRect;

	private GameObject CurrentCustomer;

	/// <summary>
	/// Collects every icon and check mark that is parented to Menu during an order.
	/// </summary>
	public static List <GameObject> TempArray;

	/// <summary>
	/// Set when an achievement window opens and when the round ends.
	/// </summary>
	public static bool paused;

	public static bool active;

	private GameObject CurrentPlate;

	/// <summary>
	/// Round time in seconds: 60 at Awake, plus 3 for each completed order in mode 2, and the round
	/// ends in Update when it is zero or less.
	/// </summary>
	public static float LevelTime;

	[SerializeField]
	private GameObject MyTimer;

	[SerializeField]
	private GameObject Pause;

	/// <summary>
	/// Money earned this round, at 3 per placed piece, shown in MoneyText and compared with
	/// MinimumScore in ShowEnd.
	/// </summary>
	public static int TotalMoney;

	/// <summary>
	/// One-based stage number from PlayerPrefs "level"; ShowEnd reads MinimumScore[stage-1].
	/// </summary>
	public static int stage;

	public bool win;

	/// <summary>
	/// Achievement targets indexed (group-1)*8+(item-1), matching PlayerPrefs keys
	/// "a{group}_{item}", which are set to 1 once earned.
	/// </summary>
	public static int[] NeedArray; //48 total
	/// <summary>
	/// Achievement progress with the same indexing, loaded from and saved to keys
	/// "a{group}_{item}_h".
	/// </summary>
	public static int[] HaveArray; //48 total
	public static int[] MinimumScore;
	/// <summary>
	/// Holds 96 entries: the 48 achievement descriptions in English, then the same 48 in Russian
	/// starting at index 48.
	/// </summary>
	public static string[] DescrArray;

	/// <summary>
	/// False until the first Update runs the one-time round start.
	/// </summary>
	public static bool hided;

	public static int IceCount;
	public static int WaterCount;

	private AudioSource myAudio;

	/// <summary>
	/// Guards ShowEnd so it runs once per round even though Update keeps seeing LevelTime at or
	/// below zero.
	/// </summary>
	private bool end;

	/// <summary>
	/// Resets the static state that persists between scene loads, then builds the lookup tables
	/// before any Start runs.
	/// </summary>
	private void Awake () {

		// Forces a 4:3 view regardless of screen shape.
		MainCamera.aspect = 1440f/1080f;

		mode = PlayerPrefs.GetInt("mode");

		LevelTime = 60;

		IceCount = 0;
		WaterCount = 0;

		// Money a mode-1 round must reach to count as passed, indexed by stage-1 for stages 1 to
		// 30.
		MinimumScore = new int[30];

		MinimumScore[0] = 20;
		MinimumScore[1] = 40;
		MinimumScore[2] = 50;
		MinimumScore[3] = 60;
		MinimumScore[4] = 70;
		MinimumScore[5] = 80;
		MinimumScore[6] = 90;
		MinimumScore[7] = 100;

		MinimumScore[8] = 100;
		MinimumScore[9] = 100;
		MinimumScore[10] = 120;
		MinimumScore[11] = 120;
		MinimumScore[12] = 120;
		MinimumScore[13] = 140;
		MinimumScore[14] = 140;
		MinimumScore[15] = 150;

		MinimumScore[16] = 150;
		MinimumScore[17] = 160;
		MinimumScore[18] = 160;
		MinimumScore[19] = 160;
		MinimumScore[20] = 180;
		MinimumScore[21] = 180;
		MinimumScore[22] = 180;
		MinimumScore[23] = 190;

		MinimumScore[24] = 190;
		MinimumScore[25] = 200;
		MinimumScore[26] = 200;
		MinimumScore[27] = 200;
		MinimumScore[28] = 200;
		MinimumScore[29] = 200;

		// Six groups of eight targets each: stars and stages, money, recipes, orders served,
		// toppings, and customers fed.
		NeedArray = new int[48];
		NeedArray[0] = 5;
		NeedArray[1] = 5;
		NeedArray[2] = 10;
		NeedArray[3] = 20;
		NeedArray[4] = 30;
		NeedArray[5] = 30;
		NeedArray[6] = 200;
		NeedArray[7] = 500;

		NeedArray[8] = 100;
		NeedArray[9] = 500;
		NeedArray[10] = 999;
		NeedArray[11] = 5000;
		NeedArray[12] = 10000;
		NeedArray[13] = 25000;
		NeedArray[14] = 1;
		NeedArray[15] = 1;

		NeedArray[16] = 5;
		NeedArray[17] = 10;
		NeedArray[18] = 20;
		NeedArray[19] = 25;
		NeedArray[20] = 30;
		NeedArray[21] = 50;
		NeedArray[22] = 70;
		NeedArray[23] = 99;

		NeedArray[24] = 10;
		NeedArray[25] = 50;
		NeedArray[26] = 100;
		NeedArray[27] = 200;
		NeedArray[28] = 300;
		NeedArray[29] = 500;
		NeedArray[30] = 999;
		NeedArray[31] = 3000;

		NeedArray[32] = 30;
		NeedArray[33] = 50;
		NeedArray[34] = 100;
		NeedArray[35] = 200;
		NeedArray[36] = 300;
		NeedArray[37] = 500;
		NeedArray[38] = 999;
		NeedArray[39] = 1999;

		NeedArray[40] = 10;
		NeedArray[41] = 100;
		NeedArray[42] = 100;
		NeedArray[43] = 300;
		NeedArray[44] = 500;
		NeedArray[45] = 200;
		NeedArray[46] = 999;
		NeedArray[47] = 3000;

		// Each text shares its index with NeedArray in the first half, and the second half repeats
		// the same order from index 48.
		DescrArray = new string[96];
		DescrArray[0] = "Complete 5 stages with 3 stars";
		DescrArray[1] = "Complete 5 stages";
		DescrArray[2] = "Complete 10 stages with 3 stars";
		DescrArray[3] = "Complete 20 stages with 3 stars";
		DescrArray[4] = "Complete 30 stages";
		DescrArray[5] = "Complete 30 stages with 3 stars";
		DescrArray[6] = "Collect 200 stars";
		DescrArray[7] = "Collect 500 stars";
		DescrArray[8] = "Earn $100";
		DescrArray[9] = "Earn $500";
		DescrArray[10] = "Earn $999";
		DescrArray[11] = "Earn $5000";
		DescrArray[12] = "Earn $10000";
		DescrArray[13] = "Earn $25000";
		DescrArray[14] = "Earn $170 during 1 stage";
		DescrArray[15] = "Earn $200 during 1 stage";
		DescrArray[16] = "Serve 5 strawberry&kiwi ice-cream";
		DescrArray[17] = "Serve 10 lemon ice-cream";
		DescrArray[18] = "Serve 20 chokolate ice-cream";
		DescrArray[19] = "Serve 25 bubble-gum&coffee ice-cream";
		DescrArray[20] = "Serve 30 double lemon ice-cream";
		DescrArray[21] = "Serve 50 strawberry&bubble gum ice-cream";
		DescrArray[22] = "Serve 70 coffee&lemon ice-cream";
		DescrArray[23] = "Serve 99 choko&strawberry ice-cream";
		DescrArray[24] = "Serve 10 any ice-creams";
		DescrArray[25] = "Serve 50 any ice-creams";
		DescrArray[26] = "Serve 100 any ice-creams";
		DescrArray[27] = "Serve 200 any ice-creams";
		DescrArray[28] = "Serve 300 any ice-creams";
		DescrArray[29] = "Serve 500 any ice-creams";
		DescrArray[30] = "Serve 999 any ice-creams";
		DescrArray[31] = "Serve 3000 any ice-creams";
		DescrArray[32] = "Serve 30 blueberries toppings";
		DescrArray[33] = "Serve 50 coffee toppings";
		DescrArray[34] = "Serve 100 black chokolate toppings";
		DescrArray[35] = "Serve 200 strawberry toppings";
		DescrArray[36] = "Serve 300 white chokolate toppings";
		DescrArray[37] = "Serve 500 orange toppings";
		DescrArray[38] = "Serve 999 chokolate-cherry toppings";
		DescrArray[39] = "Serve 1999 strawberry-cherry toppings";
		DescrArray[40] = "Feed 10 girls";
		DescrArray[41] = "Feed 100 boys";
		DescrArray[42] = "Feed 100 children";
		DescrArray[43] = "Feed 300 children";
		DescrArray[44] = "Feed 500 children";
		DescrArray[45] = "Feed 200 girls";
		DescrArray[46] = "Feed 999 boys";
		DescrArray[47] = "Feed 3000 children";

		DescrArray[48] = "Завершить 5 уровней на 3 звезды";
		DescrArray[49] = "Завершить 5 уровней";
		DescrArray[50] = "Завершить 10 уровней на 3 звезды";
		DescrArray[51] = "Завершить 20 уровней на 3 звезды";
		DescrArray[52] = "Завершить 30 уровней";
		DescrArray[53] = "Завершить 30 уровней на 3 звезды";
		DescrArray[54] = "Собрать 200 звезд";
		DescrArray[55] = "Собрать 500 звезд";
		DescrArray[56] = "Заработать $100";
		DescrArray[57] = "Заработать $500";
		DescrArray[58] = "Заработать $999";
		DescrArray[59] = "Заработать $5000";
		DescrArray[60] = "Заработать $10000";
		DescrArray[61] = "Заработать $25000";
		DescrArray[62] = "Заработать $170 за 1 уровень";
		DescrArray[63] = "Заработать $200 за 1 уровень";
		DescrArray[64] = "Подать 5 клубника&киви морожен";
		DescrArray[65] = "Подать 10 лимоных морожен";
		DescrArray[66] = "Подать 20 шоколадных морожен";
		DescrArray[67] = "Подать 25 жвачка&кофе морожен";
		DescrArray[68] = "Подать 30 дабл лимоных морожен";
		DescrArray[69] = "Подать 50 клубника&жвачка морожен";
		DescrArray[70] = "Подать 70 кофе&лимон морожен";
		DescrArray[71] = "Подать 99 шоколад&клубника морожен";
		DescrArray[72] = "Подать 10 любых морожен";
		DescrArray[73] = "Подать 50 любых морожен";
		DescrArray[74] = "Подать 100 любых морожен";
		DescrArray[75] = "Подать 200 любых морожен";
		DescrArray[76] = "SПодать 300 любых морожен";
		DescrArray[77] = "Подать 500 любых мороженs";
		DescrArray[78] = "Подать 999 любых морожен";
		DescrArray[79] = "Подать 3000 любых морожен";
		DescrArray[80] = "Подать 30 черничных топингов";
		DescrArray[81] = "Подать 50 кофейных топингов";
		DescrArray[82] = "Подать 100 черный шоколад топингов";
		DescrArray[83] = "Подать 200 клубничных топингов";
		DescrArray[84] = "Подать 300 белый шоколад топингов";
		DescrArray[85] = "Подать 500 апельсин топингов";
		DescrArray[86] = "Подать 999 шоколад-вишня топингов";
		DescrArray[87] = "Подать 1999 клубника-вишня топингов";
		DescrArray[88] = "Накормить 10 девочек";
		DescrArray[89] = "Накормить 100 мальчиков";
		DescrArray[90] = "Накормить 100 детей";
		DescrArray[91] = "Накормить 300 детей";
		DescrArray[92] = "Накормить 500 детей";
		DescrArray[93] = "Накормить 200 девочек";
		DescrArray[94] = "Накормить 999 мальчиков";
		DescrArray[95] = "Накормить 3000 детей";

		HaveArray = new int[48];

		// Reads saved progress; for example key "a2_7_h" lands at (2-1)*8+7-1 = 14, the "Earn $170
		// during 1 stage" counter.
		for (int i = 1; i <= 6; i++)
		{
			for (int x = 1; x <= 8; x++)
			{
				HaveArray[(i-1)*8+x-1] = PlayerPrefs.GetInt("a"+i+"_"+x+"_h");
			}
		}
	}

	/// <summary>
	/// Prepares the scene for the round: reads the stage, resets money, chooses the background and
	/// shows the ingredient buttons the player may use.
	/// </summary>
	private void Start () {

		Debug.Log("a2_7: "+PlayerPrefs.GetInt("a2_7"));
		Debug.Log("a2_7h: "+PlayerPrefs.GetInt("a2_7_h"));

		if (mode == 3)
		{
			Timers[0].SetActive(false);
			Timers[1].SetActive(false);
		}

		// Looks up the ads object by its scene name, so an object named "AdsController" with that
		// component must exist.
		adsController = GameObject.Find ("AdsController").GetComponent<AdsController>();

		hided = false;

		paused = false;

		myAudio = GetComponent<AudioSource>();

		// Gives LastIce an object before any scoop is placed.
		LastIce = new GameObject();

		stage = PlayerPrefs.GetInt("level");

		Debug.Log("ST"+stage);

		TotalMoney = 0;

		active = false;

		ArrowRect = Arrow.GetComponent<RectTransform>();

		// Values of terr other than 1, 2 or 3 leave the sprite already set on Fon.
		if (LevelBoardScript.terr == 1)
			Fon.sprite = Resources.Load("game_scene/fons/fon_beach",typeof(Sprite)) as Sprite;
		else if (LevelBoardScript.terr == 2)
			Fon.sprite = Resources.Load("game_scene/fons/fon_city",typeof(Sprite)) as Sprite;
		else if (LevelBoardScript.terr == 3)
			Fon.sprite = Resources.Load("game_scene/fons/fon_nature",typeof(Sprite)) as Sprite;

		DoneArray = new List<GameObject>();
		DoneAddArray = new List<GameObject>();

		// In mode 3 the order boards are hidden and the order lists are not recreated, because no
		// orders are built in that mode.
		if (mode == 3)
		{
			Boards[0].SetActive(false);
			Boards[1].SetActive(false);
		}
		else
		{
			MenuArray = new List<GameObject>();
			MenuAddArray = new List<GameObject>();
			TempArray = new List<GameObject>();
			ConeArray = new List<GameObject>();
			IceArray = new List<GameObject>();
			WaterArray = new List<GameObject>();
			VerhArray = new List<GameObject>();
		}

		// Mode 3 opens all 20 buttons; otherwise key "ingr{n}" equal to 1 marks button n-1 as
		// unlocked, and a locked slot shows its lock overlay.
		if (mode == 3)
		{
			for (int i = 0; i < 20; i++)
			{
				OpenButtons[i].SetActive(true);
			}
		}
		else
		{
			for (int i = 0; i < 20; i++)
			{
				if (PlayerPrefs.GetInt("ingr"+(i+1)) == 1)
				{
					OpenButtons[i].SetActive(true);
					// Button slots map to categories by index: 0–1 cones, 2–7 scoops, 8–17
					// toppings, 18–19 side items.
					if (i <= 1)
						ConeArray.Add(MenuIngr[i]);
					else if (i > 1 && i <= 7)
						IceArray.Add(MenuIngr[i]);
					else if (i > 7 && i <= 17)
						VerhArray.Add(MenuIngr[i]);
					else if (i > 17 && i <= 19)
						WaterArray.Add(MenuIngr[i]);
				}
				else
					LockButtons[i].SetActive(true);
			}
		}

	}

	/// <summary>
	/// Writes each progress counter to its "_h" key, but only when the stored value differs.
	/// </summary>
	void SyncAchi()
	{
		for (int i = 1; i <= 6; i++)
		{
			for (int x = 1; x <= 8; x++)
			{
				if (PlayerPrefs.GetInt("a"+i+"_"+x+"_h") != HaveArray[((i-1)*8)+x-1])
					PlayerPrefs.SetInt("a"+i+"_"+x+"_h",HaveArray[((i-1)*8)+x-1]);
			}
		}
	}

	/// <summary>
	/// Starts play after the goal banner: hides the goal, builds the first order and starts MyTimer
	/// outside mode 3, then unlocks the ingredient buttons.
	/// </summary>
	void StartTimer()
	{
		LevelGoal.SetActive(false);
		if (mode != 3)
		{
			CreateMenu();
			MyTimer.SendMessage("StartTimer");
		}
		EnableButtons();

		adsController.RequestBanner();

		// Full-screen ad countdown: a stored 0, which is also the default, shows an ad and stores
		// 2, and later calls lower it 2→1→0, so an ad plays on every third start.
		if (PlayerPrefs.GetInt("fullads") == 0)
		{
			ShowAd();
			PlayerPrefs.SetInt("fullads",2);
		}
		else
		{
			PlayerPrefs.SetInt("fullads",PlayerPrefs.GetInt("fullads")-1);
		}
	}

	/// <summary>
	/// Only active buttons are touched; locked slots stay inactive and need no change.
	/// </summary>
	void DisableButtons()
	{
		for (int i = 0; i < 20; i++)
		{
			if (OpenButtons[i].activeSelf)
				OpenButtons[i].GetComponent<Button>().enabled = false;
		}
	}

	void EnableButtons()
	{
		for (int i = 0; i < 20; i++)
		{
			if (OpenButtons[i].activeSelf)
				OpenButtons[i].GetComponent<Button>().enabled = true;
		}
	}

	/// <summary>
	/// Builds one order. CreateIce has to run before CreateVerh, because the topping is placed
	/// relative to the last icon in MenuArray.
	/// </summary>
	void CreateMenu ()
	{
		CreateCustomer();

		Menu.SendMessage("StartMe");
		CreateCone();
		CreateIce();
		int rnd = Random.Range(0,2);
		if (rnd == 1)
		{
			CreateVerh();
		}
		// The side-item count is drawn inside CreateUmb.
		rnd = Random.Range(0,2);
		CreateUmb();

		// Puts the arrow next to the cone icon at y -92, the first piece to serve.
		ArrowRect.localPosition = new Vector3(0,-87,0);
	}

	void CreateCustomer()
	{
		// Random.Range with int arguments excludes the upper bound, so every prefab in Customers
		// can be chosen.
		int rnd = Random.Range(0,Customers.Length);
		CurrentCustomer = Instantiate (Customers[rnd], new Vector3(-5.6f,1.2f,-1), Quaternion.identity) as GameObject;
	}

	/// <summary>
	/// Adds one random unlocked cone at the bottom of the menu; ConeArray must hold at least one
	/// prefab.
	/// </summary>
	void CreateCone()
	{
		int rnd = Random.Range(0,ConeArray.Count);
		GameObject but = Instantiate (ConeArray[rnd], new Vector3(0,0,-2), Quaternion.identity) as GameObject;
		RectTransform rect = but.GetComponent<RectTransform>();
		rect.parent = Menu.GetComponent<RectTransform>();
		rect.localPosition = new Vector3(-50,-92,-2);
		rect.localScale = new Vector3 (1,1,1);

		MenuArray.Add(but);

		TempArray.Add(but);
	}

	void CreateIce ()
	{
		// Chooses 1 to 3 scoops, stacked at y -57, -12 and 33, which puts them 45 units apart
		// above the cone.
		int count = Random.Range(1,4);
		for (int i = 1; i <= count; ++i) 
		{
			int rnd = Random.Range(0,IceArray.Count);
			GameObject but = Instantiate (IceArray[rnd], new Vector3(0,0,-2), Quaternion.identity) as GameObject;
			RectTransform rect = but.GetComponent<RectTransform>();
			rect.parent = Menu.GetComponent<RectTransform>();
			rect.localScale = new Vector3 (1,1,1);
			if (i == 1)
				rect.localPosition = new Vector3(-50,-57,-2);
			else if (i == 2)
				rect.localPosition = new Vector3(-50,-12,-2);
			else if (i == 3)
				rect.localPosition = new Vector3(-50,33,-2);

			MenuArray.Add(but);

			TempArray.Add(but);
		}
	}

	/// <summary>
	/// Places the topping 50 units above the highest icon so far; with two scoops the top one is at
	/// -12, so the topping goes to 38.
	/// </summary>
	void CreateVerh ()
	{
		int rnd = Random.Range(0,VerhArray.Count);
		GameObject but = Instantiate (VerhArray[rnd], new Vector3(0,0,-2), Quaternion.identity) as GameObject;
		RectTransform rect = but.GetComponent<RectTransform>();
		rect.parent = Menu.GetComponent<RectTransform>();
		rect.localScale = new Vector3 (1,1,1);
		rect.localPosition = new Vector3(-50,MenuArray[MenuArray.Count-1].GetComponent<RectTransform>().localPosition.y+50,-2);

		MenuArray.Add(but);

		TempArray.Add(but);
	}

	/// <summary>
	/// Adds 0 to 2 side items in the right column at y -65 and then 30; with a count of 0 the order
	/// has no side part.
	/// </summary>
	void CreateUmb()
	{
		int count = Random.Range(0,3);

		if (count > 0)
		{
			for (int i = 0; i < count; ++i) 
			{
				int rnd = Random.Range(0,WaterArray.Count);
				GameObject but = Instantiate (WaterArray[rnd], new Vector3(0,0,-2), Quaternion.identity) as GameObject;
				RectTransform rect = but.GetComponent<RectTransform>();
				rect.parent = Menu.GetComponent<RectTransform>();
				rect.localScale = new Vector3 (1,1,1);
				rect.localPosition = new Vector3(50,-65+95*i,-2);

				MenuAddArray.Add(but);

				TempArray.Add(but);
			}
		}
	}

	/// <summary>
	/// Places a piece chosen by tag with placement checks, and plays ErrorSound for any piece that
	/// breaks them. Tags below 19 build the main stack: count 0 accepts only a cone (1–2), count 1
	/// only a scoop (3–8), counts 2 and 3 anything but a cone, and count 4 only a topping (9 and
	/// up). Once five pieces are stacked, main-stack pieces are refused. Tags 19 and above go to
	/// the side, at most two.
	/// </summary>
	void AddIngr3(int tagid)
	{
		if (tagid < 19)
		{
			if (DoneArray.Count <= 4)
			{
				if (DoneArray.Count == 0)
				{
					if (tagid == 1 || tagid == 2)
					{
						// Tags are one-based, so tag n uses GameIngr[n-1].
						GameObject but= Instantiate (GameIngr[tagid-1],new Vector3(0,0,-2),Quaternion.identity)as GameObject;
						// The plate is shown and positioned when the first piece arrives.
						if (!Plate.activeSelf)
						{
							Plate.SetActive(true);
							Plate.GetComponent<Transform>().position = new Vector3(0.75f,-0.29f,-2);
						}
						but.transform.SetParent(Plate.GetComponent<Transform>());
						but.GetComponent<Transform>().localPosition = new Vector3(-1.67f,0.27f,-2);
						DoneArray.Add(but);
					}
					else
						ErrorSound.Play();
				}
				else if (DoneArray.Count == 1)
				{
					if (tagid >= 3 && tagid <= 8)
					{
						GameObject but= Instantiate (GameIngr[tagid-1],new Vector3(0,0,-2),Quaternion.identity)as GameObject;
						but.transform.SetParent(Plate.GetComponent<Transform>());
						// The first scoop sits half the cone's rendered height above the cone.
						but.GetComponent<Transform>().localPosition = new Vector3(-1.67f,DoneArray[DoneArray.Count-1].GetComponent<Transform>().localPosition.y+DoneArray[DoneArray.Count-1].GetComponent<SpriteRenderer>().bounds.size.y/2,-2);
						DoneArray.Add(but);
						LastIce = but;
					}
					else
						ErrorSound.Play();
				}
				else if (DoneArray.Count == 4)
				{
					if (tagid >= 9)
					{

						GameObject but= Instantiate (GameIngr[tagid-1],new Vector3(0,0,-2),Quaternion.identity)as GameObject;
						but.transform.SetParent(Plate.GetComponent<Transform>());
						// Toppings rest on the last scoop, lowered 0.45 for tags 9–10 and 0.15 for
						// tags above 10.
						but.GetComponent<Transform>().localPosition = new Vector3(-1.67f,LastIce.GetComponent<Transform>().localPosition.y+LastIce.GetComponent<SpriteRenderer>().bounds.size.y/2,-2);
						if (tagid == 9 || tagid == 10)
							but.GetComponent<Transform>().localPosition += new Vector3(0,-0.45f,0);
						else if (tagid > 10)
							but.GetComponent<Transform>().localPosition += new Vector3(0,-0.15f,0);

						DoneArray.Add(but);
					}
					else
						ErrorSound.Play();
				}
				else
				{
					if (tagid != 1 && tagid != 2)
					{
						if (tagid >= 3 && tagid < 8)
						{
							// A scoop of tag 3–7 is accepted only while the piece in LastIce
							// carries a scoop tag; LastIce tags must be numeric strings for
							// int.Parse.
							if (int.Parse(LastIce.tag) < 3 || int.Parse(LastIce.tag) > 8)
								ErrorSound.Play();
							else
							{
								GameObject but= Instantiate (GameIngr[tagid-1],new Vector3(0,0,-2),Quaternion.identity)as GameObject;
								but.transform.SetParent(Plate.GetComponent<Transform>());
								but.GetComponent<Transform>().localPosition = new Vector3(-1.67f,LastIce.GetComponent<Transform>().localPosition.y+LastIce.GetComponent<SpriteRenderer>().bounds.size.y/2,-2);
								if (tagid >= 3 && tagid <= 8)
								{
									LastIce = but;
								}
								else if (tagid == 9 || tagid == 10)
									but.GetComponent<Transform>().localPosition += new Vector3(0,-0.45f,0);
								else if (tagid > 10)
									but.GetComponent<Transform>().localPosition += new Vector3(0,-0.15f,0);
								DoneArray.Add(but);
							}
						}
						else
						{
							GameObject but= Instantiate (GameIngr[tagid-1],new Vector3(0,0,-2),Quaternion.identity)as GameObject;
							but.transform.SetParent(Plate.GetComponent<Transform>());
							but.GetComponent<Transform>().localPosition = new Vector3(-1.67f,LastIce.GetComponent<Transform>().localPosition.y+LastIce.GetComponent<SpriteRenderer>().bounds.size.y/2,-2);
							if (tagid >= 3 && tagid <= 8)
							{
								LastIce = but;
							}
							else if (tagid == 9 || tagid == 10)
								but.GetComponent<Transform>().localPosition += new Vector3(0,-0.45f,0);
							else if (tagid > 10)
								but.GetComponent<Transform>().localPosition += new Vector3(0,-0.15f,0);
							DoneArray.Add(but);
						}
					}
					else
						ErrorSound.Play();
				}
			}
			else
				ErrorSound.Play();
		}
		else
		{
			// Side pieces use two fixed slots: the first at (1.2, 0.8) and the second at (0, 0.7).
			if (DoneAddArray.Count < 2)
			{
				if (!Plate.activeSelf)
				{
					Plate.SetActive(true);
					Plate.GetComponent<Transform>().position = new Vector3(0.75f,-0.29f,-2);
				}
				GameObject but= Instantiate (GameIngr[tagid-1],new Vector3(0,0,-2),Quaternion.identity)as GameObject;
				but.transform.SetParent(Plate.GetComponent<Transform>());
				if (DoneAddArray.Count == 1)
					but.GetComponent<Transform>().localPosition = new Vector3(0f,0.7f,-2);
				else
					but.GetComponent<Transform>().localPosition = new Vector3(1.2f,0.8f,-2);
				DoneAddArray.Add(but);
			}
			else
				ErrorSound.Play();
		}
	}

	/// <summary>
	/// Places a piece and advances the current order. Main-stack pieces take positions from the
	/// count already stacked, and each one consumes the front icon of MenuArray without comparing
	/// tags, so progress depends on how many have been placed. Side pieces tick off a matching icon
	/// in MenuAddArray. CompleteMenu runs once both lists are empty.
	/// </summary>
	void AddIngr (int tagid)
	{
		if (tagid < 19)
		{
			// Each main-stack piece raises the arrow 40 units to point at the next icon.
			ArrowRect.localPosition += new Vector3(0,40,0);
		}

		GameObject but= Instantiate (GameIngr[tagid-1],new Vector3(0,0,-2),Quaternion.identity)as GameObject;
		if (!Plate.activeSelf)
		{
			Plate.SetActive(true);
			Plate.GetComponent<Transform>().position = new Vector3(0.75f,-0.29f,-2);
		}
		but.transform.SetParent(Plate.GetComponent<Transform>());
		Vector3 pos =  new Vector3(0,0,0);

		if (tagid < 19)
		{
			if (DoneArray.Count == 0)
			{
				pos = new Vector3(-1.67f,0.27f,-2);
			}
			else
			{
				if (DoneArray.Count == 1)
				{
					pos = new Vector3(-1.67f,DoneArray[DoneArray.Count-1].GetComponent<Transform>().localPosition.y+DoneArray[DoneArray.Count-1].GetComponent<SpriteRenderer>().bounds.size.y/2,-2);
				}
				else
				{
					// From the third piece on, the new piece sits on LastIce, raised by half the
					// rendered height of the last piece added.
					pos = new Vector3(-1.67f,LastIce.GetComponent<Transform>().localPosition.y+DoneArray[DoneArray.Count-1].GetComponent<SpriteRenderer>().bounds.size.y/2,-2);
				}
			}
		}
		else
		{
			if (DoneAddArray.Count == 0)
				pos = new Vector3(0f,0.7f,-2);
			else
				pos = new Vector3(1.2f,0.8f,-2);
		}

		// This lowering applies to tags 9 and 10 wherever they are placed.
		if (tagid == 9 || tagid == 10)
			pos += new Vector3(0,-0.45f,0);

		but.GetComponent<Transform>().localPosition = pos;

		if (tagid < 19)
		{
			DoneArray.Add(but);
		}
		else
		{
			DoneAddArray.Add(but);
		}

		Debug.Log(but.GetComponent<Transform>().localPosition);

		// Cones (tags 1–2) update LastIce as well, so the first scoop can rest on the cone.
		if (tagid <= 8)
		{
			LastIce = but;
		}

		if (tagid < 19)
		{

			MenuArray.Remove(MenuArray[0]);
			// When the main stack is done, the arrow is hidden and a check mark covers the stack;
			// the order completes here only if no side items were ordered or all have already been
			// served.
			if (MenuArray.Count == 0)
			{
				Arrow.SetActive(false);
				GameObject che = Instantiate (Check,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				che.GetComponent<RectTransform>().SetParent(Menu);
				che.GetComponent<RectTransform>().localPosition = new Vector3(-55.3f,-37.8f,-3);
				che.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
				TempArray.Add(che);
				if (MenuAddArray.Count == 0)
					CompleteMenu();
			}
		}
		else
		{
			for (int i = 0; i < MenuAddArray.Count; ++i) 
			{
				// Only the first matching icon is marked and removed; if none has this tag, the
				// piece stays on the plate and nothing is ticked off.
				if (int.Parse(MenuAddArray[i].tag) == tagid)
				{
					GameObject che = Instantiate (CheckSmall,new Vector3(0,0,0),Quaternion.identity)as GameObject;
					che.GetComponent<RectTransform>().SetParent(Menu);
					che.GetComponent<RectTransform>().localPosition = MenuAddArray[i].GetComponent<RectTransform>().localPosition;
					che.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
					TempArray.Add(che);
					MenuAddArray.Remove(MenuAddArray[i]);
					break;
				}
			}
			if (MenuArray.Count == 0 && MenuAddArray.Count == 0)
			{
				CompleteMenu();
			}
		}

	}

	/// <summary>
	/// Finishes an order and pays 3 per placed piece: with 4 stacked pieces and 1 side piece,
	/// TotalMoney grows by 15.
	/// </summary>
	void CompleteMenu()
	{

		myAudio.Play();

		TotalMoney += DoneArray.Count*3 + DoneAddArray.Count*3;

		IceCount++;

		WaterCount += DoneAddArray.Count;

		MoneyText.text = TotalMoney.ToString();

		// Counters are advanced before CheckAchi, which compares them with the targets.
		EndMenuAchi();

		Menu.SendMessage("MoveMenu");

		Plate.SendMessage("MovePlate");

		// The customer, menu and plate each run their own exit through SendMessage, so their
		// scripts need methods with these names.
		CurrentCustomer.SendMessage("CompleteMe");

		if (mode == 2)
		{
			Clock.SendMessage("SetGreen");
			LevelTime += 3;
		}

		CheckAchi();
	}

	/// <summary>
	/// Advances the progress counters for one served order. Within a tiered group a counter only
	/// grows while its own achievement and every higher tier in that group are still unearned. For
	/// example, once "a2_6" is earned, none of the money counters 8–13 grow.
	/// </summary>
	void EndMenuAchi()
	{
		// The same amount CompleteMenu adds to TotalMoney.
		int toScore = DoneArray.Count*3 + DoneAddArray.Count*3;

		//score
		if (PlayerPrefs.GetInt("a2_6") != 1)
		{
			HaveArray[13] += toScore;
			if (PlayerPrefs.GetInt("a2_5") != 1)
			{
				HaveArray[12] += toScore;
				if (PlayerPrefs.GetInt("a2_4") != 1)
				{
					HaveArray[11] += toScore;
					if (PlayerPrefs.GetInt("a2_3") != 1)
					{
						HaveArray[10] += toScore;
						if (PlayerPrefs.GetInt("a2_2") != 1)
						{
							HaveArray[9] += toScore;
							if (PlayerPrefs.GetInt("a2_1") != 1)
							{
								HaveArray[8] += toScore;
							}
						}
					}
				}
			}
		}

		//ICE

		if (PlayerPrefs.GetInt("a4_8") != 1)
		{
			HaveArray[31] ++;
			if (PlayerPrefs.GetInt("a4_7") != 1)
			{
				HaveArray[30] ++;
				if (PlayerPrefs.GetInt("a4_6") != 1)
				{
					HaveArray[29] ++;
					if (PlayerPrefs.GetInt("a4_5") != 1)
					{
						HaveArray[28] ++;
						if (PlayerPrefs.GetInt("a4_4") != 1)
						{
							HaveArray[27] ++;
							if (PlayerPrefs.GetInt("a4_3") != 1)
							{
								HaveArray[26] ++;
								if (PlayerPrefs.GetInt("a4_2") != 1)
								{
									HaveArray[25] ++;
									if (PlayerPrefs.GetInt("a4_1") != 1)
									{
										HaveArray[24] ++;
									}
								}
							}
						}
					}
				}
			}
		}

		//feed

		if (PlayerPrefs.GetInt("a6_8") != 1)
		{
			HaveArray[47] ++;
			if (PlayerPrefs.GetInt("a6_5") != 1)
			{
				HaveArray[44] ++;
				if (PlayerPrefs.GetInt("a6_4") != 1)
				{
					HaveArray[43] ++;
					if (PlayerPrefs.GetInt("a6_3") != 1)
					{
						HaveArray[42] ++;
					}
				}
			}
		}

		// A customer tagged "1" counts toward the boys tiers (46 and 41 by DescrArray), and any
		// other tag counts toward the girls tiers (45 and 40).
		if (CurrentCustomer.tag == "1")
		{
			if (PlayerPrefs.GetInt("a6_7") != 1)
			{
				HaveArray[46] ++;
				if (PlayerPrefs.GetInt("a6_2") != 1)
				{
					HaveArray[41] ++;
				}
			}
		}
		else
		{
			if (PlayerPrefs.GetInt("a6_6") != 1)
			{
				HaveArray[45] ++;
				if (PlayerPrefs.GetInt("a6_1") != 1)
				{
					HaveArray[40] ++;
				}
			}
		}

		//fruits

		for (int i =0; i < DoneArray.Count; ++i)
		{
			if (DoneArray[i].tag == "18")
			{
				if (PlayerPrefs.GetInt("a5_1") != 1)
				{
					HaveArray[32] ++; //blueberry
				}
			}
			else if (DoneArray[i].tag == "15")
			{
				if (PlayerPrefs.GetInt("a5_2") != 1)
				{
					HaveArray[33] ++; //coffee
				}
			}
			else if (DoneArray[i].tag == "13")
			{
				if (PlayerPrefs.GetInt("a5_3") != 1)
				{
					HaveArray[34] ++; //black chokolate
				}
			}
			else if (DoneArray[i].tag == "12")
			{
				if (PlayerPrefs.GetInt("a5_4") != 1)
				{
					HaveArray[35] ++; //strawberry
				}
			}
			else if (DoneArray[i].tag == "14")
			{
				if (PlayerPrefs.GetInt("a5_5") != 1)
				{
					HaveArray[36] ++; //white chokolate
				}
			}
			else if (DoneArray[i].tag == "17")
			{
				if (PlayerPrefs.GetInt("a5_6") != 1)
				{
					HaveArray[37] ++; //orange
				}
			}
			else if (DoneArray[i].tag == "11")
			{
				if (PlayerPrefs.GetInt("a5_7") != 1)
				{
					HaveArray[38] ++; //chokolate cherry
				}
			}
			else  if (DoneArray[i].tag == "16")
			{
				if (PlayerPrefs.GetInt("a5_8") != 1)
				{
					HaveArray[39] ++; //strawberry cherry
				}
			}
		}

		// Recipe achievements need the exact tag sequence from base to top. Key "a3_k" matches
		// index 15+k, which is why recipe 4 goes to index 23 and recipe 5 to index 22.
		if (DoneArray.Count == 3)
		{
			//1
			if (DoneArray[0].tag == "2" && DoneArray[1].tag == "8" && DoneArray[2].tag == "5" && PlayerPrefs.GetInt("a3_1") != 1)
				HaveArray[16]++;
			//2
			if (DoneArray[0].tag == "1" && DoneArray[1].tag == "4" && DoneArray[2].tag == "18" && PlayerPrefs.GetInt("a3_2") != 1)
				HaveArray[17]++;
			//3
			if (DoneArray[0].tag == "2" && DoneArray[1].tag == "6" && DoneArray[2].tag == "13" && PlayerPrefs.GetInt("a3_3") != 1)
				HaveArray[18]++;
		}

		if (DoneArray.Count == 4)
		{
			//1
			if (DoneArray[0].tag == "1" && DoneArray[1].tag == "3" && DoneArray[2].tag == "7" && DoneArray[3].tag == "12" && PlayerPrefs.GetInt("a3_4") != 1)
				HaveArray[19]++;
			//2
			if (DoneArray[0].tag == "1" && DoneArray[1].tag == "4" && DoneArray[2].tag == "4" && DoneArray[3].tag == "11" && PlayerPrefs.GetInt("a3_5") != 1)
				HaveArray[20]++;
			//3
			if (DoneArray[0].tag == "1" && DoneArray[1].tag == "8" && DoneArray[2].tag == "3" && DoneArray[3].tag == "17" && PlayerPrefs.GetInt("a3_6") != 1)
				HaveArray[21]++;
			//4
			if (DoneArray[0].tag == "1" && DoneArray[1].tag == "6" && DoneArray[2].tag == "8" && DoneArray[3].tag == "15" && PlayerPrefs.GetInt("a3_8") != 1)
				HaveArray[23]++;
			//5
			if (DoneArray[0].tag == "1" && DoneArray[1].tag == "7" && DoneArray[2].tag == "4" && DoneArray[3].tag == "14" && PlayerPrefs.GetInt("a3_7") != 1)
				HaveArray[22]++;
		}
	}

	/// <summary>
	/// Ends the round. It saves progress, and in mode 1 it also records the money achievements and
	/// the analytics event, then unlocks the stage's new ingredient if the money target was met. If
	/// a new ingredient is shown, NewIngrBoard opens instead of the star board.
	/// </summary>
	void ShowEnd()
	{
		SyncAchi();

		if (mode == 1)
		{
			// For example, 185 money counts toward "a2_7" only, and 210 counts toward both "a2_7"
			// and "a2_8".
			if (TotalMoney >= 170)
			{
				if (PlayerPrefs.GetInt("a2_7") != 1)
					HaveArray[14]++;
				if (TotalMoney >= 200 && PlayerPrefs.GetInt("a2_8") != 1)
					HaveArray[15]++;
			}

			var parameters = new Dictionary<string, object>();
			parameters.Add("MoneyEarned", TotalMoney);
			parameters.Add("Stage", stage);
			Analytics.CustomEvent ("GameOver", parameters);

			// For example, stage 3 needs at least MinimumScore[2] = 50.
			if (TotalMoney >= MinimumScore[stage-1])
			{

				if (mode == 1)
				{

					bool newIngrShown = false;

					// Each listed stage grants one ingredient key the first time it is passed; at
					// most one of these tests matches a given stage.
					if (stage == 1 && PlayerPrefs.GetInt("ingr9") != 1)
					{
						PlayerPrefs.SetInt("ingr9",1);
						newIngrShown = true;
						ShowNew(9);
					}
					if (stage == 3 && PlayerPrefs.GetInt("ingr2") != 1)
					{
						PlayerPrefs.SetInt("ingr2",1);
						newIngrShown = true;
						ShowNew(2);
					}
					if (stage == 5 && PlayerPrefs.GetInt("ingr16") != 1)
					{
						PlayerPrefs.SetInt("ingr16",1);
						newIngrShown = true;
						ShowNew(16);
					}
					if (stage == 7 && PlayerPrefs.GetInt("ingr12") != 1)
					{
						PlayerPrefs.SetInt("ingr12",1);
						newIngrShown = true;
						ShowNew(12);
					}
					if (stage == 10 && PlayerPrefs.GetInt("ingr6") != 1)
					{
						PlayerPrefs.SetInt("ingr6",1);
						newIngrShown = true;
						ShowNew(6);
					}
					if (stage == 11 && PlayerPrefs.GetInt("ingr8") != 1)
					{
						PlayerPrefs.SetInt("ingr8",1);
						newIngrShown = true;
						ShowNew(8);
					}
					if (stage == 13 && PlayerPrefs.GetInt("ingr10") != 1)
					{
						PlayerPrefs.SetInt("ingr10",1);
						newIngrShown = true;
						ShowNew(10);
					}
					if (stage == 15 && PlayerPrefs.GetInt("ingr17") != 1)
					{
						PlayerPrefs.SetInt("ingr17",1);
						newIngrShown = true;
						ShowNew(17);
					}
					if (stage == 17 && PlayerPrefs.GetInt("ingr7") != 1)
					{
						PlayerPrefs.SetInt("ingr7",1);
						newIngrShown = true;
						ShowNew(7);
					}
					if (stage == 20 && PlayerPrefs.GetInt("ingr13") != 1)
					{
						PlayerPrefs.SetInt("ingr13",1);
						newIngrShown = true;
						ShowNew(13);
					}
					if (stage == 21 && PlayerPrefs.GetInt("ingr4") != 1)
					{
						PlayerPrefs.SetInt("ingr4",1);
						newIngrShown = true;
						ShowNew(4);
					}
					if (stage == 23 && PlayerPrefs.GetInt("ingr5") != 1)
					{
						PlayerPrefs.SetInt("ingr5",1);
						newIngrShown = true;
						ShowNew(5);
					}
					if (stage == 25 && PlayerPrefs.GetInt("ingr19") != 1)
					{
						PlayerPrefs.SetInt("ingr19",1);
						newIngrShown = true;
						ShowNew(19);
					}
					if (stage == 27 && PlayerPrefs.GetInt("ingr14") != 1)
					{
						PlayerPrefs.SetInt("ingr14",1);
						newIngrShown = true;
						ShowNew(14);
					}
					if (stage == 30 && PlayerPrefs.GetInt("ingr11") != 1)
					{
						PlayerPrefs.SetInt("ingr11",1);
						newIngrShown = true;
						ShowNew(11);
					}

					Debug.Log("dd"+newIngrShown);

					// The star board is shown only when no new-ingredient board was opened.
					if (!newIngrShown)
					{
						Debug.Log("SOSI");
						ShowStarBoard();
					}
				}
				else
				{
					Debug.Log("POkazal mode = 2");
					ShowStarBoard();
				}
			}
			else
			{
				Debug.Log("POkazal proep");
				ShowStarBoard();
			}
		}
		else
		{
			ShowStarBoard();
		}
	}

	/// <summary>
	/// Scans every unearned achievement whose counter has met its target. The break leaves only the
	/// inner loop, so each call opens at most one achievement window per group.
	/// </summary>
	void CheckAchi ()
	{
		for (int i = 1; i <= 6; i++)
		{
			for (int x = 1; x <= 8; x++)
			{
				if (PlayerPrefs.GetInt("a"+i+"_"+x) != 1)
				{
					if (HaveArray[(x-1)+((i-1)*8)] >= NeedArray[(x-1)+((i-1)*8)])
					{

						ShowAchi(i,x);
						break;
					}
				}
			}
		}
	}

	public void ShowAd()
	{
		// Nothing is shown when no ad is ready.
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}

	void ShowRate()
	{
		RateBoard.SetActive(true);
	}

	/// <summary>
	/// Logs the achievement key, pauses, and hands the group and item to AchiWindowScript through
	/// its static fields before showing the window.
	/// </summary>
	void ShowAchi (int k, int z)
	{

		var parameters = new Dictionary<string, object>();
		parameters.Add("Achi_Showed", "a"+k+"_"+z);
		Analytics.CustomEvent ("Achi", parameters);

		paused = true;
		AchiWindowScript.i1 = k;
		AchiWindowScript.i2 = z;
		AchiWindow.SetActive(true);
	}

	/// <summary>
	/// Mode 1 uses StarBoard1, and modes 2 and 3 use StarBoard2.
	/// </summary>
	void ShowStarBoard ()
	{
		if (mode == 1)
			StarBoard1.SetActive(true);
		else
			StarBoard2.SetActive(true);
	}

	/// <summary>
	/// Passes the ingredient number to NewIngrScript through a static field, so it must be set
	/// before the board is activated.
	/// </summary>
	void ShowNew(int ind)
	{
		NewIngrScript.NewIngr = ind;
		NewIngrBoard.SetActive(true);
	}

	void PauseGame()
	{
		paused = true;
	}

	/// <summary>
	/// Runs the same goal-then-start sequence as Update's normal path, for use after the rate
	/// board.
	/// </summary>
	void StartAfterRate()
	{
		LevelGoal.SendMessage("MoveGoal");
		// The two-second delay gives the goal banner time before play starts.
		Invoke("StartTimer",2);
	}

	/// <summary>
	/// Handles the Android back key, runs the one-time round start, and ends the round when time
	/// runs out.
	/// </summary>
	void Update () {

		// The back key saves progress and returns to MainScene, with LoadingScreen told to open no
		// board and no level.
		if( Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))  {

			adsController.CloseBanner();
			SyncAchi();
			LoadingScreen.showboard = 0;
			LoadingScreen.showlevel = false;
			Application.LoadLevel ("MainScene");

		}
	
		// Runs on the first frame only: hides the loading screen, then starts play in the way set
		// by mode.
		if (!hided)
		{

			LoadingScreen.hide();

			hided = true;

			if (mode == 1)
			{
				// Stage 5 in mode 1 shows the rate board until "rate" is 1; in that case the round
				// starts later through StartAfterRate.
				if (stage == 5 && PlayerPrefs.GetInt("rate") != 1)
				{
					ShowRate();
				}
				else
				{
					LevelGoal.SendMessage("MoveGoal");
					Invoke("StartTimer",2);
				}
			}
			else
			{
				// Modes 2 and 3 skip the goal banner and start at once.
				StartTimer();
			}
		}

		if (mode != 3)
		{
			// Mode 3 never ends on time here; other modes end once LevelTime is at or below zero,
			// and the end flag keeps ShowEnd to a single call.
			if (LevelTime <= 0 && !end)
			{
				paused = true;
				end = true;
				ShowEnd();
			}
		}
	}
}
