/*
 * After the click animation, sound and a 0.3 second delay, hides NewIngr and sends ShowStarBoard
 * to GS.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewIngrScriptButton : MonoBehaviour {

	Animator myAnimator;
	AudioSource myAudio;

	[SerializeField]
	GameObject NewIngr;

	[SerializeField]
	GameObject GS;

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

		NewIngr.SetActive (false);
		GS.SendMessage("ShowStarBoard");
		
	}
}
