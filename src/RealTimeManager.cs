/*
 * Animates a day-night cycle by oscillating light intensity and skybox exposure, and switches
 * vehicle lights on when it gets dark.
 */
using UnityEngine;

public class RealTimeManager : MonoBehaviour
{
    [SerializeField] private Light directionLight;
    [SerializeField] private Material m_Skybox;
    [Range(0.19f, 1.1f)]
    public float RealTimeValue;  
    [SerializeField] private Shader m_skybox2;
    [SerializeField] private GameObject LightTractor;
    [SerializeField] private GameObject LightHarvest;

    private float timethink;
    private float timeNightMorning;
    private  bool keyNight;
    private bool keyMorning;
    private float t;
    private float _endRange = 0.2f;
    private float _startRange = 1f;
    private float _oscillateRange;
    private float _oscillateOffset;
    void Update()
    {
        // With range -0.4 and offset 0.6 the value swings between 0.2 and 1.0. It starts at 0.6
        // when Time.time is 0 and falls first. One full cycle takes 2π/0.035, about 180 seconds.
        RealTimeValue = _oscillateOffset + Mathf.Sin(Time.time * 0.35f * 0.1f) * _oscillateRange;   
        directionLight.intensity = RealTimeValue;
        m_Skybox.SetFloat("_Exposure", RealTimeValue);

        // Both light objects are switched together, so checking LightTractor alone is enough to
        // tell their state.
        if(RealTimeValue < 0.4f)
        {
            if(!LightTractor.activeSelf)
            {
                LightTractor.SetActive(true);
                LightHarvest.SetActive(true);
            }
        }
        else if(RealTimeValue >= 0.4f)
        {
            if(LightTractor.activeSelf)
            {
                LightTractor.SetActive(false);
                LightHarvest.SetActive(false);
            }
        }
    }

    private void Start()
    {
        m_Skybox.shader = Shader.Find("Skybox/6 Sided");
        // (0.2 - 1) / 2 = -0.4; the negative sign makes the cycle start by dimming.
        _oscillateRange = (_endRange - _startRange) / 2f;
        _oscillateOffset = _oscillateRange + _startRange;
    }
}
