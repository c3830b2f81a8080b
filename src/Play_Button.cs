/*
 * Starts play from a menu: hides the current menu, shows the next one and tells the bubble manager
 * whether to run the tutorial, skipping any unassigned reference.
 */
using UnityEngine;

public class Play_Button : BaseButton
{
		public GameObject m_menu;
		public GameObject m_newMenu;
	
		public PathBubbleManager m_bubbleManager;
		public bool m_bStartTutorial;
	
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
				if (m_menu != null) {
						m_menu.SetActive (false);
				}
				if (m_newMenu != null) {
						m_newMenu.SetActive (true);
				}
				if (m_bubbleManager != null) {
						// m_bStartTutorial lets separate Play buttons start with or without the
						// tutorial.
						m_bubbleManager.SetTutorial (m_bStartTutorial);
				}
		}
}
