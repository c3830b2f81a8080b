using UnityEngine;

/// <summary>
/// One node of a branching path. Values, fruit, clearing and permission spread from the roots down
/// through m_childBubbles recursively.
/// </summary>
public class PathBubble : MonoBehaviour
{
    /// <summary>How to adjust the tens values of the bubbles.</summary>
    private int m_nValue = -1;
    /// <summary>What fruit this bubble will have on it.  -1 is initialization.  There are 6 fruits, so 0-5.</summary>
    private int m_nFruit = -1;
    /// <summary>If the user has clicked on the bubble the correct way.</summary>
    private bool m_bSelected = false;
    /// <summary>If the component of the bubbles is the correct bubble combination.</summary>
    private bool m_bCorrect = false;
    /// <summary>If the user has already made at least 1 wrong move somewhere in the bubbles path.</summary>
    private bool m_bUserAlreadyScrewedUp = false;
    /// <summary>If the bubbles have been crossed already.</summary>
    private bool m_bPassed = false;
    /// <summary>If the bubble is allowed to be clicked on.  Very important for the tutorial.</summary>
    private bool m_bAllowed = false;
    /// <summary>The sprite of the bubble.</summary>
    public Sprite m_normalSprite;
    /// <summary>Where the fruit clone can be.</summary>
    public Vector3 m_v3FruitOffset = new Vector3(0.0f, 0.0f, 0.0f);
    /// <summary>How the fruit is rotated.</summary>
    public Quaternion m_qFruitRotation = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);
    /// <summary>The bubbles that are connected to this bubble as a parent.</summary>
    public PathBubble[] m_parentBubbles;
    /// <summary>The bubbles that are connected to this bubble as a child.</summary>
    public PathBubble[] m_childBubbles;
    /// <summary>The manager of all the bubbles.</summary>
    private PathBubbleManager m_bubbleManager;
    /// <summary>The number objet that holds the sprite renderer.</summary>
    public Number m_number;
    /// <summary>Holder of all the sprites of the numbers.</summary>
    public SpriteManager m_spriteManager;
    /// <summary>The lead ant that follows the bubble paths.</summary>
    public LeadAntAI m_leadAnt;
    /// <summary>Which checkpoint is this attached to.  Leave null if none.</summary>
    public Checkpoint m_checkpoint;
    /// <summary>The offset of the position the lead ant walks along to check off the checkpoint.  Not in the same direction as the value offset.</summary>
    public Vector2 m_v2CheckpointOffset = new Vector2(0.0f, 0.0f);
    /// <summary>Light so that the user knows where to go alongside the arrows.  Leave null if not using.</summary>
    public Highlight m_light;
    /// <summary>Hand that guides the user to the right bubble.</summary>
    public TutorialHand m_hand;
    /// <summary>The fruit prefabs.</summary>
    public GameObject[] m_fruits;
    /// <summary>The current fruit gamobject on screen.</summary>
    private GameObject m_fruitClone;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnMouseOver()
    {
        // Clicks are ignored after a wrong move, on a passed bubble, or while time is scaled away
        // from 1, such as when paused.
        if (!m_bUserAlreadyScrewedUp && !m_bPassed && Time.timeScale == 1.0f)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (m_bubbleManager == null)
                {
                    return;
                }

                if (m_bubbleManager.IsTutorial() && !m_bAllowed)
                {
                    return;
                }

                // Clicks wait until the lead ant stops, so each step finishes before the next one
                // starts.
                if (!m_leadAnt.IsMarching())
                {
                    // In reverse the path starts at a leaf (no children); forward it starts at a
                    // root (no parents).
                    if (m_bubbleManager.IsReversed() && m_childBubbles.Length == 0)
                    {
                        if (m_bCorrect)
                        {
                            SetSelectedReverse(true);
                        }
                        else
                        {
                            // A wrong first pick still sends the ant there, with m_bCorrect false.
                            m_bUserAlreadyScrewedUp = true;
                        }

                        m_leadAnt.StartMarching(gameObject.transform.position.x, gameObject.transform.position.z, m_bCorrect);
                        m_leadAnt.SetNextBubble(this);
                    }
                    else if (!m_bubbleManager.IsReversed() && m_parentBubbles.Length == 0)
                    {
                        if (m_bCorrect)
                        {
                            SetSelected(true);
                        }
                        else
                        {
                            m_bUserAlreadyScrewedUp = true;
                        }

                        m_leadAnt.StartMarching(gameObject.transform.position.x, gameObject.transform.position.z, m_bCorrect);
                        m_leadAnt.SetNextBubble(this);
                    }
                    else if (!m_bubbleManager.IsReversed())
                    {
                        // A non-root bubble only responds when one of its parents is selected;
                        // otherwise the click does nothing.
                        for (int i = 0; i < m_parentBubbles.Length; i++)
                        {
                            if (m_parentBubbles[i].IsSelected())
                            {
                                if (m_bCorrect)
                                {
                                    // The parent is deselected before this one is selected, so
                                    // only one bubble in the chain is selected at a time.
                                    m_parentBubbles[i].SetSelected(false);

                                    SetSelected(true);
                                }
                                else
                                {
                                    // After a tutorial mistake every bubble becomes clickable and
                                    // help text 3 also hides the hand.
                                    if (m_bubbleManager.IsTutorial())
                                    {
                                        m_bubbleManager.AllowAll();
                                        m_bubbleManager.ChangeHelpText(3);
                                    }
                                    
                                    m_bUserAlreadyScrewedUp = true;
                                }

                                m_leadAnt.StartMarching(gameObject.transform.position.x, gameObject.transform.position.z, m_bCorrect);
                                m_leadAnt.SetNextBubble(this);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < m_childBubbles.Length; i++)
                        {
                            if (m_childBubbles[i].IsSelected())
                            {
                                if (m_bCorrect)
                                {
                                    m_childBubbles[i].SetSelectedReverse(false);

                                    SetSelectedReverse(true);
                                }
                                else
                                {
                                    m_bUserAlreadyScrewedUp = true;
                                }

                                m_leadAnt.StartMarching(gameObject.transform.position.x, gameObject.transform.position.z, m_bCorrect);
                                m_leadAnt.SetNextBubble(this);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns if the bubble is selected.
    /// </summary>
    /// <returns>If the bubble is selected.</returns>
    public bool IsSelected()
    {
        return m_bSelected;
    }

    /// <summary>
    /// Sets a bubble to be crossed.
    /// </summary>
    /// <param name="bPassed">If it has been crossed.</param>
    public void SetPassed(bool bPassed)
    {
        m_bPassed = bPassed;
    }

    /// <summary>
    /// Returns if the bubble is solving the right problem.
    /// </summary>
    /// <returns>If the bubble is the right problem.</returns>
    public bool IsCorrect()
    {
        return m_bCorrect;
    }

    /// <summary>
    /// Allows or disallows this bubble to be interacted with.
    /// </summary>
    /// <param name="bAllowed">Is this allowed to be interacted with?</param>
    public void SetAllowed(bool bAllowed)
    {
        m_bAllowed = bAllowed;
    }

    /// <summary>
    /// Allows or Disallows a bubble and all its children to be interacted with.
    /// </summary>
    /// <param name="bAllowed">If all the bubbles are allowed to be interacted with.</param>
    public void SetAllowedForAll(bool bAllowed)
    {
        SetAllowed(bAllowed);

        for (int i = 0; i < m_childBubbles.Length; i++)
        {
            m_childBubbles[i].SetAllowedForAll(bAllowed);
        }
    }

    /// <summary>
    /// Forward set selected for when the bubble is clicked on and has nothing as a parent.
    /// </summary>
    /// <param name="bChangeSelected">The new boolean to change the bubble's selection.</param>
    public void SetSelected(bool bChangeSelected)
    {
        if (bChangeSelected)
        {
            for (int i = 0; i < m_childBubbles.Length; i++)
            {
                m_childBubbles[i].AttachLight();

                // In the tutorial the hand moves to a child whose IsCorrect is false, that child
                // becomes clickable, and help text 2 shows.
                if (m_bubbleManager.IsTutorial() && !m_childBubbles[i].IsCorrect())
                {
                    m_hand.SetBubblePosition(m_childBubbles[i].transform.position);
                    m_childBubbles[i].SetAllowed(true);
                    m_bubbleManager.ChangeHelpText(2);
                }
            }
        }

        // Parents are marked passed so later clicks on them are ignored.
        for (int i = 0; i < m_parentBubbles.Length; i++)
        {
            m_parentBubbles[i].SetPassed(true);
        }

        // A leaf ends the forward path: the ant checks off this bubble's checkpoint and help text
        // 4 shows.
        if (m_childBubbles.Length == 0)
        {
            m_leadAnt.SetReachedCheckpoint(true, m_checkpoint, m_v2CheckpointOffset);
            m_bubbleManager.ChangeHelpText(4);
        }
        
        // The selection flag is set last, after neighbours have been updated.
        m_bSelected = bChangeSelected;
    }

    /// <summary>
    /// Reverse set selected for when the bubble is clicked on and has nothing as a child.
    /// </summary>
    /// <param name="bChangeSelected">The new boolean to change the bubble's selection.</param>
    public void SetSelectedReverse(bool bChangeSelected)
    {
        if (bChangeSelected)
        {
            for (int i = 0; i < m_parentBubbles.Length; i++)
            {
                m_parentBubbles[i].AttachLight();
            }
        }

        for (int i = 0; i < m_childBubbles.Length; i++)
        {
            m_childBubbles[i].SetPassed(true);
        }
        
        // Reaching a root in reverse ends the game and switches the tutorial off.
        if (m_parentBubbles.Length == 0)
        {
            m_leadAnt.SetReachedCheckpoint(true, m_checkpoint, m_v2CheckpointOffset);
            m_leadAnt.EndGame();
            m_bubbleManager.SetTutorial(false);
        }
        
        m_bSelected = bChangeSelected;
    }

    /// <summary>
    /// Generates a correct value for when the user clicks on the bubble in the correct order.
    /// </summary>
    /// <param name="nValueType">The Value Type desginated by the bubble manager.</param>
    /// <param name="nValue">The current rule's value.</param>
    public void GenerateCorrectValue(int nValueType, int nValue)
    {
        // Exactly one child per level receives the correct value, so one correct path always runs
        // from the chosen root to a leaf.
        m_bCorrect = true;
        
        switch (nValueType)
        {
            case 0: // Evens
                // Integer Random.Range leaves out the max. With min 0 and max 9 it draws 0..8, and
                // odd values move up, so 7 becomes 8.
                m_nValue = Random.Range(m_bubbleManager.GetMinValue(), m_bubbleManager.GetMaxValue());

                if (m_nValue % 2 != 0) // If not even
                {
                    m_nValue++; // Make it even
                }
                break;
            
            case 1: // Odds
                // With min 0 and max 9 the draw is 0..8 and even values move up, giving 1..9 (8
                // becomes 9).
                m_nValue = Random.Range(m_bubbleManager.GetMinValue(), m_bubbleManager.GetMaxValue());

                if (m_nValue % 2 == 0) // If it is even
                {
                    m_nValue++; // Make it odd
                }
                break;

            case 2: // Colors
            case 3: // Shapes
                m_nValue = nValue;
                break;

            default:
                break;
        }

        if (nValueType == 0 || nValueType == 1)
        {
            m_number.gameObject.SetActive(true); // Make sure the text is on
            m_number.ChangeNumber(m_spriteManager.GetSprite(m_nValue)); // Put the number on.
            GetComponent<SpriteRenderer>().sprite = m_normalSprite; // Make sure it's the normal sprite
            // Each value type uses its own scale so its sprites show at a matching size.
            transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
        }
        else if (nValueType == 2) // Colors
        {
            m_number.gameObject.SetActive(false); // Make sure the text is turned off
            GetComponent<SpriteRenderer>().sprite = m_spriteManager.GetColor(m_nValue); // Make the color of the bubble down
            transform.localScale = new Vector3(0.2f, 0.2f, 1.0f);
        }
        else // Shapes
        {
            m_number.gameObject.SetActive(false); // Make sure the text is turned off
            GetComponent<SpriteRenderer>().sprite = m_spriteManager.GetShape(m_nValue); // Make the shape of the bubble down
            transform.localScale = new Vector3(0.3f, 0.3f, 1.0f);
        }

        // With no children Range(0, 0) returns 0 and the loop below does not run.
        int randChildCorrect = Random.Range(0, m_childBubbles.Length);

        for (int i = 0; i < m_childBubbles.Length; i++) // For each bubble, generate value
        {
            if (i == randChildCorrect)
            {
                m_childBubbles[i].GenerateCorrectValue(nValueType, nValue);
            }
            else
            {
                m_childBubbles[i].GenerateIncorrectValue(nValueType, nValue);
            }
        }
    }

    /// <summary>
    /// Generates an incorrect value for this bubble after generating the correct value.
    /// </summary>
    /// <param name="nValueType">The Value Type desginated by the bubble manager.</param>
    /// <param name="nValue">The current rule's value.</param>
    public void GenerateIncorrectValue(int nValueType, int nValue)
    {
        // A bubble that already has a value keeps it. This covers a correct bubble reached again
        // through another parent. Its children are still visited below.
        if (m_nValue == -1) // If a value has not been generated yet.
        {
            switch (nValueType)
            {
                case 0: // Evens
                    if (m_nValue == -1)
                    {
                        // With min 0 and max 9 this draws 1..9 and even values move up to odd, so
                        // 8 becomes 9.
                        m_nValue = Random.Range(m_bubbleManager.GetMinValue() + 1, m_bubbleManager.GetMaxValue() + 1);

                        if (m_nValue % 2 == 0) // If it is even
                        {
                            m_nValue++; // Make it odd
                        }
                    }
                    break;

                case 1: // Odds
                    if (m_nValue == -1)
                    {
                        // With min 0 and max 9 this draws -1..7. In C# -1 % 2 is -1, so -1 becomes
                        // 0 and the results are even, 0..8.
                        m_nValue = Random.Range(m_bubbleManager.GetMinValue() - 1, m_bubbleManager.GetMaxValue() - 1);

                        if (m_nValue % 2 != 0) // If not even
                        {
                            m_nValue++; // Make it even
                        }
                    }
                    break;

                case 2: // Colors
                    // The draw repeats until it differs from the rule value, so at least two
                    // colours are needed.
                    do
                    {
                        m_nValue = Random.Range(0, m_spriteManager.m_colors.Length);
                    }
                    while (m_nValue == nValue);
                    break;

                case 3: // Shapes
                    do
                    {
                        m_nValue = Random.Range(0, m_spriteManager.m_shapes.Length);

                        // If statements for the "odd one out" shapes
                        if (m_nValue == 0 && nValue == 1 || m_nValue == 1 && nValue == 0)
                        {
                            m_nValue = nValue;
                        }
                        else if (m_nValue == 3 && nValue == 6 || m_nValue == 6 && nValue == 3)
                        {
                            m_nValue = nValue;
                        }
                        else if (m_nValue == 4 && nValue == 5 || m_nValue == 5 && nValue == 4)
                        {
                            m_nValue = nValue;
                        }
                    }
                    while (m_nValue == nValue);
                    break;

                default:
                    break;
            }

            if (nValueType == 0 || nValueType == 1)
            {
                m_number.gameObject.SetActive(true); // Make sure the text is on
                m_number.ChangeNumber(m_spriteManager.GetSprite(m_nValue)); // Put the number on.
                GetComponent<SpriteRenderer>().sprite = m_normalSprite; // Make sure it's the normal sprite
                transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
            }
            else if (nValueType == 2)
            {
                m_number.gameObject.SetActive(false); // Make sure the text is off
                GetComponent<SpriteRenderer>().sprite = m_spriteManager.GetColor(m_nValue); // Make the color of the bubble down
                transform.localScale = new Vector3(0.2f, 0.2f, 1.0f);
            }
            else
            {
                m_number.gameObject.SetActive(false); // Make sure the text is off
                GetComponent<SpriteRenderer>().sprite = m_spriteManager.GetShape(m_nValue); // Make the shape of the bubble down
                transform.localScale = new Vector3(0.3f, 0.3f, 1.0f);
            }
        }

        // Children are always visited, even when this bubble kept its value, so deeper bubbles
        // still get values.
        for (int i = 0; i < m_childBubbles.Length; i++) // For each bubble, generate value
        {
            m_childBubbles[i].GenerateIncorrectValue(nValueType, nValue);
        }
    }
    
    /// <summary>
    /// Clears all values for all bubbles within the problem.
    /// </summary>
    public void ClearValue()
    {
        m_bCorrect = false;
        m_bUserAlreadyScrewedUp = false;
        m_bSelected = false;
        m_bPassed = false;
        // -1 marks the bubble as not yet valued, so GenerateIncorrectValue fills it again.
        m_nValue = -1;

        for (int i = 0; i < m_childBubbles.Length; i++)
        {
            m_childBubbles[i].ClearValue();
        }
    }

    /// <summary>
    /// Getter of the checkpoint.  Can return null.
    /// </summary>
    /// <returns>The checkpoint that is this object is on.</returns>
    public Checkpoint GetCheckpoint()
    {
        return m_checkpoint;
    }
    
    /// <summary>
    /// Setsup the fruit on the bubbles and adds the manager.
    /// </summary>
    /// <param name="manager">The PathBubbleManager that manages all bubbles.</param>
    public void SetFruitAndManager(PathBubbleManager manager)
    {
        // The first manager given is kept; later calls only reuse it.
        if (m_bubbleManager == null)
        {
            m_bubbleManager = manager;
        }

        // The old fruit is destroyed first so clones never pile up across resets.
        DestroyFruit();
        m_bAllowed = false;

        // Colour runs (type 2) show no fruit.
        if (m_bubbleManager.GetValueType() != 2)
        {
            m_nFruit = Random.Range(0, m_fruits.Length);
            m_fruitClone = Instantiate(m_fruits[m_nFruit]) as GameObject;
            m_fruitClone.transform.position = this.transform.position + m_v3FruitOffset;
            m_fruitClone.transform.localRotation = m_qFruitRotation;
        }

        for (int i = 0; i < m_childBubbles.Length; i++) // For each bubble, generate fruit
        {
            m_childBubbles[i].SetFruitAndManager(manager);
        }
    }

    /// <summary>
    /// Attaches the light to the bubble, if there's a light for the bubble.
    /// </summary>
    public void AttachLight()
    {
        if (m_light != null)
        {
            // Keeps the light's own height and moves only its x and z onto this bubble.
            m_light.transform.position = new Vector3(this.transform.position.x, m_light.transform.position.y, this.transform.position.z);
        }
    }

    /// <summary>
    /// Destroys the fruit attached to this bubble.
    /// </summary>
    public void DestroyFruit()
    {
        if (m_fruitClone != null)
        {
            Destroy(m_fruitClone);
            m_fruitClone = null;
        }
    }
}
