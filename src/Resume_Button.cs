/*
 * Closes the pause menu, which is hidden at start, and resumes time, audio and the game timer.
 */
using UnityEngine;

public class Resume_Button : BaseButton
{	
		public GameObject m_menu;
		public GameTimer m_gameTimer;
	
		protected override void Start ()
		{	
				base.Start ();
				if (m_menu != null) {
						m_menu.SetActive (false);
				}
		}

		protected override void Update ()
		{	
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
				// Time and audio resume even without a menu; the timer is unpaused only when a
				// menu is assigned.
				Time.timeScale = 1;	
				AudioListener.pause = false;
				if (m_menu != null) {
						if (m_gameTimer != null) {
								m_gameTimer.SetPaused (false);
						}
						m_menu.SetActive (false);
				}
		}
}
