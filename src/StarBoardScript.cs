/*
 * Runs each time the end-of-level board is enabled. It compares GameScene.TotalMoney with the
 * stage's minimum score to award zero to three stars, unlocks the next level and saves the best
 * star count for each level in PlayerPrefs. It also raises GameScene.HaveArray counters for each
 * a1_ flag not yet set to 1. Then it sends SyncAchi and CheckAchi to GS, after the counts have
 * changed.
 */
using UnityEngine;
using UnityEngine.UI;


public class StarBoardScript : MonoBehaviour {

	[SerializeField]
	private GameObject[] Stars;
	[SerializeField]
	private Text IceCount;
	[SerializeField]
	private Text WaterCount;
	[SerializeField]
	private GameObject NextButton;
	[SerializeField]
	private GameObject GS;



	void OnEnable () {

		// HaveArray[1] is counted only while a1_5 is also unset; the three-star chain below nests
		// the same way.
		if ( PlayerPrefs.GetInt ("a1_5") != 1 ) {
			GameScene.HaveArray [4] = GameScene.HaveArray [4] + 1;
			if ( PlayerPrefs.GetInt ("a1_2") != 1 ) {
				GameScene.HaveArray [1] = GameScene.HaveArray [1] + 1;
			}
		}

		int starCount= 0;
		int level = PlayerPrefs.GetInt ("level");
		// The thresholds step by 20 from MinimumScore[stage - 1], so stage must be at least 1.
		// With a minimum of 50 and TotalMoney 95, the 50 and 70 marks are met but not 90, so
		// starCount = 2 and stars one and two appear 0.3 s and 0.8 s later.
		if (GameScene.TotalMoney >= GameScene.MinimumScore [GameScene.stage - 1]) {
			if (PlayerPrefs.GetInt ("unlocked") < level + 1) {
				PlayerPrefs.SetInt ("unlocked", level + 1);
			}

			Invoke ("ActivateStar1", 0.3f);
			starCount = starCount + 1;
			if (GameScene.TotalMoney >= GameScene.MinimumScore [GameScene.stage - 1] + 20) {
				Invoke ("ActivateStar2", 0.8f);
				starCount = starCount + 1;
				if (GameScene.TotalMoney >= GameScene.MinimumScore [GameScene.stage - 1] + 40) {
					Invoke ("ActivateStar3", 1.3f);
					starCount = starCount + 1;

					if ( PlayerPrefs.GetInt ("a1_6") != 1 ) {
						GameScene.HaveArray [5] = GameScene.HaveArray [5] + 1;
						if ( PlayerPrefs.GetInt ("a1_4") != 1 ) {
							GameScene.HaveArray [3] = GameScene.HaveArray [3] + 1;
							if ( PlayerPrefs.GetInt ("a1_3") != 1 ) {
								GameScene.HaveArray [2] = GameScene.HaveArray [2] + 1;
								if ( PlayerPrefs.GetInt ("a1_1") != 1 ) {
									GameScene.HaveArray [0] = GameScene.HaveArray [0] + 1;
								}
							}
						}
					}
				}
			}

		} else {
			// Below the minimum no star is earned, and the next button is greyed and its Button
			// disabled.
			NextButton.GetComponent<Image> ().color = Color.gray;
			NextButton.GetComponent<Button> ().enabled = false;	
		}

		// Keeps the best result: a replay with fewer stars never lowers the stored count.
		if ( PlayerPrefs.GetInt ("level" + level) < starCount ) {
			PlayerPrefs.SetInt ("level" + level, starCount);
		}

		if ( PlayerPrefs.GetInt ("a1_8") != 1 ) {
			// Adds the number of stars just earned, not just one.
			GameScene.HaveArray [7] = GameScene.HaveArray [7] + starCount;
			if ( PlayerPrefs.GetInt ("a1_7") != 1 ) {
				GameScene.HaveArray [6] = GameScene.HaveArray [6] + starCount;
			}
		}


		IceCount.text = "x "+GameScene.IceCount.ToString ();
		WaterCount.text = "x "+GameScene.WaterCount.ToString ();
		GS.SendMessage ("SyncAchi");
		GS.SendMessage ("CheckAchi");
	}



	void ActivateStar1 () {
		Stars [0].SetActive (true);	
	}

	void ActivateStar2 () {
		Stars [1].SetActive (true);	
	}

	void ActivateStar3 () {
		Stars [2].SetActive (true);	
	}


}
