/*
 * ShowAnimation plays the lock sound and animation, fades it 1.5 seconds later and deactivates the
 * object 0.4 seconds after that, 1.9 seconds in all.
 */
using UnityEngine;

public class NewLockScript : MonoBehaviour {

	void ShowAnimation() {
		GetComponent<AudioSource> ().Play ();
		GetComponent<Animator> ().Play ("LockAnimation1");
		Invoke ("Fade", 1.5f);
	}

	void Fade() {
		GetComponent<Animator> ().Play ("LockFadeAnimation");
		Invoke ("Deactivate", 0.4f);
	}

	void Deactivate() {
		gameObject.SetActive (false);
	}

}
