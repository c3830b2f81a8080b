using UnityEngine;

public class Sign : MonoBehaviour
{
    /// <summary>How fast to turn the sign.</summary>
    public float m_fTurnAngle = 0.0f;
    /// <summary>Where to stop turning the sign.</summary>
    public float m_fMaxAngle = 0.0f;
    /// <summary>Are we turning the sign?</summary>
    private bool m_bTurn = false;
    /// <summary>How much the sign has spun.</summary>
    private float m_fCurrentAngle = 0.0f;
    /// <summary>The rotation of the sign when it was instantiated.</summary>
    private Quaternion m_qOriginalRotation = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);
    
    void Start()
    {
        // Captured in Start so ResetRotation can return to it.
        m_qOriginalRotation = transform.localRotation; // Initialize with the transform's current values, so that the sign spins consistently.
    }

    void Update()
    {
        if (m_bTurn)
        {
            // Counts degrees turned and stops once it reaches m_fMaxAngle. It can overshoot by up
            // to one frame's step.
            m_fCurrentAngle += m_fTurnAngle * Time.deltaTime;
            transform.Rotate(new Vector3(0.0f, m_fTurnAngle * Time.deltaTime, 0.0f));

            if (m_fCurrentAngle >= m_fMaxAngle)
            {
                m_bTurn = false;
                m_fCurrentAngle = 0.0f;
            }
        }
    }

    /// <summary>
    /// Forward rotation.
    /// </summary>
    public void Rotate()
    {
        m_bTurn = true;
    }

    /// <summary>
    /// Stops the rotation and resets the sign's rotation.
    /// </summary>
    public void ResetRotation(bool bRightToLeft)
    {
        m_bTurn = false;
        m_fCurrentAngle = 0.0f;

        if (bRightToLeft)
        {
            transform.localRotation = m_qOriginalRotation;
        }
        else
        {
            transform.localRotation = m_qOriginalRotation * Quaternion.Euler(0.0f, 90.0f, 0.0f);
        }
    }
}
