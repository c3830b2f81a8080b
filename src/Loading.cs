/*
 * Reveals the loading sprites one per m_fTimeStep seconds, then on the next step shows the main
 * menu, starts the camera's audio and deactivates itself. With three sprites and a 1-second step,
 * the menu appears at 4 seconds.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	public GameObject[] m_loadingSprites;
	public float m_fTimeStep = 1.0f;
	public GameObject m_mainMenu;
	public GameObject m_camera;

	private float m_fTimer = 0.0f;
	private int m_nSprite = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		m_fTimer += Time.deltaTime;

		if (m_fTimer >= m_fTimeStep) {
			m_fTimer = 0.0f;

			if (m_nSprite < m_loadingSprites.Length) {
				m_loadingSprites[m_nSprite++].gameObject.SetActive(true);
			}
			else {
				m_mainMenu.gameObject.SetActive(true);
				m_camera.audio.Play();
				gameObject.SetActive(false);
			}
		}
	}
}
