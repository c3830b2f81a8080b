using UnityEngine;

/// <summary>
/// The script that deals with the tutorial hand at the bubbles at the beginning of the tutorial.
/// </summary>
public class TutorialHand : MonoBehaviour
{
    /// <summary>When the hand is turned on by the bubble, wait this amount of time to ensure that the animation is not unfluid.</summary>
    public float m_fPlayDelay = 1.0f;
    /// <summary>How long to animate before turning it off.</summary>
    public float m_fPlayDuration = 1.0f;
    /// <summary>Which way to animate the hand.</summary>
    public Vector3 m_v3Velocity = new Vector3(1.0f, 1.0f, 1.0f);
    /// <summary>Where to start animation from the bubble position.</summary>
    public Vector3 m_v3Offset = new Vector3(0.0f, 0.0f, 0.0f);
    /// <summary>How long have we been playing the animation for?</summary>
    private float m_fPlayTimer = 0.0f;
    /// <summary>Are we currently in an animation state?</summary>
    private bool m_bPlay = false;
    /// <summary>Which bubble is it pointing at?</summary>
    private Vector3 m_v3BubblePosition = new Vector3(0.0f, 0.0f, 0.0f);

    void Start()
    {

    }

    void Update()
    {
        // The timer always runs. The hand waits hidden for m_fPlayDelay, then moves visibly for
        // m_fPlayDuration, and repeats.
        m_fPlayTimer += Time.deltaTime;

        if (m_bPlay)
        {
            transform.position += m_v3Velocity * Time.deltaTime;

            if (m_fPlayTimer >= m_fPlayDuration)
            {
                m_bPlay = false;
                m_fPlayTimer = 0.0f;
                renderer.enabled = false;
            }
        }
        else
        {
            if (m_fPlayTimer >= m_fPlayDelay)
            {
                m_bPlay = true;
                m_fPlayTimer = 0.0f;
                // Each cycle restarts at the bubble plus the offset, so a new bubble position
                // takes effect on the next cycle.
                transform.position = m_v3BubblePosition + m_v3Offset;
                renderer.enabled = true;
            }
        }
    }

    /// <summary>
    /// Change the position of where the hand should go.
    /// </summary>
    /// <param name="v3Position">The position of where it should go.  Don't call this in real time.</param>
    public void SetBubblePosition(Vector3 v3Position)
    {
        m_v3BubblePosition = v3Position;
    }
}
