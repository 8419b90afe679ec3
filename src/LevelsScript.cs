/*
 * Runs the territory map's unlock sequence from two saved keys: "levelanim" counts the lock
 * animations already played, and "unlocked" holds the highest reached level. On enable it starts
 * at most one pending animation: index 0 at first, 1 once level 11 is reached, and 2 once level 21
 * is. Otherwise it only enables the territory buttons that the unlocked level allows.
 * ShowAnimation hides earlier locks, and 1.5 seconds later a ShowAnimationN method sends
 * RunAnimation to that lock and enables Chip1's button.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsScript : MonoBehaviour {

	[SerializeField]
	private GameObject[] Buttons;
	
	[SerializeField]
	private GameObject[] Locks;

	[SerializeField]
	private GameObject Lock1;

	[SerializeField]
	private GameObject Chip1;

	void Start () {

		if (Application.systemLanguage == SystemLanguage.Russian) {
			GetComponent<Image>().sprite = Resources.Load("location/loc_fon_ru", typeof(Sprite)) as Sprite;
		}
	}

	void OnEnable () {

		if (PlayerPrefs.GetInt("levelanim")==0) {
			ShowAnimation(0);
		} else if (PlayerPrefs.GetInt("levelanim")==1 && PlayerPrefs.GetInt("unlocked")>=11) {
			ShowAnimation(1);
		} else if (PlayerPrefs.GetInt("levelanim")==2 && PlayerPrefs.GetInt("unlocked")>=21) {
			ShowAnimation(2);
		} else {

			Chip1.GetComponent<Button>().enabled = true;
			
			Lock1.SetActive (false);

			if (PlayerPrefs.GetInt ("unlocked") >= 11) {
				Lock1.SetActive (false);
				Buttons[0].GetComponent<Button>().enabled = true;

				Buttons[2].SetActive(false);

				// Buttons 0 and 1 become clickable from levels 11 and 21, and entries 2 and 3 are
				// hidden as each of those opens.
				if (PlayerPrefs.GetInt ("unlocked") >= 21) {
					Buttons[1].GetComponent<Button>().enabled = true;

					Buttons[3].SetActive(false);
				}
			} else {
				Lock1.SetActive(false);
			}
		}
	}

	void ShowAnimation (int k) {

		// Incrementing first means a later enable moves on to the next stage instead of replaying
		// this one.
		PlayerPrefs.SetInt ("levelanim", PlayerPrefs.GetInt ("levelanim")+1);
		LoadingScreen.showlevel = false;

		Locks[k].GetComponent<Animator>().Play ("LockAnimation");
		Locks[k].GetComponent<AudioSource>().Play();
		
		if (k==0)
		{
			Invoke ("ShowAnimation1", 1.5f);
		}
		
		if (k==1)
		{
			Locks[0].SetActive(false);
			Invoke ("ShowAnimation2", 1.5f);
		}
		
		if (k==2)
		{
			Locks[0].SetActive (false);
			Locks[1].SetActive (false);
			Invoke ("ShowAnimation3", 1.5f);
		}

		if (PlayerPrefs.GetInt("unlocked")>=11)
		{
			Buttons[0].GetComponent<Button>().enabled = true;

			if (PlayerPrefs.GetInt("unlocked")>=21)
			{
				Buttons[1].GetComponent<Button>().enabled = true;
			}

		}
	}

	void ShowAnimation1 () {

		Locks[0].GetComponent<Animator>().enabled = false;
		Locks[0].SendMessage("RunAnimation");
		Chip1.GetComponent<Button>().enabled = true;
	}

	void ShowAnimation2 () {
		Locks[1].GetComponent<Animator>().enabled = false;
		Locks[1].SendMessage("RunAnimation");
		Chip1.GetComponent<Button>().enabled = true;
	}

	void ShowAnimation3 () {
		Locks[2].GetComponent<Animator>().enabled = false;
		Locks[2].SendMessage("RunAnimation");
		Chip1.GetComponent<Button>().enabled = true;
	}

}
