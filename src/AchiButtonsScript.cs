/*
 * Handles the achievement board's tab and close buttons and swaps their sprites when the board
 * asks. Tags 1–6 pick a tab, save it and tell the board to redraw. Tag 7 hides the board, shows
 * the banner again, resumes play and asks GameScene to run CheckAchi. AchiBoardScript calls
 * SetClicked or SetBrown on every tab button through SendMessage.
 */
using UnityEngine;

public class AchiButtonsScript : MonoBehaviour {

	private Animator myAnimator;
	private AudioSource mySound;

	[SerializeField] private GameObject AchiBoard;
	[SerializeField] private GameObject GS;


	// Use this for initialization
	void Start () {
		myAnimator = GetComponent<Animator>();
		mySound = GetComponent<AudioSource>();

		GetComponent<UnityEngine.UI.Button>().onClick.AddListener (() => { ClickMethod (); });
	
	}

	private void ClickMethod () {//method invoked on click button
		mySound.Play();
		myAnimator.Play("ButtonAnimation");

		// Tag 7 is the close button, which is why it is never parsed as a tab number.
		if (tag == "7") {
			GS.GetComponent<GameScene>().adsController.ShowBanner();
			AchiBoard.SetActive(false);
			GameScene.paused = false;			
			GS.SendMessage("CheckAchi");
		}
		else{
			// The tag must parse as an integer; a tag that is not a number throws here.
			AchiBoardScript.tab = int.Parse(tag);
			// Saving the tab lets the next OnEnable of the board reopen the same page.
			PlayerPrefs.SetInt("tab",AchiBoardScript.tab);
			AchiBoard.SendMessage("ChangeAchi");
		}
	}

	/// <summary>
	/// Gives this button the highlighted sprite. The Russian and English art differ only by file
	/// prefix, and the tag number selects the file.
	/// </summary>
	void SetClicked(){
		if (Application.systemLanguage == SystemLanguage.Russian) 
			GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load("achievements/achieve-board/buttons/ba" + int.Parse(tag), 
			                                                      typeof(Sprite)) as Sprite;
		else
			GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load("achievements/achieve-board/buttons/baen" + int.Parse(tag), 
			                                                      typeof(Sprite)) as Sprite;
	}

	/// <summary>
	/// Gives this button the unselected sprite, chosen by language and tag number like SetClicked.
	/// </summary>
	void SetBrown(){
		if (Application.systemLanguage == SystemLanguage.Russian)
			GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load("achievements/achieve-board/buttons/gba_" + int.Parse(tag), 
			                                                      typeof(Sprite)) as Sprite;
		else
			GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load("achievements/achieve-board/buttons/gbaen_" + int.Parse(tag), 
			                                                      typeof(Sprite)) as Sprite;
	}

}
