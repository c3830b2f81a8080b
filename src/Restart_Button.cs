/*
 * Restarts a round in two phases. A click unpauses, locks input, plays the camera path in reverse
 * and resets the lead ant. Update then waits for that animation to end before resetting the
 * bubbles, unlocking input, replaying the path and swapping the menu for the pause button.
 * m_bRestarted links the phases and blocks repeat clicks.
 */
using UnityEngine;

public class Restart_Button : BaseButton
{
		public GameObject m_menu;
		public GameObject m_pauseButton;
	
		public CameraPathBezierAnimator m_pathAnimatorA;
		public LeadAntAI m_leadAnt;
		public PathBubbleManager m_bubbleManager;
		public GameTimer m_gameTimer;
	
		public bool m_bResetSwap;
	
		private bool m_bRestarted = false;
	
		protected override void Start ()
		{	
				base.Start ();
		}
	
		protected override void Update ()
		{	
				// Runs once per restart: the flag is cleared before acting, and isPlaying turning
				// false marks the end of the reverse run.
				if (m_bRestarted && m_pathAnimatorA != null && !m_pathAnimatorA.isPlaying) {
						m_bRestarted = false;
						if (m_bubbleManager != null) {
								m_bubbleManager.Reset (m_bResetSwap);
						}
						if (m_pButtonManager != null) {
								m_pButtonManager.AllowInput (true, true);
						}
						m_pathAnimatorA.Reverse ();
						m_pathAnimatorA.Play ();
						if (m_pauseButton != null) {
								m_pauseButton.SetActive (true);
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
				if (!m_bRestarted) {		
						Time.timeScale = 1;	
						AudioListener.pause = false;
						// With no path animator only time and audio are unpaused; the flag stays
						// false and Update never runs the second phase.
						if (m_pathAnimatorA != null) {
								if (m_pButtonManager != null) {
										m_pButtonManager.AllowInput (false, true);
								}
								m_pathAnimatorA.Reverse ();
								m_pathAnimatorA.Play ();
								m_bRestarted = true;	
								if (m_leadAnt != null) {
										m_leadAnt.Reset ();
								}
								if (m_gameTimer != null) {
										m_gameTimer.CheckCamera ();
								}
								if (m_pauseButton != null) {
										m_pauseButton.SetActive (false);
								}
						}			
				} 
		}
}
