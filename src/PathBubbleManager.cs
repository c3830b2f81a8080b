using UnityEngine;

public class PathBubbleManager : MonoBehaviour
{
    /// <summary>Maximum number choice, inclusion is desired.  So, 9 = 0 - 10.</summary>
    public int m_nMaxNumberValue = 9;
    /// <summary>Minimum number choice, no inclusion.  So, 9 = 9 - 100.</summary>
    public int m_nMinNumberValue = 0;
    /// <summary>The randomly chosen value if the solving is for color or shape.</summary>
    private int m_nSolvingValue = -1;
    /// <summary>The first bubble in the pathway.</summary>
    public PathBubble[] m_childBubbles;
    /// <summary>Represents evens.  If false and neither colors or shapes, then odds.</summary>
    private bool m_bEvens = false;
    /// <summary>Represents odds.</summary>
    private bool m_bOdds = false;
    /// <summary>Represents colors.  Requires evens and odds to be turned off to be activated.</summary>
    private bool m_bColors = false;
    /// <summary>Represents shapes.  Requires evens, odds, and colors to be turned off to be activated.</summary>
    private bool m_bShapes = false;
    /// <summary>Represents if the tutorial text and hand will be seen on screen.</summary>
    private bool m_bTutorial = false;
    /// <summary>Represents if the bubbles will be placed in reverse starting from the end of the bubble chain.</summary>
    private bool m_bReverse = false;
    /// <summary>The solving object for color and shape choices.</summary>
    public Solving m_solving;
    /// <summary>Celebration particle effects.</summary>
    public GameObject[] m_particleEmitters;
    /// <summary>If tutorial, the hand that guides the user in the correct bubble to click on.</summary>
    public TutorialHand m_hand;
    /// <summary>If tutorial, the hint menu itself.</summary>
    public GameObject m_helpMenu;
    /// <summary>If tutorial, the script that deals with the hint text.</summary>
    public HelpText m_helpText;
    
    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// When a start button is clikced, read what the user's choice is.
    /// </summary>
    /// <param name="nOptionSelected">What option did the user select?</param>
    public void ReadOption(int nOptionSelected)
    {
        switch (nOptionSelected)
        {
            case 0:
                m_bEvens = true;
                m_bOdds = false;
                m_bColors = false;
                m_bShapes = false;
                m_solving.SolvingForEven();
                break;

            case 1:
                m_bEvens = false;
                m_bOdds = true;
                m_bColors = false;
                m_bShapes = false;
                m_solving.SolvingForOdd();
                break;

            case 2:
                m_bEvens = false;
                m_bOdds = false;
                m_bColors = true;
                m_bShapes = false;
                m_solving.SolvingBlue();
                break;

            case 3:
                m_bEvens = false;
                m_bOdds = false;
                m_bColors = false;
                m_bShapes = true;
                m_solving.SolvingBlue();
                break;
        }

        ChangeFruit();
        SetupBubbles();
    }

    /// <summary>
    /// If the user has turned on the reverse button, swap the value type with the reverse booleans.
    /// </summary>
    public void SwapValueType()
    {
        if (m_bEvens)
        {
            m_solving.SolvingForEven();
        }
        else if (m_bOdds)
        {
            m_solving.SolvingForOdd();
        }
        else if (m_solving.IsBlue())
        {
            m_solving.SolvingRed();
        }
        else
        {
            m_solving.SolvingBlue();
        }

        SetupBubbles();
    }

    /// <summary>
    /// After we have chosen the starting value, start randomly generating the bubbles and let the bubbles know what type of game this is.
    /// </summary>
    public void SetupBubbles()
    {
        int child = Random.Range(0, m_childBubbles.Length); // Which bubble to be correct

        ClearBubbles(); // Make sure all the bubbles are clear

        // A rule value is drawn only for colours and shapes. In number runs GenerateCorrectValue
        // ignores nValue.
        if (m_bColors && m_childBubbles.Length > 0)
        {
            m_nSolvingValue = Random.Range(0, m_childBubbles[0].m_spriteManager.m_colors.Length);
        }
        else if (m_bShapes && m_childBubbles.Length > 0)
        {
            m_nSolvingValue = Random.Range(0, m_childBubbles[0].m_spriteManager.m_shapes.Length);
        }

        if (m_bColors || m_bShapes)
        {
            m_solving.ChangeText(m_bColors, m_nSolvingValue);
        }
        else
        {
            m_solving.ClearText();
        }

        for (int i = 0; i < m_childBubbles.Length; i++)
        {
            if (i == child)
            {
                m_childBubbles[i].GenerateCorrectValue(GetValueType(), m_nSolvingValue);

                // The hand is only used in forward tutorials; reverse runs start at leaves, not at
                // these roots.
                if (m_hand != null && m_bTutorial && !m_bReverse)
                {
                    m_hand.SetBubblePosition(m_childBubbles[i].transform.position);
                    m_childBubbles[i].SetAllowed(true);
                    ChangeHelpText(1);
                }
            }
            else
            {
                m_childBubbles[i].GenerateIncorrectValue(GetValueType(), m_nSolvingValue);
            }
        }
    }
    
