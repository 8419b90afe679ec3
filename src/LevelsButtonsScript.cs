/*
 * Territory chooser button: after its click animation, sound and a 0.3 second delay, tag "4" swaps
 * the chooser for the pop-up. Any other tag is parsed into LevelBoardScript.terr before the level
 * board is enabled, so that board's OnEnable reads the new territory.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsButtonsScript : MonoBehaviour {

	Animator myAnimator;
	AudioSource myAudio;

	[SerializeField]
	GameObject LevelsBoard;
	
	[SerializeField]
	GameObject ChooseLevelsBoard;

	[SerializeField]
	GameObject PopUp;

	void Start () {
		
		GetComponent<Button>().onClick.AddListener(() => {ClickMethod();});
		
		myAnimator = GetComponent<Animator>();
		myAudio = GetComponent<AudioSource>();
		
	}

	void ClickMethod () {
		
		myAnimator.Play("ButtonAnimation");
		myAudio.Play();
		Invoke ("DelayMethod", 0.3f);
	}
	
	void DelayMethod () {
		
		if (this.tag == "4") {
			ChooseLevelsBoard.SetActive(false);
			PopUp.SetActive (true);
		} else {
			LevelBoardScript.terr = int.Parse(this.tag);
			ChooseLevelsBoard.SetActive(false);
			LevelsBoard.SetActive(true);
		}
		
	}
}
