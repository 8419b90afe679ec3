/*
 * Walks a character in from the left to x=-2.83 at 2.9 units per second and waits there. When
 * CompleteMe arrives by message, it walks on to x=6.17 at 5 units per second. All movement freezes
 * while GameScene.paused is set, and the object disables itself once no camera renders it.
 */
using UnityEngine;

public class BoyScript : MonoBehaviour {

	private Transform myTransform;
	private bool move1;
	private bool move2;
	private float speed;

	// Use this for initialization
	void Start () {
		myTransform = GetComponent<Transform>();
		move1 = true;
		speed = 2.9f;
		
	}

	void CompleteMe(){
		speed = 5f;
		move1 = false;
		move2 = true;
	}

	/// <summary>
	/// Going off-screen after the exit walk deactivates the character, which ends its Update calls.
	/// </summary>
	void OnBecameInvisible(){
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

		if (GameScene.paused == false) {

			if (move1 == true)
			{
				float move = speed * Time.deltaTime;
				myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(-2.83f, 1.1f, -1f), move);

				// MoveTowards stops exactly on the target, so the check ends the first walk once
				// the character arrives.
				if (myTransform.position.x >= -2.83f) move1 = false;
			}

			if (move2 == true)
			{
				float move = speed * Time.deltaTime;
				myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(6.17f, 1.1f, -1f), move);
				
				if (myTransform.position.x >= 6.17f) move2 = false;
			}
		}
	}
}
