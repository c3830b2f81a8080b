using UnityEngine;

/// <summary>
/// Base for objects that react to a chosen menu option; the default does nothing.
/// </summary>
public class OptionsReader : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Override to handle the option index passed from a choice button.
	/// </summary>
	public virtual void ReadOption(int nOptionSelected) {
	
	}
}
