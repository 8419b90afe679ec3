/*
 * Any left click or tap unpauses GameScene and hides this overlay.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			GameScene.paused = false;
			gameObject.SetActive (false);
		}
	}

}
