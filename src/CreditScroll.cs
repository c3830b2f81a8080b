/*
 * Scrolls this object vertically while the mouse drags it. Each step moves it by the change in
 * mouse height as a fraction of screen height, kept within m_v3MinMaxY.
 */
using UnityEngine;

public class CreditScroll : MonoBehaviour {
	private bool m_bOver = false;
	public Vector2 m_v3MinMaxY = new Vector2 (0.0f, 1.0f);

	private Vector3 m_v3PreviousMousePosition = new Vector3(0.0f, 0.0f, 0.0f);
	private Vector3 m_v3MousePosition = new Vector3(0.0f, 0.0f, 0.0f);

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDrag() {
		if (m_bOver) {
			m_v3PreviousMousePosition = m_v3MousePosition;
			m_v3MousePosition = Input.mousePosition;
			
			// On an 800-pixel-high screen, an 80-pixel upward drag gives 0.1 units.
			float fChangeInY = (m_v3MousePosition.y / Screen.height) - (m_v3PreviousMousePosition.y / Screen.height);

			// Past a bound, only moves back toward the range are allowed; one step can still
			// overshoot a bound.
			if (transform.position.y < m_v3MinMaxY.y || fChangeInY < 0.0f) {
				if (transform.position.y > m_v3MinMaxY.x || fChangeInY > 0.0f) {
					transform.Translate(0.0f, fChangeInY, 0.0f);
				}
			}
		}
	}

	void OnMouseOver() {
        // Dragging starts only on a press over the object, and seeding the position makes the
        // first delta measure from the press point.
        if (Input.GetMouseButtonDown(0)) {
			if (m_bOver == false) {
				m_bOver = true;
				m_v3MousePosition = Input.mousePosition;
			}
		}
	}

	void OnMouseUp() {
		m_bOver = false;
	}
}
