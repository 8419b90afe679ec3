/*
 * Drives the three board buttons by tag. A click plays the press animation and sound, and
 * FireButton runs 0.3 s later. Tag "1" moves to the next saved level, tag "2" reloads GameScene
 * for a retry, and tag "3" closes the ad banner and loads MainScene.
 */
using UnityEngine;
using UnityEngine.UI;


public class StarButtonsScript : MonoBehaviour {

	private Animator myAnimator;
	private AudioSource myAudio;

	[SerializeField]
	private GameObject GS;



	void Start () {
		myAnimator = this.GetComponent<Animator> ();
		myAudio = this.GetComponent<AudioSource> ();
		this.GetComponent<Button> ().onClick.AddListener (() => {
			ClickMethod ();
		});
	}


	private void ClickMethod() {
		myAnimator.Play ("ButtonAnimation");
		myAudio.Play ();

		Invoke ("FireButton", 0.3f);
	}


	private void FireButton() {
		if ( this.tag == "1" ) {

			// The level is capped at 30; from 30 it stays at 30.
			if ( PlayerPrefs.GetInt ("level") < 30 ) {
				PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level")+1);
			}
			GameScene.hided = false;

			int level = PlayerPrefs.GetInt ("level");
			// When the new level is past levan, the banner is closed and MainScene is loaded, with
			// LoadingScreen flags chosen by which block of ten the level is in. Otherwise
			// GameScene is reloaded directly.
			if ( PlayerPrefs.GetInt ("levan") < PlayerPrefs.GetInt ("level") ) {
				GS.GetComponent<GameScene> ().adsController.CloseBanner();
				if ( level <= 10 ) {
					LoadingScreen.showlevel = false;
					LoadingScreen.showboard = 1;
				} else if ( level > 10 && level <= 20 ) {
					// The first level of a block (11 or 21) sets showlevel with board 0. For
					// example, level 14 gives showboard 2.
					if ( level == 11 ) {
						LoadingScreen.showboard = 0;
						LoadingScreen.showlevel = true;
					} else {
						LoadingScreen.showlevel = false;
						LoadingScreen.showboard = 2;
					}
				} else if ( level > 20 && level <= 30 ) {
					if ( level == 21 ) {
						LoadingScreen.showboard = 0;
						LoadingScreen.showlevel = true;
					} else {
						LoadingScreen.showlevel = false;
						LoadingScreen.showboard = 3;
					}
				}

				GameScene.hided = false;
				Application.LoadLevel ("MainScene");
			} else {
				LoadingScreen.show ();
				Application.LoadLevel ("GameScene");	
			}
		} else if ( this.tag == "2" ) {
			GameScene.hided = false;
			LoadingScreen.show ();
			Application.LoadLevel ("GameScene");
		} else if ( this.tag == "3" ) {
			GS.GetComponent<GameScene> ().adsController.CloseBanner();
			Application.LoadLevel ("MainScene");
		}
	}

}
