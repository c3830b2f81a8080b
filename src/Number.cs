/*
 * Replaces the sprite on this object's SpriteRenderer with one a caller supplies.
 */
using UnityEngine;

public class Number : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void ChangeNumber(Sprite sprite)
    {
        // A null sprite, which GetSprite returns for out-of-range values, shows nothing.
        GetComponent<SpriteRenderer>().sprite = sprite;
    }
}
