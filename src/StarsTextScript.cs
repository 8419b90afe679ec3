/*
 * Sums the saved star counts of the ten levels in the pack numbered by this object's tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsTextScript : MonoBehaviour {

	void Start () {
		int levelsNum = 10 ;
		
		int stars = 0 ;
		
		// Tag "2" gives index 10, so keys level11 through level20 are read.
		int index = (int.Parse (tag) - 1) * levelsNum ;
		
		for( int i = 1 ; i <= levelsNum ; i++ )
		{
			stars += PlayerPrefs.GetInt("level"+(i+index)) ;
		}
		
		GetComponent<Text>().text = stars+"/30";
	}

}
