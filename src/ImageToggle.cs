/*
 * Shows exactly one of two images for a boolean state that starts off; Toggle flips the state and
 * Set applies it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageToggle : MonoBehaviour
{
    private bool m_State = false;
    public Image OnImage;
    public Image OffImage;

    public void Toggle()
    {
        Set(m_State = !m_State);
    }

    public void Set(bool i_State)
    {
        m_State = i_State;
        OffImage.gameObject.SetActive(!m_State);
        OnImage.gameObject.SetActive(m_State);
    }
}
