// Replacement for the camera-path asset's animator, an outside asset that can't be had here: only
// what the game's scripts call. It moves its own object along a cubic Bezier curve through four
// points, over a set duration, in scaled time.
using UnityEngine;

public class CameraPathBezierAnimator : MonoBehaviour {
	/// <summary>Start, two control points and end of the curve.</summary>
	public Vector3[] m_v3Points = new Vector3[4];
	/// <summary>Seconds from one end to the other.</summary>
	public float m_fDuration = 2.0f;
	private float m_fProgress = 0.0f;
	private bool m_bForward = true;
	private bool m_bPlaying = false;

	/// <summary>
	/// True from Play until the end of the current direction is reached.
	/// </summary>
	public bool isPlaying {
		get { return m_bPlaying; }
	}

	void Update () {
		if (m_bPlaying) {
			m_fProgress += (m_bForward ? Time.deltaTime : -Time.deltaTime) / m_fDuration;
			if (m_fProgress >= 1.0f || m_fProgress <= 0.0f) {
				m_fProgress = m_bForward ? 1.0f : 0.0f;
				m_bPlaying = false;
			}
			float t = m_fProgress;
			float u = 1.0f - t;
			transform.position = m_v3Points[0] * (u * u * u) + m_v3Points[1] * (3.0f * u * u * t) + m_v3Points[2] * (3.0f * u * t * t) + m_v3Points[3] * (t * t * t);
		}
	}

	/// <summary>
	/// Moves on from where it is toward the end of the current direction.
	/// </summary>
	public void Play() {
		m_bPlaying = true;
	}

	public void Reverse() {
		m_bForward = !m_bForward;
	}
}
