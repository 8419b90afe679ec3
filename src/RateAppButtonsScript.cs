/*
 * Handles the two buttons of the rate dialog, told apart by tag "1" and "2". On Start, it swaps in
 * Russian sprites when the system language is Russian and hooks up the click. A click plays the
 * press animation and sound. After a 0.3 s delay, tag "1" stores "rate" as 1, so that the prompt
 * is not shown again, and opens the store page on Android or iPhone. Either button then hides
 * Rate and sends StartAfterRate to GS.
 */
using UnityEngine;
using UnityEngine.UI;


public class RateAppButtonsScript : MonoBehaviour {

	private Animator myAnimator;
	private AudioSource myAudio;

	[SerializeField]
	private GameObject Rate;
	[SerializeField]
	private GameObject GS;



	void Start () {

		if ( Application.systemLanguage == SystemLanguage.Russian ) {
			if ( this.tag == "1" ) {
				this.GetComponent<Image> ().sprite = Resources.Load ("rate_app/but_rate_ru", typeof(Sprite)) as Sprite;	
			} else if ( this.tag == "2" ) {
				this.GetComponent<Image> ().sprite = Resources.Load ("rate_app/but_no_ru", typeof(Sprite)) as Sprite;
			} 
		}


		this.GetComponent<Button> ().onClick.AddListener (() => {
			ClickMethod ();
		});
		myAnimator = this.GetComponent<Animator> ();
		myAudio = this.GetComponent<AudioSource> ();
	}
		

	private void ClickMethod() {
		myAnimator.Play ("ButtonAnimation");
		myAudio.Play ();

		// The delay lets the press animation and sound start before the panel is hidden.
		Invoke ("DelayMethod", 0.3f);
	}

	private void DelayMethod() {
		if ( this.gameObject.tag == "1" ) {
			PlayerPrefs.SetInt ("rate", 1);
			if ( Application.platform == RuntimePlatform.Android ) {
				Application.OpenURL ("market://details?id=YOUR_ANDROID_PACKAGE_ID");
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				Application.OpenURL ("itms://itunes.apple.com/app/idYOUR_APP_STORE_ID");
			}	
		}

		Rate.SetActive (false);
		GS.SendMessage ("StartAfterRate");
	}
}
