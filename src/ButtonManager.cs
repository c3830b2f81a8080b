/*
 * Coordinates a set of menu buttons. On start each button receives this manager and its array
 * index, and that index is then used to keep at most one button enlarged. A click only raises a
 * flag; Update waits until the selected button's audio stops before running its action, so the
 * click sound plays out first. AllowInput gates clicks and can hide or show this object together
 * with every menu and mute button.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour {
	public BaseButton[] m_arrMenuButtons;
	public Mute_Button[] m_arMuteButtons;
	public OptionsReader m_pOptionsReader;

	private bool m_bButtonClicked = false;
	/// <summary>
	/// -1 means no button is selected.
	/// </summary>
	private int m_nSelectedButton = -1;
	private bool m_bAllowInput = true;
	// Use this for initialization
	void Start() {
		for (int i = 0; i < m_arrMenuButtons.Length; i++) {
			m_arrMenuButtons[i].SetButtonManager(this);
			m_arrMenuButtons[i].SetButtonNumber(i);
		}
	}
	
	// Update is called once per frame
	void Update() {
		if (m_bButtonClicked && m_bAllowInput) {
			// The action waits for the button's sound to end, and clearing the flag afterwards
			// makes each click run its action only once.
			if (m_arrMenuButtons[m_nSelectedButton].audio.isPlaying == false) {
				m_arrMenuButtons[m_nSelectedButton].ButtonFunctionality();
				m_bButtonClicked = false;
			}
		}
	}

	public void SetOptionsReader(OptionsReader pReader) {
		m_pOptionsReader = pReader;
	}

	public OptionsReader GetOptionsReader() {
		return m_pOptionsReader;
	}

	public void SelectButton(int nButtonNumber) {
		// Ignored while a click is pending, for the index already selected, or for an index
		// outside the array, so the enlarged button cannot change under a pending click.
		if (m_bButtonClicked == false && nButtonNumber != m_nSelectedButton && nButtonNumber >= 0 && nButtonNumber < m_arrMenuButtons.Length) {
			UnselectButton(m_nSelectedButton);
			m_nSelectedButton = nButtonNumber;
			m_arrMenuButtons[m_nSelectedButton].ResizeToSelected();
		}
	}

	public void UnselectButton(int nButtonNumber) {
		if (m_bButtonClicked == false && nButtonNumber >= 0 && nButtonNumber < m_arrMenuButtons.Length) {
			m_arrMenuButtons[nButtonNumber].ResizeToNormal();
			if (nButtonNumber == m_nSelectedButton) {
				// Only unselecting the current button clears the selection.
				m_nSelectedButton = -1;
			}
		}
	}

	public void ButtonClicked() {
		if (m_bAllowInput) {
			m_bButtonClicked = true;
		}
	}

	public void AllowInput(bool bAllowInput, bool bNotVisible = false) {
		m_bAllowInput = bAllowInput;
		// When bNotVisible is false only the input flag changes and visibility stays as it was.
		if (m_bAllowInput && bNotVisible) {
			guiTexture.enabled = true;
			for (int i = 0; i < m_arrMenuButtons.Length; i++) {
				m_arrMenuButtons[i].guiTexture.enabled = true;
			}
			for (int i = 0; i < m_arMuteButtons.Length; i++) {
				m_arMuteButtons[i].guiTexture.enabled = true;
			}			
		}
		else if (bNotVisible) {
			guiTexture.enabled = false;
			for (int i = 0; i < m_arrMenuButtons.Length; i++) {
				m_arrMenuButtons[i].guiTexture.enabled = false;
			}
			for (int i = 0; i < m_arMuteButtons.Length; i++) {
				m_arMuteButtons[i].guiTexture.enabled = false;
			}			
		}
	}
}
