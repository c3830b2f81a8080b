using UnityEngine;

/// <summary>
/// Row of life icons; lives are lost from the end and restored from the front.
/// </summary>
public class Lives : MonoBehaviour {
	public Life[] m_lives;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Does nothing when every life is already dead.
	/// </summary>
	public void RemoveLife() {
		//finds the first life that is alive and sets it to dead
		for (int i = m_lives.Length-1; i >= 0; i--) {
			if (m_lives[i].IsActive()) {
				m_lives[i].SetActive(false);
				break;
			}
		}
	}

	/// <summary>
	/// Does nothing when no life is dead, so extra calls never add beyond the array.
	/// </summary>
	public void AddLife() {
		//finds first dead life and sets it to alive
		for (int i = 0; i < m_lives.Length; i++) {
			if (m_lives[i].IsActive() == false) {
				m_lives[i].SetActive(true);
				break;
			}
		}
	}
}
