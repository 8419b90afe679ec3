/*
 * Slides a menu panel by its local position while GameScene.paused is false. StartMe drops it from
 * y 556 to y 191, then shows the arrow and sets GameScene.active. MoveMenu slides it toward (627,
 * 166), where the objects in GameScene.TempArray are destroyed and GS is asked to run CreateMenu.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {

	private float speed;
	private bool go;
	private RectTransform myTransform;
	private bool compl;

	[SerializeField]
	private GameObject GS;
	[SerializeField]
	private GameObject Arrow;
	[SerializeField]
	private GameObject Check;
	
	// Use this for initialization
	void Start () {

		myTransform = GetComponent<RectTransform> ();
		speed = 350f;
		go = false;
		compl = false;

	}

	void MoveMenu() {
		go = false;
		compl = true;
	}

	void StartMe() {
		myTransform.localPosition = new Vector3 (416f, 556f, 0f);
		compl = false;
		go = true;
	}
	
	// Update is called once per frame
	void Update () {

		if(!GameScene.paused) {

		if (go == true) {
			
			// At speed 350 and 60 frames a second each step is about 5.8 units, so the 365-unit
			// drop from 556 to 191 takes about one second.
			float moveSpeed = speed * Time.deltaTime;
			
			myTransform.localPosition = Vector3.MoveTowards (myTransform.localPosition, new Vector3 (416f, 191f, 0f), moveSpeed);
			if (myTransform.localPosition.y <= 191f) {
				if(Arrow.activeSelf == false) {
					Arrow.SetActive(true);
				}
				GameScene.active = true;
				go = false;
			}
		}

		if (compl == true) {

			float moveSpeed = speed * Time.deltaTime;
			
			myTransform.localPosition = Vector3.MoveTowards (myTransform.localPosition, new Vector3 (627f, 166f, 0f), moveSpeed);
			if (myTransform.localPosition.x >= 627f) {
				for (int i = 0; i < GameScene.TempArray.Count; i++) {
					Destroy(GameScene.TempArray[i]);
				}
				GameScene.TempArray.Clear();
				GS.SendMessage("CreateMenu");
			}
		}

		}

	}
}
