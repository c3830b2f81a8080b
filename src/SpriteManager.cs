using UnityEngine;

public class SpriteManager : MonoBehaviour
{
    public Sprite[] m_numbers;
    public Sprite[] m_colors;
    public Sprite[] m_shapes;

    void Start()
    {
    
    }
    
    void Update() 
    {

    }

    /// <summary>
    /// Returns a sprite pertaining to an index position.  0 - 9.
    /// </summary>
    /// <param name="nIndex">Where is the sprite located in the array?</param>
    /// <returns>The sprite we are inquiring about.</returns>
    public Sprite GetSprite(int nIndex)
    {
        // An index out of range returns null, which draws nothing.
        if (nIndex >= 0 && nIndex < m_numbers.Length)
        {
            return m_numbers[nIndex];
        }

        return null;
    }

    /// <summary>
    /// Returns a sprite pertaining to an index position.  0 - 4.
    /// </summary>
    /// <param name="nIndex">Where is the sprite located in the array?</param>
    /// <returns>The sprite we are inquiring about.</returns>
    public Sprite GetColor(int nIndex)
    {
        if (nIndex >= 0 && nIndex < m_colors.Length)
        {
            return m_colors[nIndex];
        }

        return null;
    }

    /// <summary>
    /// Returns a sprite pertaining to an index position.  0 - 6.
    /// </summary>
    /// <param name="nIndex">Where is the sprite located in the array?</param>
    /// <returns>The sprite we are inquiring about.</returns>
    public Sprite GetShape(int nIndex)
    {
        if (nIndex >= 0 && nIndex < m_shapes.Length)
        {
            return m_shapes[nIndex];
        }

        return null;
    }
}
