/*
 * Runs a menu choice that starts play: it passes its option number to the bubble manager, switches
 * to game music, shows the other menu, plays the camera path, pauses the timer until that path
 * stops, and hides its own menu. Each linked object is optional and skipped when unset.
 */
using UnityEngine;

public class User_Choice_Button : BaseButton {
	public int m_nOptionNumber = -1;
	public PathBubbleManager m_bubbleManager;
	public GameObject m_menu;
	public CameraPathBezierAnimator m_pathAnimatorA;
	public GameObject m_otherMenu;
	public GameTimer m_gameTimer;
	public GameMusic m_gameMusic;

	// Use this for initialization
	protected override void Start() {
		//ensure that BaseButton's start function is called
		base.Start();
	}
	
	// Update is called once per frame
	protected override void Update() {
	    
	}

	protected override void OnMouseEnter() {
		base.OnMouseEnter();
	}

	protected override void OnMouseOver() {
		base.OnMouseOver();
	}

	protected override void OnMouseExit () {		
		base.OnMouseExit();
	}

	public override void ButtonFunctionality() {
		if (m_bubbleManager != null) {
			m_bubbleManager.ReadOption(m_nOptionNumber);
		}	

		if (m_gameMusic != null) {
			m_gameMusic.ChangeToGameMusic();
		}

		if (m_otherMenu != null) {
			m_otherMenu.SetActive(true);
		}

		if (m_pathAnimatorA != null) {
			m_pathAnimatorA.Play();
		}

		if (m_gameTimer != null) {
			// CheckCamera pauses the timer; GameTimer then resets it and starts counting once the
			// camera path stops playing.
			m_gameTimer.CheckCamera();
		}

		if (m_menu != null) {
			m_menu.SetActive(false);
		}		
	}	
}
