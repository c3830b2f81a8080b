using UnityEngine;

/// <summary>
/// Changes the emblem based on if the audio is mute.
/// </summary>
public class Mute_Button : MonoBehaviour
{
    /// <summary>Is this the sound mute button?</summary>
    public bool m_bSound;
    /// <summary>Is this the music mute button?</summary>
    public bool m_bMusic;
    /// <summary>If music, what is the music source?</summary>
    public GameObject m_musicSource;
    /// <summary>When not muted, what is the texture?</summary>
    public Texture m_tOnTexture;
    /// <summary>When muted, what is the texture?</summary>
    public Texture m_tOffTexture;
    
    /// <summary>
    /// Start and Update are empty; the button only reacts to clicks through OnMouseOver.
    /// </summary>
    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// When the mouse is over the button, click it and mute according to what type of button is it.
    /// 1 whole Sound mute is AudioListener.volume/0.  Music is m_musicSource.audio.volume/0.
    /// </summary>
    void OnMouseOver()
    {
        // Only the frame the left button goes down counts, so holding the button over the emblem
        // toggles once, not every frame.
        if (Input.GetMouseButtonDown(0))
        {
            if (m_bSound)
            {
                // Sound mute is all or nothing: any volume other than exactly 1 counts as muted,
                // so the next click restores full volume.
                if (AudioListener.volume == 1.0f)
                {
                    AudioListener.volume = 0.0f;

                    // A missing texture leaves the emblem unchanged while the audio state still
                    // changes.
                    if (m_tOffTexture != null)
                    {
                        guiTexture.texture = m_tOffTexture;
                    }
                }
                else
                {
                    AudioListener.volume = 1.0f;

                    if (m_tOnTexture != null)
                    {
                        guiTexture.texture = m_tOnTexture;
                    }
                }
            }
            else if (m_bMusic && m_musicSource != null)
            {
                // Music uses the source's mute flag and leaves its volume alone, so unmuting
                // brings back the earlier level.
                if (!m_musicSource.audio.mute)
                {
                    m_musicSource.audio.mute = true;

                    if (m_tOffTexture != null)
                    {
                        guiTexture.texture = m_tOffTexture;
                    }
                }
                else
                {
                    m_musicSource.audio.mute = false;

                    if (m_tOnTexture != null)
                    {
                        guiTexture.texture = m_tOnTexture;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Whenever we go to a new scene, the emblems need to be updated to their "on" emblem.  This function is called within
    /// other scripts so that the emblems do not say something that they shouldn't.
    /// </summary>
    public void KeepEmblemCorrect()
    {
        // This reads the current audio state instead of toggling it, so calling it any number of
        // times gives the same emblem.
        if (m_bSound)
        {
            if (AudioListener.volume == 1.0f)
            {
                if (m_tOffTexture != null)
                {
                    guiTexture.texture = m_tOnTexture;
                }
            }
            else
            {
                if (m_tOnTexture != null)
                {
                    guiTexture.texture = m_tOffTexture;
                }
            }
        }
        else if (m_bMusic && m_musicSource != null)
        {
            if (!m_musicSource.audio.mute)
            {
                if (m_tOffTexture != null)
                {
                    guiTexture.texture = m_tOnTexture;
                }
            }
            else
            {
                if (m_tOnTexture != null)
                {
                    guiTexture.texture = m_tOffTexture;
                }
            }
        }
    }
}
