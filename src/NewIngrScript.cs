/*
 * Each time the popup is enabled it loads the image for the ingredient number held in the static
 * NewIngr, so 7 loads newing7, and sizes it natively. On Russian systems it also sets Russian
 * texts.
 */
using UnityEngine.UI;
using UnityEngine;

public class NewIngrScript : MonoBehaviour {

	public static int NewIngr;

	[SerializeField]
	private Image myImage;
	[SerializeField]
	private Text TextCongr;
	[SerializeField]
	private Text TextDescr;

	void OnEnable () {
		myImage.sprite = Resources.Load ("game_scene/ingredients/pop_up_new_ingred/newing" + NewIngr, typeof(Sprite)) as Sprite;
		myImage.SetNativeSize ();

		if (Application.systemLanguage == SystemLanguage.Russian) {
			TextCongr.text = "Поздравляем!";
			TextDescr.text = "Вы открыли новый ингридиент";
		}

	}
}
