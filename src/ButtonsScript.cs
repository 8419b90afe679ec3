/*
 * Drives every game-scene button by tag: 1–20 are ingredients, 21 goes to the menu, 22 toggles
 * music, 23 opens achievements, 24 pauses, and 25 serves a plate (mode 3 only). Clicks do nothing
 * while GameScene.paused is set. The board and pause buttons call SyncAchi before pausing.
 * Ingredient taps are checked against the current orders, and in mode 2 a wrong tap costs three
 * seconds.
 */
using UnityEngine;

public class ButtonsScript : MonoBehaviour {

	private Animator myAnimator;
	private AudioSource myAudio;

	[SerializeField] private GameObject GS;
	[SerializeField] private GameObject Clock;
	[SerializeField] private GameObject AchiBoard;
	[SerializeField] private GameObject Pause;
	[SerializeField] private AudioSource ErrorSound; 
	[SerializeField] private GameObject Plate;


	private int tagid;

	// Use this for initialization
	void Start () {
		GetComponent<UnityEngine.UI.Button>().onClick.AddListener (() => { ClickMethod (); });

		tagid = int.Parse(tag);

		// Only tags above 20 have an animator, so the animation call is guarded the same way.
		if (tagid > 20)
			myAnimator = GetComponent<Animator>();

		myAudio = GetComponent<AudioSource>();

		if ((GameScene.mode != 3) && (tag == "25"))
			gameObject.SetActive (false);

		// The music button starts with the sprite that matches the saved setting.
		if (tag == "22") {
			if (PlayerPrefs.GetInt ("music") == 1)
				GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load ("game_scene/buttons/button_2", 
				                                                               typeof(Sprite)) as Sprite;
			else
				GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load ("game_scene/buttons/button_2.1", 
				                                                               typeof(Sprite)) as Sprite;
		}
	
	}

	private void ClickMethod () {//method invoked on click button
		if (GameScene.paused == false) {

			if (tagid > 20)
				myAnimator.Play ("ButtonAnimation");

			myAudio.Play ();

			if (tagid <= 20)
				IngrMethod ();
			else if (tagid == 21) {
				GS.GetComponent<GameScene> ().adsController.CloseBanner ();
				GS.SendMessage ("SyncAchi");

				// These static fields on LoadingScreen are set before the scene change, so
				// MainScene opens without the board or level screen.
				LoadingScreen.showboard = 0;
				LoadingScreen.showlevel = false;
				Application.LoadLevel ("MainScene");
			} else if (tagid == 22) {
				if (PlayerPrefs.GetInt ("music") == 1) {
					PlayerPrefs.SetInt ("music", 0);
					LoadingScreen.StopMusic ();
					GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load ("game_scene/buttons/button_2.1", 
					                                                               typeof(Sprite)) as Sprite;
				} else {
					PlayerPrefs.SetInt ("music", 1);
					LoadingScreen.PlayMusic ();
					GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load ("game_scene/buttons/button_2", 
					                                                               typeof(Sprite)) as Sprite;
				}
			} else if (tagid == 23) {
				GS.GetComponent<GameScene> ().adsController.CloseBanner ();
				GS.SendMessage ("SyncAchi");
				GameScene.paused = true;
				AchiBoard.SetActive (true);
			} else if (tagid == 24) {
				GS.SendMessage ("SyncAchi");
				GameScene.paused = true;
				Pause.SetActive (true);
			} else if (tagid == 25) {
				// Serving needs at least one finished item in either done list; otherwise only the
				// error sound plays.
				if (GameScene.DoneArray.Count > 0 || GameScene.DoneAddArray.Count > 0) {
					Plate.SendMessage ("MovePlate");
				} else
					ErrorSound.Play ();
			
			}
				
		}
	}

	/// <summary>
	/// Outside mode 3, tags below 19 must match the tag of the first MenuArray order, so main
	/// ingredients are taken in order. Tags 19 and 20 may match any MenuAddArray entry. A wrong or
	/// unneeded tap plays the error sound. Mode 3 skips all checks and passes the tag to AddIngr3.
	/// </summary>
	void IngrMethod(){

		if (GameScene.mode != 3) {
			
			if (GameScene.MenuArray.Count > 0 || GameScene.MenuAddArray.Count > 0) {
				if (tagid < 19) {
					if (GameScene.MenuArray.Count > 0) {
						if (tag == GameScene.MenuArray [0].tag) {
							GS.SendMessage ("AddIngr", tagid);
						} else {
							if (GameScene.mode == 2) {
								Clock.SendMessage ("SetRed");
								// The penalty is taken directly from the shared timer; an empty
								// main menu gives only the sound, with no penalty.
								GameScene.LevelTime -= 3f;
							}
							ErrorSound.Play ();
						}
					} else
						ErrorSound.Play ();
				} else if (GameScene.MenuAddArray.Count > 0) {			
					bool IsInMenu = false;

					for (int i=0; i<GameScene.MenuAddArray.Count; i++) { //searching tag in menu list

						if (tag == GameScene.MenuAddArray [i].tag) {
							IsInMenu = true;
							GS.SendMessage ("AddIngr", tagid);
							break;
						}
					}

					if (!IsInMenu) {
						ErrorSound.Play ();
						if (GameScene.mode == 2) {
							Clock.SendMessage ("SetRed");
							GameScene.LevelTime -= 3f;
						}
					}
				} else
					ErrorSound.Play ();
			
		} else
			ErrorSound.Play ();
		} else
			GS.SendMessage ("AddIngr3",tagid);

	}

}
