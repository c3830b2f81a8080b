using UnityEngine;

/// <summary>
/// A click hides the menu it sits on and shows the new one. Each step is skipped when its
/// reference is unassigned.
/// </summary>
public class Open_Menu_Button : BaseButton
{
		public GameObject m_menu;
		public GameObject m_newMenu;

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
		}
}
