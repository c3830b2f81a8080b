using UnityEngine;

/// <summary>
/// A click here only plays the click sound and restores normal size.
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
		}
}
