/*
 * Shows this round's money total and the saved best, storing the total as the new best when it is
 * higher.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardScript : MonoBehaviour {

	[SerializeField]
	private Text ScoreText,BestText;
	
	void OnEnable () {
		ScoreText.text = GameScene.TotalMoney.ToString();

		// A missing "best" key reads as 0, so any positive total is saved.
		if(PlayerPrefs.GetInt("best") < GameScene.TotalMoney)
		{
			PlayerPrefs.SetInt("best", GameScene.TotalMoney);
		}

		BestText.text = PlayerPrefs.GetInt("best").ToString();
	}

}
