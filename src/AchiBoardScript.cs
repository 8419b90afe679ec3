/*
 * Fills one eight-slot page of the achievement board for the tab saved in PlayerPrefs. Each time
 * the board is enabled it reads the tab, restyles the six tab buttons by message, then sets each
 * slot's description, picture and progress bar from saved counts. A slot stays smoked until its
 * count reaches its target.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchiBoardScript : MonoBehaviour {

	[SerializeField] private GameObject[] Smokes;
	[SerializeField] private Text[] Descr;
	[SerializeField] private RectTransform[] Progress;
	[SerializeField] private Image[] Blocks;
	[SerializeField] private GameObject[] Buttons;


	public static int tab;

	// Use this for initialization
	void OnEnable(){
		tab = PlayerPrefs.GetInt("tab");
		ChangeAchi();
	}
	

	
	void UpdateButtons(){
		// Tabs are numbered 1 to 6 and buttons 0 to 5, so button i is highlighted when i+1 equals
		// tab.
		for (int i=0; i<6; i++){
			if (i+1==tab) Buttons[i].SendMessage("SetClicked");
			else Buttons[i].SendMessage("SetBrown");
		}
	}

	
	void ChangeAchi(){
		UpdateButtons();
		int k,x;
		// Descriptions hold 48 English entries followed by 48 Russian ones, so Russian tab 2
		// starts at index 56 and English tab 2 at 8.
		if (Application.systemLanguage == SystemLanguage.Russian) 
			k = (tab - 1) * 8 + 48;
		else
			k = (tab - 1) * 8;
		
		for (x=0; x < 8; x++) 
		{
			Descr[x].text = GameScene.DescrArray[x+k];
			Blocks [x].sprite = Resources.Load ("achievements/achieve-board/a" + tab + "/a" + tab + "_" + (x + 1), typeof(Sprite)) as Sprite;

			int count = PlayerPrefs.GetInt("a" + tab + "_" + (x + 1) +"_h");

			if (count < GameScene.NeedArray[(tab - 1)*8 + x])
			{
				Smokes[x].SetActive(true);
				// The bar height is count over target; for example, 3 of 12 gives a scale of 0.25.
				Progress[x].localScale = new Vector3(1f, (float)count/GameScene.NeedArray[(tab - 1)*8 + x], 1f);
			}
			else
			{
				Smokes[x].SetActive(false);
				Progress[x].localScale = new Vector3(1f, 1f, 1f);
			}
		}
	}
}
