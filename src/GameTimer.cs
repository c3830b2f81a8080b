using UnityEngine;

/// <summary>
/// Counts play time and keeps the best run; starts paused.
/// </summary>
public class GameTimer : MonoBehaviour {
	private float m_fCurrentTime = 0.0f;
	private float m_fBestTime = 0.0f;
	private bool m_bPaused = true;
	private bool m_bCheckCamera = false;
	
	public GUIText m_txtCurrentTime;
	public GUIText m_txtBestTime;

	public CameraPathBezierAnimator m_pathAnimatorA;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (m_bPaused == false) {
			m_fCurrentTime += Time.deltaTime;
		}

		// Starts counting from zero only once the camera path has stopped moving.
		if (m_bCheckCamera && m_pathAnimatorA != null && m_pathAnimatorA.isPlaying == false) {
			ResetTimer();
			m_bCheckCamera = false;
			m_bPaused = false;
		}
	}

	public void ResetTimer() {
		m_fCurrentTime = 0.0f;
	}

	public void SetPaused(bool bPaused) {
		m_bPaused = bPaused;
	}

	public void CheckCamera() {
		m_bPaused = true;
		m_bCheckCamera = true;
	}

	public string TimeToString(float fTime) {
		// Casting truncates fractions; seconds take two digits, so 65.7 becomes "1:05".
		int minutes = (int)fTime / 60;

		string strTime = minutes + ":";

		int seconds = (int)fTime % 60;

		strTime += seconds.ToString("00");

		return strTime;
	}

	/*
	 * checks if current time is less than best time or no best time exists
	 */
	public void CompareTimes() {
		// A best time of zero or less means none has been set yet.
		if (m_fBestTime > m_fCurrentTime || m_fBestTime <= 0.0f) {
			m_fBestTime = m_fCurrentTime;
		}
	}

	public void Display() {
		CompareTimes();

		if (m_txtCurrentTime != null) {
			m_txtCurrentTime.text = TimeToString(m_fCurrentTime);
		}
		if (m_txtBestTime != null) {
			m_txtBestTime.text = TimeToString(m_fBestTime);
		}

		// Cleared after display so the next run starts from zero.
		ResetTimer();
	}
}
