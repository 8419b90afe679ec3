/*
 * Drives one main-menu or mode button whose Unity tag, "1" to "7", picks its role. Start swaps in
 * Russian sprites on Russian systems, hooks the click and hides the exit button on iPhone. A click
 * plays the press animation and sound, and DelayMethod then runs the action for the tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainButtonsScript : MonoBehaviour {

	private Animator myAnimator;
	private AudioSource myAudio;
	private Image myImage;

	[SerializeField]
	private GameObject PopUp;
	[SerializeField]
	private GameObject Levels;
	
	void Start () {

		myImage = GetComponent<Image> ();

		if (Application.systemLanguage == SystemLanguage.Russian) {

			if (tag == "1") {
				myImage.sprite = Resources.Load ("main_scene/main_fon/but_pl_ru", typeof(Sprite)) as Sprite;
			}

			if (tag == "2") {
				myImage.sprite = Resources.Load ("main_scene/main_fon/but_rat_ru", typeof(Sprite)) as Sprite;
			}

			if (tag == "3") {
				myImage.sprite = Resources.Load ("main_scene/main_fon/but_mor_ru", typeof(Sprite)) as Sprite;
			}

			if (tag == "4") {
				myImage.sprite = Resources.Load ("main_scene/main_fon/but_ex_ru", typeof(Sprite)) as Sprite;
			}

			if (tag == "5") {
				myImage.sprite = Resources.Load ("main_scene/Options/but_career_ru", typeof(Sprite)) as Sprite;
			}

			if (tag == "6") {
				myImage.sprite = Resources.Load ("main_scene/Options/but_time_ru", typeof(Sprite)) as Sprite;
			}

			if (tag == "7") {
				myImage.sprite = Resources.Load ("main_scene/Options/but_constructor_ru", typeof(Sprite)) as Sprite;
			}
				
		}

		// The listener is added before myAnimator and myAudio are fetched; this still works
		// because a click can only arrive after Start has finished.
		GetComponent<Button> ().onClick.AddListener (() => {

			ClickMethod();
				
		});

		myAnimator = GetComponent<Animator> ();
		myAudio = GetComponent<AudioSource> ();

		if (tag == "4" && Application.platform == RuntimePlatform.IPhonePlayer) {
			gameObject.SetActive(false);
		}

	}

	void ClickMethod() {

		myAnimator.Play ("ButtonAnimation");
		myAudio.Play ();

		// The 0.3 second delay lets the press animation and sound play before the button hides
		// itself, loads a scene or quits.
		Invoke ("DelayMethod",0.3f);
	}
	
	void DelayMethod() {
		if(tag == "1") {
			gameObject.SetActive(false);
			GameObject.FindGameObjectWithTag("2").SetActive(false);
			GameObject.FindGameObjectWithTag("3").SetActive(false);
			// FindGameObjectWithTag finds only active objects, and on iPhone the tag "4" button
			// was already deactivated in Start, so it is looked up only on Android.
			if(Application.platform == RuntimePlatform.Android) {GameObject.FindGameObjectWithTag("4").SetActive(false);}
			PopUp.SetActive(true);
			return;
		}
		if(gameObject.tag == "2") {
			if(Application.platform == RuntimePlatform.Android) {
				Application.OpenURL("market://details?id=com.jaltelin.ictt");
			}
			if(Application.platform == RuntimePlatform.IPhonePlayer) {
				Application.OpenURL ("itms://itunes.apple.com/app/idYOUR_APP_ID");
			}
			return;
		}
		if(gameObject.tag == "3") {
			if(Application.platform == RuntimePlatform.Android) {Application.OpenURL("market://search?q=pub:JALTELIN%20GAMES");}
			if(Application.platform == RuntimePlatform.IPhonePlayer) {Application.OpenURL("http://appstore.com/JALTELIN");}
			return;
		}
		if(tag == "4") {Application.Quit();return;}
		if(tag == "5") {
			PopUp.SetActive(false);
			Levels.SetActive(true);
			return;
		}
		if(tag == "6") {
			// Tag 6 stores mode 2 and tag 7 stores mode 3 before the scene load, so the game scene
			// can read the chosen mode after the switch.
			PlayerPrefs.SetInt("mode",2);
			LoadingScreen.show();
			Application.LoadLevel("GameScene");
			return;
		}
		if(tag == "7") {
			PlayerPrefs.SetInt("mode",3);
			LoadingScreen.show();
			Application.LoadLevel("GameScene");
			return;
		}
	}

}
