/*
 * Moves a chain of ants over the XZ plane: while marching, each follower steers toward its
 * parent's current position, and StartMarching, ReturnToStart, Run and Celebrate recurse through
 * m_children to drive the whole chain. When a bad bubble reaches an ant with no child able to
 * march, that ant instead heads at constant speed to a fixed point, is caught in a spawned jelly
 * trap there and costs a life. Stuck ants are skipped by StartMarching and Run until ReturnToStart
 * walks them back to the position and rotation recorded in Start.
 */
using UnityEngine;

public class AntAI : MonoBehaviour {
	/// <summary>
	/// Target in the ground plane: the vector's x is world x and its y holds world z, which matches
	/// how Update builds v2Position.
	/// </summary>
	protected Vector2 m_v2Destination = new Vector2(0.0f, 0.0f);
	protected Vector2 m_v2Direction = new Vector2(0.0f, 0.0f);
	protected Vector2 m_v2PreviousDestination = new Vector2(0.0f, 0.0f);

	protected bool m_bMarching = false;
	protected bool m_bCorrectPath = false;

	protected bool m_bGetStuck = false; //gets stuck in a jelly trap
	protected bool m_bStuck = false; //once stuck inside a jelly trap

	protected bool m_bReturning = false;

	public float m_fMarchingSpeed = 1.0f;
	public float m_fDistanceToStop = 0.05f;
	public AudioClip m_acStuck;
	public AudioClip m_acGetStuck;
	/// <summary>
	/// Start pose recorded in Start, so both ReturnToStart's walk-back and the final snap in Update
	/// can restore it exactly.
	/// </summary>
	protected Vector3 m_v3StartPosition = new Vector3(0.0f, 0.0f, 0.0f);
	protected Quaternion m_qStartRotation = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);

	public AntAI m_parent;
	public AntAI[] m_children;
	public Lives m_lives;
	public GameObject m_jellyTrap;
	public GameObject m_stars;
	public float m_fStarHeight = 1.0f;

	// Use this for initialization
	void Start () {
		m_v3StartPosition = transform.position;
		m_qStartRotation = transform.rotation;
	}
	
	// Update is called once per frame
	protected virtual void Update () {
		Vector2 v2Position;
		v2Position.x = transform.position.x;
		v2Position.y = transform.position.z;
		if (m_bMarching) {
			if (m_bGetStuck == false) {
				// The direction toward the parent is not normalized, so speed grows with distance:
				// a parent 2 units away at speed 1 gives 2 units per second, easing off as the
				// follower closes in.
				m_v2Direction.x = m_parent.transform.position.x - gameObject.transform.position.x;
				m_v2Direction.y = m_parent.transform.position.z - gameObject.transform.position.z;
				Vector3 v3NewPosition = new Vector3(v2Position.x + m_v2Direction.x * m_fMarchingSpeed * Time.deltaTime, gameObject.transform.position.y, v2Position.y + m_v2Direction.y * m_fMarchingSpeed * Time.deltaTime);
				
				gameObject.transform.LookAt(v3NewPosition);

				gameObject.transform.position = v3NewPosition;
				// Followers stop in the same frame they see that the parent has stopped.
				if (m_parent.IsMarching() == false) {
					animation.CrossFade("Idle");
					m_bMarching = false;
				}
			}
			else {
				// Here the direction is the normalized one set in StartMarching, so the ant moves
				// at m_fMarchingSpeed straight to m_v2Destination and ignores its parent.
				Vector3 v3NewPosition = new Vector3(v2Position.x + m_v2Direction.x * m_fMarchingSpeed * Time.deltaTime, gameObject.transform.position.y, v2Position.y + m_v2Direction.y * m_fMarchingSpeed * Time.deltaTime);
				transform.LookAt(v3NewPosition);
				transform.position = v3NewPosition;
			
				// Arrival is a per-axis box, not a radius: with 0.05, being 0.04 off in both x and
				// z counts as arrived.
				if (Mathf.Abs(v3NewPosition.x - m_v2Destination.x) <= m_fDistanceToStop && Mathf.Abs(v3NewPosition.z - m_v2Destination.y) <= m_fDistanceToStop) {
					m_bGetStuck = false;
					m_bStuck = true;
					m_bMarching = false;

					animation.CrossFade("Bump");

					audio.clip = m_acGetStuck;
					audio.Play();
				
					// Lives is optional; without it the ant still gets stuck but no life is taken.
					if (m_lives != null) {
						m_lives.RemoveLife();
					}
					GameObject jellyTrap = (GameObject)Instantiate(m_jellyTrap);
					// Trap is lifted 0.01 above the ant's height.
					jellyTrap.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.01f, gameObject.transform.position.z);

                    GameObject stars = (GameObject)Instantiate(m_stars);
                    stars.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + m_fStarHeight, gameObject.transform.position.z);
				}
			}
		}
		else if (m_bReturning) {
			// Uses the normalized direction toward the start set by ReturnToStart, then snaps to
			// the exact start pose once inside the stop box.
			Vector3 v3NewPosition = new Vector3(v2Position.x + m_v2Direction.x * m_fMarchingSpeed * Time.deltaTime, gameObject.transform.position.y, v2Position.y + m_v2Direction.y * m_fMarchingSpeed * Time.deltaTime);
			transform.LookAt(v3NewPosition);
			transform.position = v3NewPosition;
			if (Mathf.Abs(v3NewPosition.x - m_v2Destination.x) <= m_fDistanceToStop && Mathf.Abs(v3NewPosition.z - m_v2Destination.y) <= m_fDistanceToStop) {
				transform.position = m_v3StartPosition;
				transform.rotation = m_qStartRotation;
				animation.CrossFade("Idle");
				m_bReturning = false;
			}
		}
		else if (m_bStuck) {
			// Once the Bump animation finishes, Sit Out is played whenever nothing else is
			// playing.
			if (animation.isPlaying == false) {
				animation.CrossFade("Sit Out");
			}
			// Switches to the stuck clip only after the bump sound has ended; the clip check keeps
			// it from restarting every frame.
			if (audio.clip != m_acStuck && audio.isPlaying == false) {
				audio.clip = m_acStuck;
				audio.volume = 0.5f;
				audio.Play();
			}
		}
	}

	/// <summary>
	/// True both while heading to a trap and once inside one.
	/// </summary>
	public bool LeftBehind() {
		return m_bGetStuck || m_bStuck;
	}

	public bool IsMarching() {
		return m_bMarching;
	}

	/// <summary>
	/// Children go first, so the ant that gets stuck is the deepest one left that still acts. With
	/// a chain head→A→B, the first bad bubble sticks B, which has no children; on the next bad
	/// bubble B is left behind, so A has no moving child and A gets stuck.
	/// </summary>
	public virtual void StartMarching(float fNewX, float fNewZ, bool bGoodBubble) {
		m_bMarching = true;
		m_bCorrectPath = bGoodBubble;
		animation.Blend("March");

		audio.volume = 1.0f;

		bool bChildrenMoving = false;
		for (int i = 0; i < m_children.Length; i++) {
			if (m_children[i].LeftBehind() == false) {
				m_children[i].StartMarching(fNewX, fNewZ, bGoodBubble);
				bChildrenMoving = true;
			}
		}
		
		if (bChildrenMoving == false && bGoodBubble == false) {
			m_bGetStuck = true;
			m_v2Destination = new Vector2(fNewX, fNewZ);
			m_v2Direction.x = fNewX - gameObject.transform.position.x;
			m_v2Direction.y = fNewZ - gameObject.transform.position.z;
			m_v2Direction.Normalize();
		}
	}

	/// <summary>
	/// Without bReset only left-behind ants walk home; a reset also walks home ants that are fine,
	/// clears every state flag and calls AddLife once for each ant that has m_lives set.
	/// </summary>
	public void ReturnToStart(bool bReset = false) {
		if (LeftBehind() || bReset) {
			animation.Blend("March");
			m_bReturning = true;
			m_v2Destination = new Vector2(m_v3StartPosition.x, m_v3StartPosition.z);
			m_v2Direction.x = m_v3StartPosition.x - gameObject.transform.position.x;
			m_v2Direction.y = m_v3StartPosition.z - gameObject.transform.position.z;
			m_v2Direction.Normalize();
		}

		//full reset
		if (bReset) {
			m_bMarching = false;
			m_bCorrectPath = false;
			m_bGetStuck = false;
			m_bStuck = false;

			if (m_lives != null) {
				m_lives.AddLife();
			}
		}
		
		// Recurses into every child, stuck or not, so stuck ants anywhere in the tree are reached.
		for (int i = 0; i < m_children.Length; i++) {
			m_children[i].ReturnToStart(bReset);
		}
	}

	/// <summary>
	/// Branches below a left-behind ant are skipped, whereas Celebrate reaches every child.
	/// </summary>
	public void Run() {
		animation.CrossFade("Run");
		for (int i = 0; i < m_children.Length; i++) {
			if (m_children[i].LeftBehind() == false) {
				m_children[i].Run();
			}	
		}
	}

	public void Celebrate() {
		animation.CrossFade("Victory");
		for (int i = 0; i < m_children.Length; i++) {
			m_children[i].Celebrate();
		}
	}
}
