/*
 * Keeps the screen from sleeping and switches background music between the menu and game clips,
 * restarting playback only when the requested clip is set and not already loaded.
 */
using UnityEngine;

public class GameMusic : MonoBehaviour {
	public AudioClip m_acMenuMusic;
	public AudioClip m_acGameMusic;

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ChangeToMenuMusic() {
		if (m_acMenuMusic != null && audio.clip != m_acMenuMusic) {
			audio.Stop();
			audio.clip = m_acMenuMusic;
			audio.Play();
		}
	}

	public void ChangeToGameMusic() {
		if (m_acGameMusic != null && audio.clip != m_acGameMusic) {
			audio.Stop();
			audio.clip = m_acGameMusic;
			audio.Play();
		}
	}
}
