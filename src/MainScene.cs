/*
 * Sets up the menu scene on start: it fixes the camera to 4:3, seeds saved settings on first
 * launch, starts music, and reopens the level list or a level board when LoadingScreen's static
 * values ask for it. While running, Android's Escape key quits.
 */
using UnityEngine;

public class MainScene : MonoBehaviour {

	[SerializeField]
	private Camera MainCamera;
	[SerializeField]
	private GameObject Levels;
	[SerializeField]
	private GameObject LevelBoard;
	
	// Use this for initialization
	void Start () {

		MainCamera.aspect = (4.0f / 3.0f);

		// The "ftl" key is set to 1 inside this block, so these defaults are written only once per
		// install; of the twenty ingredients only 1, 3, 15, 18 and 20 start at 1.
		if (PlayerPrefs.GetInt ("ftl") != 1) {
			PlayerPrefs.SetInt("ftl",1);
			
			PlayerPrefs.SetInt("tab",1);
			PlayerPrefs.SetInt("fullads",2);

			PlayerPrefs.SetInt("level",1);
			PlayerPrefs.SetInt("levelanim",0);
			PlayerPrefs.SetInt("showlevel",0);
			PlayerPrefs.SetInt("levan",0);
			PlayerPrefs.SetInt("unlocked",1);

			PlayerPrefs.SetInt("ingr1",1);
			PlayerPrefs.SetInt("ingr2",0);
			PlayerPrefs.SetInt("ingr3",1);
			PlayerPrefs.SetInt("ingr4",0);
			PlayerPrefs.SetInt("ingr5",0);
			PlayerPrefs.SetInt("ingr6",0);
			PlayerPrefs.SetInt("ingr7",0);
			PlayerPrefs.SetInt("ingr8",0);
			PlayerPrefs.SetInt("ingr9",0);
			PlayerPrefs.SetInt("ingr10",0);
			PlayerPrefs.SetInt("ingr11",0);
			PlayerPrefs.SetInt("ingr12",0);
			PlayerPrefs.SetInt("ingr13",0);
			PlayerPrefs.SetInt("ingr14",0);
			PlayerPrefs.SetInt("ingr15",1);
			PlayerPrefs.SetInt("ingr16",0);
			PlayerPrefs.SetInt("ingr17",0);
			PlayerPrefs.SetInt("ingr18",1);
			PlayerPrefs.SetInt("ingr19",0);
			PlayerPrefs.SetInt("ingr20",1);

			PlayerPrefs.SetInt("music",1);
			PlayerPrefs.SetInt("best",1);
		}

		if (PlayerPrefs.GetInt ("music") == 1) {
			LoadingScreen.PlayMusic();
		}

		if (LoadingScreen.showlevel == true) {
			Levels.SetActive(true);
		}

		if (LoadingScreen.showboard > 0) {
			// terr gets the board value before SetActive, so it is already in place when the board
			// object becomes active.
			LevelBoardScript.terr = LoadingScreen.showboard;
			LevelBoard.SetActive(true);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}

	}
}
