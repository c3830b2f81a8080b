/*
 * Base for the menu buttons: hovering selects, leaving deselects, and a left click plays a sound
 * and triggers the button, either through a linked ButtonManager or on its own. Without a manager
 * the button scales itself and calls ButtonFunctionality directly, which subclasses override for
 * their action. The enter, click and exit sounds share one AudioSource, so each new clip replaces
 * the one playing.
 */
using UnityEngine;

public class BaseButton : MonoBehaviour
{
		protected ButtonManager m_pButtonManager;

		public AudioClip m_acMouseEnterAudio;
		public bool m_bLoopMouseEnterAudio;
	
		public AudioClip m_acMouseExitAudio;
		public AudioClip m_acMouseClickAudio;
	
		public bool m_bScaleButton;

		private int m_nButtonNumber = - 1;
		public Vector3 m_v3SelectedSize = new Vector3(1, 1, 1);
		private Vector3 m_v3NormalSize = new Vector3(1, 1, 1);

		protected virtual void Start ()
		{	
				// The scene scale becomes the normal size. m_v3SelectedSize is assigned to
				// localScale as is, not multiplied, so (1,1,1) means no growth only for an object
				// whose scene scale is (1,1,1).
				m_v3NormalSize = transform.localScale;
		}

		protected virtual void Update ()
		{			
		}

		protected virtual void OnMouseEnter ()
		{
				if (m_pButtonManager != null) {
						m_pButtonManager.SelectButton (m_nButtonNumber);
				} else {
						ResizeToSelected ();
				}
				if (m_acMouseEnterAudio != null) {
						audio.clip = m_acMouseEnterAudio;
						audio.Play ();
						if (m_bLoopMouseEnterAudio) {
								audio.loop = true;
						}
				}
		}

		protected virtual void OnMouseOver ()
		{
				// Only the frame of the press counts, so holding the mouse button does not repeat
				// the action.
				if (Input.GetMouseButtonDown (0)) {		
						if (audio.isPlaying) {
								audio.Stop ();
								if (m_bLoopMouseEnterAudio) {
										audio.loop = false;
								}
						}
						if (m_acMouseClickAudio != null) {
								audio.clip = m_acMouseClickAudio;
								audio.Play ();
						}
			
						if (m_pButtonManager != null) {
								// A click that lands while another button's click is pending found the
								// selection frozen on hover, so the clicked button is selected here.
								m_pButtonManager.SelectButton (m_nButtonNumber);
								m_pButtonManager.ButtonClicked ();
						} else {
								ButtonFunctionality ();
						}
						// Shrinks back after every click, including clicks the manager handles,
						// but only when m_bScaleButton is set.
						ResizeToNormal ();
				}
		}

		protected virtual void OnMouseExit ()
		{
				if (m_pButtonManager != null) {
						m_pButtonManager.UnselectButton (m_nButtonNumber);
				} else {
						ResizeToNormal ();
				}
				if (audio.isPlaying) {
						audio.Stop ();
						if (m_bLoopMouseEnterAudio) {
								audio.loop = false;
						}
				}
				if (m_acMouseExitAudio != null) {
						audio.clip = m_acMouseExitAudio;
						audio.Play ();
				}
		}

		public virtual void ButtonFunctionality ()
		{	
		}

		public void SetButtonNumber (int nNumber)
		{
				m_nButtonNumber = nNumber;
		}

		public void SetButtonManager (ButtonManager pManager)
		{
				m_pButtonManager = pManager;
		}

		public void ResizeToNormal ()
		{
				if (m_bScaleButton) {
						transform.localScale = m_v3NormalSize;
				}
		}

		public void ResizeToSelected ()
		{
				if (m_bScaleButton) {
						transform.localScale = m_v3SelectedSize;
				}
		}
}
