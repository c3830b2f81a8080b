/*
 * Pauses the game on click by freezing time and opening the pause menu. It also tells the game
 * timer and refreshes each mute button's emblem.
 */
using UnityEngine;

public class Pause_Button : BaseButton
{
		public GameObject m_pauseMenu;
		public GameObject m_menu;
	
		public Mute_Button[] m_muteButtons;
		public GameTimer m_gameTimer;
	
		protected override void Start ()
		{	
				base.Start ();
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
				// Time stops even with no pause menu assigned. The timer and mute buttons are
				// updated only when a pause menu is assigned.
				Time.timeScale = 0;
				if (m_pauseMenu != null) {
						m_pauseMenu.SetActive (true);
						if (m_gameTimer != null) {
								m_gameTimer.SetPaused (true);
						}
						for (int i = 0; i < m_muteButtons.Length; i++) {
								m_muteButtons [i].KeepEmblemCorrect ();	
						}
				}
		}
}
