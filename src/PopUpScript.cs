/*
 * Each enable resets the speed, and Update then moves the pop-up every frame toward local (0, 0,
 * -2) at 550 units per second.
 */
using UnityEngine;

public class PopUpScript : MonoBehaviour {

	private float speed;
	private bool move;

	private Transform myTransform;

	void OnEnable () {
		speed = 550;
		myTransform = GetComponent<Transform> ();
		move = true;
	}

	void Update () {
		
		float f = speed * Time.deltaTime;
		
		myTransform.localPosition = Vector3.MoveTowards(
			myTransform.localPosition, new Vector3(0, 0, -2), f);
		
		if (myTransform.position.x>=0) {
			move = false;
		}
	}
		
}