    /// <summary>
    /// Returns the value type of the rules of the run.
    /// </summary>
    /// <returns>The value type.</returns>
    public int GetValueType()
    {
        if (m_bEvens)
        {
            return 0;
        }
        else if (m_bOdds)
        {
            return 1;
        }
        else if (m_bColors)
        {
            return 2;
        }
        else if (m_bShapes)
        {
            return 3;
        }

        // With no mode set the run falls back to evens.
        return 0;
    }

    /// <summary>
    /// Returns the maximum value limit that is allowed on the numbers.
    /// </summary>
    /// <returns>Max value limit.</returns>
    public int GetMaxValue()
    {
        return m_nMaxNumberValue;
    }

    /// <summary>
    /// Returns if this is a lesson run.
    /// </summary>
    /// <returns>If tutorial.</returns>
    public bool IsTutorial()
    {
        return m_bTutorial;
    }

    /// <summary>
    /// Returns the minimum value limit alowed on the numbers.
    /// </summary>
    /// <returns>Min value limit.</returns>
    public int GetMinValue()
    {
        return m_nMinNumberValue;
    }

    /// <summary>
    /// Returns if the rules are being alogrithmically reversed.
    /// </summary>
    /// <returns>Reversed.</returns>
    public bool IsReversed()
    {
        return m_bReverse;
    }

    /// <summary>
    /// Sets this run to be a lesson.
    /// </summary>
    /// <param name="bTutorial">Lesson run?</param>
    public void SetTutorial(bool bTutorial)
    {
        m_bTutorial = bTutorial;

        if (m_hand != null)
        {
            m_hand.gameObject.SetActive(m_bTutorial);
        }

        if (m_helpMenu != null)
        {
            m_helpMenu.gameObject.SetActive(m_bTutorial);
            
            // Leaving the tutorial also resets the hint to text 0.
            if (!bTutorial)
            {
                m_helpText.SwapText(0);
            }
        }
    }

    /// <summary>
    /// Alows any bubble to be clicked on.  This is usually after the user has made a mistake.
    /// </summary>
    public void AllowAll()
    {
        for (int i = 0; i < m_childBubbles.Length; i++)
        {
            m_childBubbles[i].SetAllowedForAll(true);
        }
    }
    
    /// <summary>
    /// Reverses the rules of the current run.
    /// </summary>
    public void Reverse()
    {
        m_bReverse = !m_bReverse;
        ClearBubbles();
    }

    /// <summary>
    /// Clears all the bubbles' current value of all their children.
    /// </summary>
    public void ClearBubbles()
    {
        for (int i = 0; i < m_childBubbles.Length; i++)
        {
            m_childBubbles[i].ClearValue();
        }
    }

    /// <summary>
    /// Resets the scene with a new value generated
    /// </summary>
    /// <param name="bSwap">Do we want to generate a new value along with its type? IE reset from clicking the Yes button in the Swap Menu.</param>
    public void Reset(bool bSwap = true)
    {
        // Removes every object tagged "Jelly" left from the previous run.
        GameObject[] objects = GameObject.FindGameObjectsWithTag("Jelly");
        
        for (int i = 0; i < objects.Length; i++)
        {
            Destroy(objects[i]);
        }
        
        if (m_bTutorial && m_hand != null)
        {
            m_hand.gameObject.SetActive(true);
        }
        
        for (int i = 0; i < m_particleEmitters.Length; i++)
        {
            m_particleEmitters[i].particleSystem.Stop();
        }
        
        for (int i = 0; i < m_childBubbles.Length; i++)
        {
            m_childBubbles[i].AttachLight();
        }

        // Number runs reapply their sign and regenerate the bubbles; colour and shape runs clear
        // the rule text and get a new value below.
        if (bSwap && (m_bEvens || m_bOdds)) // Every time the path is reset, reverse.
        {
            SwapValueType();
        }
        else if (m_bColors || m_bShapes)
        {
            m_solving.ClearText();
        }

        // A reversed run goes back to forward. Either branch regenerates the bubbles, and the last
        // generation is what shows.
        if (m_bReverse)
        {
            m_bReverse = false;
            ChangeFruit();
            SwapValueType();
        }
        else
        {
            ChangeFruit();
            SetupBubbles();
        }
    }
    
    /// <summary>
    /// Changes the fruit for all the bubbles.
    /// </summary>
    public void ChangeFruit()
    {
        for (int i = 0; i < m_childBubbles.Length; i++)
        {
            m_childBubbles[i].SetFruitAndManager(this);
        }
    }
    
    /// <summary>
    /// Changes the text in the solving object so the user can see the celebratory message.
    /// </summary>
    public void CelebrateDialogue()
    {
        // Every emitter object needs a particle system component.
        for (int i = 0; i < m_particleEmitters.Length; i++)
        {
            m_particleEmitters[i].particleSystem.Play();
        }

        if (m_solving != null)
        {
            m_solving.CelebrateText();
        }
    }

    /// <summary>
    /// If tutorial, change the hint text based on what stage the user's on.
    /// </summary>
    /// <param name="nText">Which text they should see.</param>
    public void ChangeHelpText(int nText)
    {
        // Text 3 is the mistake stage and hides the hand, so m_hand must be set whenever it is
        // used.
        if (nText == 3)
        {
            m_hand.gameObject.SetActive(false);
        }

        if (m_helpText != null)
        {
            m_helpText.SwapText(nText);
        }
    }
}
