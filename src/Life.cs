/*
 * Shows one life icon whose texture follows the alive flag; this SetActive is the class's own
 * method and changes only that flag and the texture, not the game object's active state.
 */
using UnityEngine;

public class Life : MonoBehaviour {
	public Texture m_tAlive;
	public Texture m_tDead;
	private bool m_bActive = true;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public bool IsActive() {
		return m_bActive;
	}

	public void SetActive(bool bActive) {
		m_bActive = bActive;
		if (m_bActive) {
			guiTexture.texture = m_tAlive;
		}
		else {
			guiTexture.texture = m_tDead;
		}
	}

	public void SetLocation(Vector3 v3Location) {
		transform.position = v3Location;
	}
}
