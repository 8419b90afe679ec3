/*
 * Each time it is enabled, fills a ten-level board for the territory in the static terr field,
 * using the saved "unlocked" value. Level numbers are global: territory t holds levels (t-1)*10+1
 * to t*10. Buttons are enabled up to the unlocked level. The "levan" key holds the last unlock
 * already shown, so the level just after it gets ShowAnimation on its NewLocks entry once, and the
 * key advances. terr also picks which of three five-element AddIng groups is visible; any other
 * value hides all three.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBoardScript : MonoBehaviour {

	[SerializeField]
	private Image Title;
	
	[SerializeField]
	private Image TitleIcon;

	public static int terr;
	
	[SerializeField]
	private GameObject[] AddIng1;
	
	[SerializeField]
	private GameObject[] AddIng2;
	
	[SerializeField]
	private GameObject[] AddIng3;

	[SerializeField]
	private GameObject[] Locks;
	
	[SerializeField]
	private GameObject[] NewLocks;

	[SerializeField]
	private GameObject[] Checks;

	[SerializeField]
	private Button[] LevelButtons;

	void OnEnable () {

		int lan = 1;
		if (Application.systemLanguage == SystemLanguage.Russian) {
			lan = 2;
		}

		Title.sprite = Resources.Load("game_scene/levels/title"+terr+"_"+lan, typeof(Sprite)) as Sprite;
		TitleIcon.sprite = Resources.Load("game_scene/levels/titlei"+terr, typeof(Sprite)) as Sprite;

		int unlock = PlayerPrefs.GetInt("unlocked");
		
		for (int i=0; i<10; i++)
		{
			// A check marks levels strictly below the unlocked one: with terr 2 and i 0 this is
			// level 11, checked once unlocked reaches 12.
			if (((terr-1)*10+i+1)<unlock)
			{
				Checks[i].SetActive(true);
			}
			else Checks[i].SetActive(false);
		}

		int levelan = PlayerPrefs.GetInt ("levan");

		for (int i=0; i<10; i++)
		{
			if (((terr-1)*10+i+1)<=unlock)
			{
				LevelButtons[i].enabled = true;

				if (levelan<unlock)
				{
					if (((terr-1)*10+i+1) == (levelan+1))
					{
						PlayerPrefs.SetInt ("levan", levelan+1);
						NewLocks[i].SendMessage("ShowAnimation");
					}
					
					else 
					{
						NewLocks[i].SetActive(false);
					}
				}
				else 
				{
					NewLocks[i].SetActive(false);
				}
			}
			else
			{
				LevelButtons[i].enabled = false;
			}
		}

		bool type1 = false;
		bool type2 = false;
		bool type3 = false;

		if (terr == 1) {
			type1 = true;
			type2 = false;
			type3 = false;
				} else if (terr == 2) {
			type1 = false;
			type2 = true;
			type3 = false;
		} else if (terr == 3) {
			type1 = false;
			type2 = false;
			type3 = true;
		}

		for (int i=0; i<=4; i++) {
			AddIng1[i].SetActive(type1);
			AddIng2[i].SetActive(type2);
			AddIng3[i].SetActive(type3);
		}
	}

}
