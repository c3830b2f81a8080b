/*
 * Head of the ant chain: it always moves at constant speed toward a fixed destination and decides
 * on arrival what the bubble it was sent to means. A good bubble either runs the checkpoint
 * sequence (march to the checkpoint, notify it, rotate signs, walk back) or simply stops,
 * finishing the game if EndGame was called. A bad bubble sends the chain running back to the
 * previous destination. If no child could march on a bad bubble, the head gets stuck itself,
 * costing a life and opening the retry menu. SetReachedCheckpoint, SetNextBubble and EndGame must
 * be called before the arrival they affect.
 */
using UnityEngine;

public class LeadAntAI : AntAI {
	private bool m_bCheckpointReached = false;
	private bool m_bEndGame = false;
	private bool m_bWalkBack = false;
	public AudioClip m_acMarching;
	public AudioClip m_acJustDoinThePanic;
	private Checkpoint m_checkpoint;
	private Vector2 m_v2CheckpointOffset = new Vector2(0.0f, 0.0f);
	public Vector2 m_v2CheckpointReturnOffset = new Vector2(0.0f, 0.0f);
	private PathBubble m_nextBubble;
	public Sign[] m_signs;
	public GameObject m_retryMenu;
	public GameObject m_HUD;

	/*
	 * This is basically just the AntAI class function for Update, except
	 * when the right bubble is encountered.
	 */
	protected override void Update () {
		if (m_bMarching) {
			Vector2 v2Position;
			v2Position.x = gameObject.transform.position.x;
			v2Position.y = gameObject.transform.position.z;
			// Unlike followers, the head uses a normalized direction, so it moves at
			// m_fMarchingSpeed whatever the distance.
			Vector3 v3NewPosition = new Vector3(v2Position.x + m_v2Direction.x * m_fMarchingSpeed * Time.deltaTime, gameObject.transform.position.y, v2Position.y + m_v2Direction.y * m_fMarchingSpeed * Time.deltaTime);
			gameObject.transform.LookAt(v3NewPosition);
			gameObject.transform.position = v3NewPosition;
		
			if (Mathf.Abs(v3NewPosition.x - m_v2Destination.x) <= m_fDistanceToStop && Mathf.Abs(v3NewPosition.z - m_v2Destination.y) <= m_fDistanceToStop) {
				// m_bGetStuck is set only by StartMarching, for a bad bubble with no child able to
				// march.
				if (m_bGetStuck == false) {
					if (m_bCorrectPath) {
						if (m_bCheckpointReached) {
							// Starts a fresh good march to the checkpoint plus its offset; that
							// march's arrival falls through to the walk-back or the plain-stop
							// case.
							StartMarching(m_checkpoint.transform.position.x + m_v2CheckpointOffset.x, m_checkpoint.transform.position.z + m_v2CheckpointOffset.y, true);
							m_checkpoint.CheckpointReached(m_bEndGame);
							m_bCheckpointReached = false;
							m_nextBubble.DestroyFruit();
							
							for (int i = 0; i < m_signs.Length; i++) {
								m_signs[i].Rotate();
							}
							// Without a reset, only left-behind followers walk home; the head
							// keeps marching toward the checkpoint.
							ReturnToStart();
							if (m_bEndGame == false) {
								// On an end-game checkpoint there is no walk back, so the next
								// arrival stops and celebrates instead.
								m_bWalkBack = true;
							}
						}
						else if (m_bWalkBack) {
							m_bWalkBack = false;
							// The extra return offset moves the chain to a second point near the
							// checkpoint; the arrival after that ends in the plain stop below.
							StartMarching(m_checkpoint.transform.position.x + m_v2CheckpointOffset.x + m_v2CheckpointReturnOffset.x, m_checkpoint.transform.position.z + m_v2CheckpointOffset.y + m_v2CheckpointReturnOffset.y, true);
						}
						else {
							m_bMarching = false;

							// Stops the march loop only if it is still the playing clip.
							if (audio.clip == m_acMarching) {
								audio.Stop();
							}
			
							//destroy the bubble that has just been read
							if (m_nextBubble != null) {
								m_nextBubble.DestroyFruit();
								m_nextBubble = null;
							}
			
							//celebration
							if (m_bEndGame) {
								animation.CrossFade("Victory");
								for (int i = 0; i < m_children.Length; i++) {
									m_children[i].Celebrate();
								}

								m_checkpoint.EndGame();

								//no longer needed because game is finished
								m_bEndGame = false;

								// Reset resets the signs and checkpoint state and does a full
								// ReturnToStart, walking every ant home.
								Reset();
							}
							else {
								animation.CrossFade("Idle");
							}
						}
					}
					else {
		        		// Bad bubble: the chain runs back by restoring the previous destination
		        		// and flipping the direction; for example, going from (0,0) to (4,0) with
		        		// direction (1,0) becomes (4,0) to (0,0) with direction (-1,0).
		        		animation.CrossFade("Run");
						m_nextBubble.DestroyFruit(); //destroy the bad bubble

						audio.clip = m_acJustDoinThePanic;
						audio.volume = 0.5f;
						audio.loop = false;
						audio.Play();
					
						for (int i = 0; i < m_children.Length; i++) {
							if (m_children[i].LeftBehind() == false) {
								m_children[i].Run ();
							}
						}
					
						m_v2Destination = m_v2PreviousDestination;
		        		m_v2Direction *= -1.0f;
						// Marks the retreat as good, so arriving back is handled as a plain stop.
						m_bCorrectPath = true;
		    		}
				}
				else {
					// No child could march, so the head itself is trapped, raised 0.06 above its
					// height.
					m_bGetStuck = false;
					m_bStuck = true;
					m_bMarching = false;

					animation.CrossFade("Bump");

					audio.Stop();
					audio.loop = false;
					audio.clip = m_acGetStuck;
					audio.Play();
					
					GameObject jellyTrap = (GameObject)Instantiate(m_jellyTrap);
					jellyTrap.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.06f, gameObject.transform.position.z);
					
					if (m_lives != null) {
						m_lives.RemoveLife();
					}

					if (m_retryMenu != null) {
						m_retryMenu.SetActive(true);
						// Reset clears the stuck flags just set, sends every ant walking home and
						// calls AddLife for each ant that has m_lives, all while the retry menu is
						// shown.
						Reset();
					}
					if (m_HUD != null) {
						m_HUD.SetActive(false);
					}
				}
			}
		}		
		else if (m_bReturning) {
			Vector2 v2Position;
			v2Position.x = gameObject.transform.position.x;
			v2Position.y = gameObject.transform.position.z;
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
			// Unlike followers, a stuck head plays no looping stuck sound.
			if (animation.isPlaying == false) {
				animation.CrossFade("Sit Out");
			}
		}
	}

	/// <summary>
	/// Must be set before reaching the bubble that leads to the checkpoint; the offset is added to
	/// the checkpoint's x and z.
	/// </summary>
	public void SetReachedCheckpoint(bool bReached, Checkpoint checkpoint, Vector2 v2Offset) {
		m_bCheckpointReached = bReached;
		m_checkpoint = checkpoint;
		m_v2CheckpointOffset = v2Offset;
	}

	public void EndGame() {
		m_bEndGame = true;
	}

	public void SetNextBubble(PathBubble bubble) {
		m_nextBubble = bubble;
	}

	/// <summary>
	/// Unlike the base version, the head always takes the new destination and a normalized
	/// direction; on a bad bubble with no moving child it only flags getting stuck and leaves the
	/// arrival to Update.
	/// </summary>
	public override void StartMarching(float fNewX, float fNewZ, bool bGoodBubble) {
		m_bMarching = true;
		m_bCorrectPath = bGoodBubble;
		animation.Blend("March");

		bool bChildrenMoving = false;
		for (int i = 0; i < m_children.Length; i++) {
			if (m_children[i].LeftBehind() == false) {
				m_children[i].StartMarching(fNewX, fNewZ, bGoodBubble);
				bChildrenMoving = true;
			}
		}
		
		//get stuck
		if (bChildrenMoving == false && bGoodBubble == false) {
			m_bGetStuck = true;
		}

		audio.clip = m_acMarching;
		audio.volume = 1.0f;
		audio.loop = true;
		audio.Play();

		// On a first march from rest the direction is still zero, so the current position becomes
		// the retreat point; later marches remember the last destination.
		if (m_v2Direction.x == 0.0f && m_v2Direction.y == 0.0f) {
			m_v2PreviousDestination = new Vector2(gameObject.transform.position.x, gameObject.transform.position.z);
		}
		else {
			m_v2PreviousDestination = m_v2Destination;
		}
		m_v2Destination = new Vector2(fNewX, fNewZ);
		m_v2Direction.x = fNewX - gameObject.transform.position.x;
		m_v2Direction.y = fNewZ - gameObject.transform.position.z;
		m_v2Direction.Normalize();
	}

	/// <summary>
	/// Clears all checkpoint state and rotates the signs back, then fully resets the chain through
	/// ReturnToStart(true).
	/// </summary>
	public void Reset() {
		for (int i = 0; i < m_signs.Length; i++) {
			m_signs[i].ResetRotation(true);
		}

		m_bCheckpointReached = false;
		m_bEndGame = false;
		m_bWalkBack = false;
		m_checkpoint = null;
		m_v2CheckpointOffset = new Vector2(0.0f, 0.0f);
		ReturnToStart(true);
	}
}
