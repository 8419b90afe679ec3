/*
 * On receiving RunAnimation, swaps the lock to its opened sprite and tilts it 25 degrees. Update
 * then drops it straight down at 700 units per second until local y -671, where the object
 * deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockScript : MonoBehaviour {

	private bool go;
	RectTransform myTransform;
	float speed;

	void RunAnimation () {
		myTransform = GetComponent<RectTransform>();
		speed = 700;
		go = true;
		GetComponent<Image>().sprite = Resources.Load("lock_anim1/lock_locat_2", typeof(Sprite)) as Sprite;
		Debug.Log (myTransform.localRotation);
		myTransform.localRotation = Quaternion.Euler (0, 0, -25);
	}
	
	void Update () {
		if (go) {
			Debug.Log ("Poletel");
			float f = speed * Time.deltaTime;
			myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition, new Vector3(myTransform.localPosition.x, -671, 0), f);
			if (myTransform.localPosition.y <= -671) {
				go = false;
				gameObject.SetActive(false);
			}
		}
	}
}
