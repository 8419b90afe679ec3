/*
 * Shows the popup for achievement i1_i2, using static indices that must be set before the object
 * is enabled. Enabling it stores "a{i1}_{i2}" as 1, then loads the matching picture and
 * description.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchiWindowScript : MonoBehaviour {

	public static int i1;
	public static int i2;

	[SerializeField] private Text Descr;
	[SerializeField] private Text CongText;
	[SerializeField] private Image Box;

	// Use this for initialization
	void OnEnable(){
		if (Application.systemLanguage == SystemLanguage.Russian) 
			CongText.text = "Поздравляем!";
		
		PlayerPrefs.SetInt("a" + i1 + "_" + i2, 1);

		int k;

		if (Application.systemLanguage == SystemLanguage.Russian) 
			k = (i1 - 1) * 8 + 48;
		else
			k = (i1 - 1) * 8;
		
		Box.sprite = Resources.Load("achievements/achieve-board/a" + i1 + "/a" + i1 + "_" + i2, typeof(Sprite)) as Sprite;
		// i2 starts at 1, hence the -1; English a2_3 reads index 10.
		Descr.text = GameScene.DescrArray[i2 + k - 1];

	}
	

}
