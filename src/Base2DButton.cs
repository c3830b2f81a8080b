/*
 * A mouse-driven button that plays hover, exit and click sounds on its AudioSource and, when
 * linked to a ButtonManager, reports selection, deselection and clicks to it. The manager and
 * button number are stored only while m_bScaleButton is set. Otherwise the number stays -1 and the
 * button only plays audio.
 */
using UnityEngine;

public class Base2DButton : MonoBehaviour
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
				// Captures the scale set in the scene so ResizeToNormal can restore it after
				// ResizeToSelected.
				m_v3NormalSize = transform.localScale;
		}
	
		protected virtual void Update ()
		{			
		}
	
		protected virtual void OnMouseEnter ()
		{
				if (m_pButtonManager != null) {
						m_pButtonManager.SelectButton (m_nButtonNumber);
				}
				if (m_acMouseEnterAudio != null) {
						audio.clip = m_acMouseEnterAudio;
						audio.Play ();
						// Loop is cleared again only when the sound is still playing at click or
						// exit time.
						if (m_bLoopMouseEnterAudio) {
								audio.loop = true;
						}
				}
		}
	
		protected virtual void OnMouseOver ()
		{
				if (Input.GetMouseButtonDown (0)) {		
						// Stopping first ends any looping hover sound before the click clip takes
						// over the same source.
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
								m_pButtonManager.SelectButton (m_nButtonNumber);
								m_pButtonManager.ButtonClicked ();
						}
				}
		}
	
		protected virtual void OnMouseExit ()
		{
				if (m_pButtonManager != null) {
						m_pButtonManager.UnselectButton (m_nButtonNumber);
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
				if (m_bScaleButton) {
						m_nButtonNumber = nNumber;
				}
		}
	
		public void SetButtonManager (ButtonManager pManager)
		{
				if (m_bScaleButton) {
						m_pButtonManager = pManager;
				}
		}
	
		public void ResizeToNormal ()
		{
				transform.localScale = m_v3NormalSize;
		}
	
		public void ResizeToSelected ()
		{
				transform.localScale = m_v3SelectedSize;
		}
}
