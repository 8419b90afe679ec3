/*
 * Counts down the shared GameScene.LevelTime in this object's Text each unpaused frame once
 * StartTimer has run, and can flash the text green or red for half a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClockScript : MonoBehaviour 
{
    string TimeStr;
    Text myText;
    bool startTimer;

	// Use this for initialization
	void Start ()
    {
        myText = GetComponent<Text>();
        myText.text = GameScene.LevelTime.ToString();
    }

    void StartTimer()
    {
        startTimer = true;
    }

    void SetGreen()
    {
        myText.color = Color.green;
        // Setting white again after 0.5 seconds makes the flash temporary.
        Invoke("SetNormalColor", 0.5f);
    }

    void SetRed()
    {
        myText.color = Color.red;
        Invoke("SetNormalColor", 0.5f);
    }

    void SetNormalColor()
    {
        myText.color = Color.white;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (!GameScene.paused && startTimer)
        {
            GameScene.LevelTime -= Time.deltaTime;
            // The "00" format rounds to whole seconds with two digits, so 9.6 shows "10" and 3.2
            // shows "03".
            TimeStr = string.Format("{0:00}", GameScene.LevelTime);
            myText.text = TimeStr;
        }        
	}
}
