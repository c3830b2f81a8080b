/*
 * Menu button whose action quits the application. All mouse handling is inherited from BaseButton,
 * which calls ButtonFunctionality on a click when no ButtonManager is linked.
 */
using UnityEngine;

public class Exit_Button : BaseButton
{
		public GameObject m_pauseButton;
		public GameObject m_otherMenu;
		public GameObject m_victoryMenu;
	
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
				Application.Quit ();
		}
}
