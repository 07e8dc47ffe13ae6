/*
 * Turns a UI Slider into a steering control that re-centres when released and sends its value to
 * the tractor's Steer every frame. Hold state comes from CheckKeyHold and UnHold. The Slider must
 * be on the same GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SliderStear : MonoBehaviour
{
    private Slider m_slider;
    private bool key_hold;
    private float value;
    [SerializeField] private TractorController m_tractor;

    // Start is called before the first frame update
    void Start()
    {
        m_slider = this.gameObject.GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        ResetValue();
    }

    /// <summary>
    /// Unlike the throttle, both sides return to 0 at one unit per second with no snap. Steer is
    /// called even at 0, which also keeps the wheel meshes in sync with their colliders.
    /// </summary>
    public void ResetValue()
    {
        if (!key_hold)
        {
            if (m_slider.value > 0)
            {
                m_slider.value -= Time.deltaTime;
                if (m_slider.value <= 0)
                {
                    m_slider.value = 0;
                }
            }
            else if (m_slider.value < 0)
            {
                m_slider.value += Time.deltaTime;
                if (m_slider.value >= 0)
                {
                    m_slider.value = 0;
                }
            }
        }
        value = m_slider.value;
        m_tractor.Steer(value);
    }

    public void CheckKeyHold()
    {
        key_hold = true;
    }

    public void UnHold()
    {
        key_hold = false;
    }

    /// <summary>
    /// Later frames steer the new tractor; the slider value is left as it is.
    /// </summary>
    public void ChangeTruckControl(TractorController control)
    {
        m_tractor = control;
    }

    public void CloseValue()
    {
        m_slider.value = 0;
    }
}
