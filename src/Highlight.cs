/*
 * Pulses this object's light intensity by one unit per second between the min and max fields,
 * reversing once a bound is reached or passed.
 */
using UnityEngine;

public class Highlight : MonoBehaviour {
	public float m_fMaxIntensity = 2.0f;
	public float m_fMinIntensity = 0.5f;
	private bool m_bIncreaseIntensity = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (m_bIncreaseIntensity) {
			light.intensity += Time.deltaTime;
			if (light.intensity >= m_fMaxIntensity) {
				m_bIncreaseIntensity = false;
			}
		}

		else {
			light.intensity -= Time.deltaTime;
			if (light.intensity <= m_fMinIntensity) {
				m_bIncreaseIntensity = true;
			}
		}
	}
}
