/*
 * Buttons of the achievement-unlocked popup run after a 0.3-second delay so the press animation
 * and sound finish first. Tag 1 swaps the popup for the full board. Tag 2 closes the popup,
 * resumes play and asks GameScene to run CheckAchi.
 */
using UnityEngine;

public class AchiWindowButtonsScript : MonoBehaviour {

	private Animator myAnimator;
	private AudioSource myAudio;

	[SerializeField] private GameObject AchiBoard;
	[SerializeField] private GameObject AchiWindow;
	[SerializeField] private GameObject GS; 

	

	// Use this for initialization
	void Start () {
		GetComponent<UnityEngine.UI.Button>().onClick.AddListener (() => { ClickMethod (); });
		myAnimator = GetComponent<Animator>();
		myAudio = GetComponent<AudioSource>();
	}
	
	void ClickMethod(){
		myAnimator.Play("ButtonAnimation");
		myAudio.Play();
		Invoke("DelayMethod",0.3f);
	}

	void DelayMethod(){
		if (tag == "1") {
			AchiWindow.SetActive(false);
			AchiBoard.SetActive(true);
		}
		else if (tag == "2") {
			GameScene.paused = false;
			AchiWindow.SetActive(false);
			GS.SendMessage("CheckAchi");
		}

	}

}
