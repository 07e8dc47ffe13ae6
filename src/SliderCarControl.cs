/*
 * Turns a UI Slider into a throttle that springs back when released and drives the current
 * TractorController's thrust every frame. When KeyGiroscope is set it also steers from the
 * device's accelerometer x. Hold state comes from CheckKeyHold and UnHold. The Slider must sit on
 * the same GameObject, since Start fetches it there.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SliderCarControl : MonoBehaviour
{
    private Slider m_slider;
    private bool key_hold;
    private float value;
    [SerializeField] private TractorController m_tractor;
    public bool KeyGiroscope = true;
    [SerializeField] private Image m_ImageThrottle;
    [SerializeField] private Text txtThrottle;
    // Start is called before the first frame update
    void Start()
    {
        m_slider = this.gameObject.GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        if(KeyGiroscope)
        {
            m_tractor.Steer(Input.acceleration.x);
        }

        m_ImageThrottle.fillAmount = m_slider.value;
        // Shows the throttle scaled to 0..20: a value of 0.5 shows 10 and full throttle shows 20.
        txtThrottle.text = (Mathf.Round(Mathf.Abs(m_slider.value * 20))).ToString();
        ResetValue();
    }

    /// <summary>
    /// When not held, values below 0.9 drift toward 0 at one unit per second (released at 0.5, zero
    /// after 0.5 s). Values at or above 0.9 snap to 1, so a near-full push stays at full throttle.
    /// Thrust is sent whether or not the slider is held.
    /// </summary>
    public void ResetValue()
    {
        if(!key_hold)
        {
            if(m_slider.value > 0 && m_slider.value < 0.9f)
            {
                m_slider.value -= Time.deltaTime;
                if(m_slider.value <= 0)
                {
                    m_slider.value = 0;
                }
            }
            else if(m_slider.value < 0)
            {
                m_slider.value += Time.deltaTime;
                if(m_slider.value >= 0)
                {
                    m_slider.value = 0;
                }
            }
            else if(m_slider.value >= 0.9f)
            {
                m_slider.value = 1;
            }
        }
        value = m_slider.value;
        m_tractor.Thrust(value);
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
    /// The 0.1 start sits inside the tractor's brake dead zone and, with no hold, decays to 0 in
    /// about 0.1 s.
    /// </summary>
    public void ChangeTruckControl(TractorController control)
    {
        m_tractor = control;
        m_slider.value = 0.1f;
    }

    public void CloseValue()
    {
        m_slider.value = 0;
    }
}
