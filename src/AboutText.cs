/*
 * Fills this object's GUI text with the credits when it starts, one block per role, each a heading
 * followed by tab-indented names and a blank line.
 */
using UnityEngine;

public class AboutText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		guiText.text = "Executive Producer\n\tAlex Sample\n\n";
		guiText.text += "Producers\n\tJordan Example\n\tCasey Demo\n\tRiley Test\n\tMorgan Placeholder\n\n";
		guiText.text += "Programmers\n\tMorgan Placeholder\n\tSam\n\n";
		guiText.text += "Artists\n\tRiley Test\n\tTaylor Mock\n\tJamie Sample\n\tDrew Example\n\n";		
		guiText.text += "Designers\n\tQuinn Demo\n\n";		
		guiText.text += "Audio Engineers\n\tAvery Test\n\n";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
