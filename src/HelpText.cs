using UnityEngine;

/// <summary>
/// Help panel that shows one texture from m_helpText by index.
/// </summary>
public class HelpText : MonoBehaviour {
	public Texture[] m_helpText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//swap text to the desired index in the array
	public void SwapText(int nText) {
		// Index 2 cannot replace the texture at index 3; the array needs at least four entries.
		if (guiTexture.texture == m_helpText[3] && nText == 2) {
			return;
		}
		guiTexture.texture = m_helpText[nText];
	}
}
