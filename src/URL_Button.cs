using UnityEngine;

/// <summary>
/// Button that opens a store page in the external browser when activated through the ButtonManager.
/// </summary>
public class URL_Button : BaseButton {

	// Use this for initialization
	protected override void Start() {
		//ensure that BaseButton's start function is called
		base.Start();
	}
	
	// Update is called once per frame
	protected override void Update() {
	    
	}

	protected override void OnMouseEnter() {
		base.OnMouseEnter();
	}

	protected override void OnMouseOver() {
		base.OnMouseOver();
	}

	protected override void OnMouseExit () {		
		base.OnMouseExit();
	}

	public override void ButtonFunctionality() {
		// Runs from ButtonManager.Update only after this button's click sound has finished
		// playing.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}	
}
