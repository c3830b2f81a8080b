/*
 * Drives a checkpoint character and the end-of-game sequence. CheckpointReached plays a sound,
 * destroys every object tagged Jelly and reverses the bubble manager, then either swaps its value
 * type or starts its celebration dialogue. EndGame reverses and plays the camera path and sets a
 * flag; Update waits for that path to stop, reverses it again, and shows the main menu with the
 * times.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour {
	public PathBubbleManager m_bubbleManager;
	public CameraPathBezierAnimator m_pathAnimatorA;
	public GameObject m_mainMenu;
	public bool m_bFinish = false; //true if at end of game, false if not
	public GameTimer m_gameTimer;
	public GameObject m_pauseButton;

	private bool m_bGameFinished = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checkpoints that are not the finish fall back to Sit Idle whenever nothing is playing,
		// for example after Sit Shout ends.
		if (m_bFinish == false && animation.isPlaying == false) {
			animation.CrossFade("Sit Idle");
		}
		else if (m_pathAnimatorA != null && m_pathAnimatorA.isPlaying == false && m_bGameFinished == true) {
			// The flag is cleared first, so this runs once for each EndGame call.
			m_bGameFinished = false;
			m_pathAnimatorA.Reverse();

			if (m_mainMenu != null) {
				m_mainMenu.SetActive(true);

				// Times are shown only when the main menu exists to show them.
				if (m_gameTimer != null) {
					m_gameTimer.Display();
				}
			}
		}
	}

	public void CheckpointReached(bool bEndGame) {
		audio.Play();

		//destroy jelly traps if any
		GameObject[] arJelly = GameObject.FindGameObjectsWithTag("Jelly");
		for (int i = 0; i < arJelly.Length; i++) {
			GameObject.Destroy(arJelly[i]);
		}

		if (m_bubbleManager != null) {
			m_bubbleManager.Reverse();

			if (bEndGame == false) {
				m_bubbleManager.SwapValueType();
			}
			else {
				m_bubbleManager.CelebrateDialogue();
			}
		}

		//shouting gesture
		if (m_bFinish == false) {
			animation.CrossFade("Sit Shout");
		}
	}

	public void EndGame() {
		if (m_pathAnimatorA != null) {
			m_pathAnimatorA.Reverse();
			m_pathAnimatorA.Play();
			m_bGameFinished = true;

			if (m_pauseButton != null) {
				m_pauseButton.SetActive(false);
			}
		}
	}
}
