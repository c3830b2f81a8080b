/*
 * Leaves a game for the main menu. With a camera path animator, a click locks input and plays the
 * path in reverse. Once that animation stops, Update shows the main menu, switches the music,
 * unlocks input, resets the bubbles and hides the current menu. Without an animator the same menu
 * switch happens at once. m_bReturned ties the two phases together and blocks repeat clicks.
 */
using UnityEngine;

public class Return_to_MainMenu : BaseButton
{
		public GameObject m_menu;
		public GameObject m_mainMenu;
		public GameObject m_pauseButton;
		public GameObject m_helpText;
	
		public CameraPathBezierAnimator m_pathAnimatorA;
		public LeadAntAI m_leadAnt;
		public PathBubbleManager m_bubbleManager;
		public Mute_Button[] m_muteButtons;
		public GameMusic m_gameMusic;
	
		private bool m_bReturned = false;
	
		protected override void Start ()
		{	
				base.Start ();
		}

		protected override void Update ()
		{
				if (m_bReturned && m_pathAnimatorA != null && !m_pathAnimatorA.isPlaying) {
						m_bReturned = false;
						if (m_mainMenu != null) {
								m_mainMenu.SetActive (true);
								for (int i = 0; i < m_muteButtons.Length; i++) {
										m_muteButtons [i].KeepEmblemCorrect ();	
								}
						}
						if (m_gameMusic != null) {
								m_gameMusic.ChangeToMenuMusic ();
						}
						if (m_pButtonManager != null) {
								m_pButtonManager.AllowInput (true, true);
						}
						// Reversed without playing, leaving the direction set for whatever plays
						// the path next.
						m_pathAnimatorA.Reverse ();
						if (m_bubbleManager != null) {
								m_bubbleManager.Reset (true);
						}
						if (m_menu != null) {
								m_menu.SetActive (false);
						}
						
				}
		}
	
		protected override void OnMouseEnter ()
		{
				base.OnMouseEnter ();
		}

		protected override void OnMouseOver ()
		{
				base.OnMouseOver ();
		}

		protected override void OnMouseExit ()
		{
				base.OnMouseExit ();
		}
	
		public override void ButtonFunctionality ()
		{	
				if (!m_bReturned) {	
						Time.timeScale = 1;	
						AudioListener.pause = false;
						if (m_helpText != null) {
								m_helpText.SetActive (false);	
						}
						if (m_pathAnimatorA != null) {
								if (m_pButtonManager != null) {
										m_pButtonManager.AllowInput (false, true);
								}
								m_pathAnimatorA.Reverse ();
								m_pathAnimatorA.Play ();
								m_bReturned = true;
								if (m_leadAnt != null) {
										m_leadAnt.Reset ();
								}
								if (m_pauseButton != null) {
										m_pauseButton.SetActive (false);
								}
						} else if (m_mainMenu != null) {
								m_mainMenu.SetActive (true);
								if (m_bubbleManager != null) {
										m_bubbleManager.Reset (true);
								}
								if (m_gameMusic != null) {
										m_gameMusic.ChangeToMenuMusic ();
								}
								if (m_menu != null) {
										m_menu.SetActive (false);
								}
						}
				}
		}
}
