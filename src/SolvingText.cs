using UnityEngine;

public class SolvingText : MonoBehaviour
{
    /// <summary>String array of all the colors you can choose from.</summary>
    public string[] m_colorText;
    /// <summary>String array of all the shapes you can choose from.</summary>
    public string[] m_shapeText;
    /// <summary>String array of different celebration texts.</summary>
    public string[] m_celebrateText;

    void Start()
    {
        
    }
    
    void Update()
    {

    }

    /// <summary>
    /// Changes the text based on the pathbubblemanager ordained values.
    /// </summary>
    /// <param name="bColor">If the values are colors or shapes.</param>
    /// <param name="nText">The index of the string array.</param>
    public void ChangeText(bool bColor, int nText)
    {
        if (bColor)
        {
            // An index out of range, including -1, leaves the previous text in place.
            if (nText >= 0 && nText < m_colorText.Length)
            {
                GetComponent<TextMesh>().text = m_colorText[nText];
            }
        }
        else
        {
            if (nText >= 0 && nText < m_shapeText.Length)
            {
                GetComponent<TextMesh>().text = m_shapeText[nText];
            }
        }
    }

    /// <summary>
    /// Change the text randomly from the celebration array strings.
    /// </summary>
    public void CelebrateText()
    {
        // Needs at least one celebration string.
        GetComponent<TextMesh>().text = m_celebrateText[Random.Range(0, m_celebrateText.Length)];
    }

    /// <summary>
    /// Clears the text.
    /// </summary>
    public void ClearText()
    {
        GetComponent<TextMesh>().text = string.Empty;
    }
}
