/*
 * After MovePlate, slides the plate at 9 units a second toward x 8.47 while the game is not
 * paused. On arrival it stops, destroys every object in GameScene.DoneArray and DoneAddArray,
 * clears both lists and deactivates itself.
 */
using UnityEngine;

public class PlateScript : MonoBehaviour {

	private float speed;
	private bool move;

	private Transform myTransform;
	
	// Use this for initialization
	void Start () {
		
		myTransform = GetComponent<Transform> ();
		speed = 9f;

	}

	void MovePlate() {
		move = true;
	}

	// Update is called once per frame
	void Update () {

		if(!GameScene.paused) {

		if (move == true) {

			float moveSpeed = speed * Time.deltaTime;

			myTransform.position = Vector3.MoveTowards (myTransform.position, new Vector3 (8.47f, -0.29f, -2f), moveSpeed);
			if (myTransform.position.x >= 8.47f) {
				move = false;
				for (int i = 0; i < GameScene.DoneArray.Count; i++) {
					Destroy(GameScene.DoneArray[i]);
				}
				for (int i = 0; i < GameScene.DoneAddArray.Count; i++) {
					Destroy(GameScene.DoneAddArray[i]);
				}
				// The lists are cleared only after their objects are destroyed, so the next plate
				// run does not try to destroy stale entries.
				GameScene.DoneAddArray.Clear();
				GameScene.DoneArray.Clear();
				gameObject.SetActive(false);
			}
		}

		}
	}
}
