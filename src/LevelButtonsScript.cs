/*
 * Drives one level button whose tag holds its level within the territory. On enable it shows up to
 * three stars saved under the global level key. A click plays an animation and sound, then acts
 * 0.3 seconds later. Tag "11" returns to the territory chooser. Any other tag stores the global
 * level and mode 1, shows the loading screen and loads GameScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButtonsScript : MonoBehaviour {

	Animator myAnimator;
	AudioSource myAudio;

	[SerializeField]
	GameObject LevelsBoard;

	[SerializeField]
	GameObject ChooseLevelsBoard;
	
	[SerializeField]
	private GameObject[] Stars;

	void Start () {

		GetComponent<Button>().onClick.AddListener(() => {ClickMethod();});

		myAnimator = GetComponent<Animator>();
		myAudio = GetComponent<AudioSource>();

	}

	void OnEnable () {
		
		if (this.tag!="11")
		{
			// With terr 2, tag 3 reads key "level13".
			int star = PlayerPrefs.GetInt("level"+(int.Parse(this.tag)+10*(LevelBoardScript.terr-1)));
			if (star >0)
			{
				Stars[0].SetActive(true);
				Stars[1].SetActive(false);
				Stars[2].SetActive(false);
				
				if (star>=2)
				{
					Stars[1].SetActive(true);
					
					if (star==3)
					{
						Stars[2].SetActive(true);
					}
				}
			}
			else 
			{
				Stars[0].SetActive(false);
				Stars[1].SetActive(false);
				Stars[2].SetActive(false);
			}
		}
	}

	void ClickMethod () {

		myAnimator.Play("ButtonAnimation");
		myAudio.Play();
		Invoke ("DelayMethod", 0.3f);
	}
	
	void DelayMethod () {

		if (this.tag == "11") {
			LevelsBoard.SetActive (false);
			ChooseLevelsBoard.SetActive (true);
		} else {
			PlayerPrefs.SetInt ("level", int.Parse (this.tag) + (LevelBoardScript.terr - 1) * 10);
			PlayerPrefs.SetInt ("mode", 1);
			LoadingScreen.show ();
			Application.LoadLevel ("GameScene");
		}
		
	}
}
