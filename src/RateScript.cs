/*
 * Replaces the description text with a fixed Russian message when the device language is Russian;
 * otherwise it is left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;



public class RateScript : MonoBehaviour {

	[SerializeField] 
	private Text Descr;

	void OnEnable () {
		if (Application.systemLanguage == SystemLanguage.Russian) {
			Descr.text = "Если Вам нравится играть в Ice-Cream Truck, пожалуйста оцените приложение. Спасибо за Вашу поддержку!";
		}
	}

}
