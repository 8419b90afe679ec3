/*
 * Shows the current level and its goal, read from GameScene.MinimumScore at index level minus one,
 * in Russian or English. After MoveGoal is called, it slides the panel to local y 104 at 350 units
 * per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelGoalScript : MonoBehaviour {

	RectTransform myTransform;
	float speed;

	[SerializeField]
	Text LevText;
	
	[SerializeField]
	Text GoalText;

	bool move = false;

	void Start () {
		myTransform = GetComponent<RectTransform>();
		speed = 350;

		if (Application.systemLanguage == SystemLanguage.Russian) {
			LevText.text = "Уровень " + PlayerPrefs.GetInt("level");
			GoalText.text = "Цель " + GameScene.MinimumScore[PlayerPrefs.GetInt("level")-1];
		}else
		{
			LevText.text = "Stage " + PlayerPrefs.GetInt("level");
			GoalText.text = "Goal " + GameScene.MinimumScore[PlayerPrefs.GetInt("level")-1];
		}
	}

	void MoveGoal () {
		move = true;
	}

	void Update () {
		if (move) {
			float f = speed * Time.deltaTime;
			myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition, new Vector3(0, 104, 0), f);
			// Coming from above, reaching 104 ends the motion.
			if (myTransform.localPosition.y <= 104) {
				move = false;
			}
		}

	}
}
