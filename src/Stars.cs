using UnityEngine;

/// <summary>
/// Attached to each star gameobject.  Makes them rotate on the vector around its parent.
/// </summary>
public class Stars : MonoBehaviour
{
    /// <summary>How much to rotate per frame.</summary>
    public float m_fRotation = 1.0f;
    /// <summary>Which axis to spin the star?</summary>
    public Vector3 m_v3RotationAxis = new Vector3(0.0f, 1.0f, 0.0f);
    /// <summary>Who's the parent of the star?</summary>
    public GameObject m_parent;

    void Start()
    {

    }

    void Update()
    {
        // m_fRotation is degrees per frame, not per second, so the speed follows the frame rate.
        transform.RotateAround(m_parent.transform.position, m_v3RotationAxis, m_fRotation);
    }
}
