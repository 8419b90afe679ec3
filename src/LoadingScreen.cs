/*
 * Keeps one loading overlay alive across scene loads: the first instance calls DontDestroyOnLoad,
 * and later copies destroy themselves. Awake adds a hidden sprite renderer on the UI layer at z
 * -21 with the Russian or default sprite. The static show and hide methods toggle it, and show
 * also resets the timeNow counter that Update advances. PlayMusic and StopMusic drive the kept
 * instance's AudioSource.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	public Sprite texture, texture2;

	private static LoadingScreen instance;
	public static float timeNow=0.0f;

	private static GameObject bonus2;
	private static GameObject bonus1;

	private static bool go=false;

	public static bool deac=false;

	public static bool showlevel=false;
	public static int showboard=0;

	void Awake () {

		if (instance) 
		{
			Destroy(gameObject);
			// hide acts on the kept instance, so each arriving copy turns the overlay off.
			hide();
			return;
		}

		instance = this;
		showlevel = false;
		showboard =0;

		go = false;

		deac = false;
		
		gameObject.AddComponent<SpriteRenderer>().enabled = false;
		
		if (Application.systemLanguage == SystemLanguage.Russian) {
			GetComponent<SpriteRenderer>().sprite = texture2;
		} else {
			GetComponent<SpriteRenderer>().sprite = texture;
		}
		
		GetComponent<SpriteRenderer>().sortingLayerName = "UI";
		transform.position = new Vector3(0,0,-21);
		DontDestroyOnLoad(this);
	}

	public static void PlayMusic () {
		if (!instance.GetComponent<AudioSource>().isPlaying) {
			instance.GetComponent<AudioSource>().Play();
		}
	}
	
	public static void StopMusic () {
		instance.GetComponent<AudioSource>().Stop();
	}

	public static void show () {
		if (!InstanceExists())
			return;
		
		timeNow=0;
		go = true;
		instance.GetComponent<SpriteRenderer>().enabled= true;
	}
	
	public static void hide () {
		if (!InstanceExists())
			return;
		
		instance.GetComponent<SpriteRenderer>().enabled= false;
	}

	
	private static bool InstanceExists() {
		if (!instance)
			return false;
		
		return true;
	}
	void Update () {
		timeNow += Time.deltaTime;
	}
}
