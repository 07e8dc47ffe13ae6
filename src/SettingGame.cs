/*
 * Backs the settings panel. It steps SFX and music volume, saves them to PlayerPrefs, passes them
 * to SoundManager and shows them as image fill amounts. It toggles between gyroscope and slider
 * steering, persisted as the "UseGiroscope" int. It also toggles camera horizon tilt on
 * CameraFollow, which is held only in memory. setContrloType applies the saved steering mode to
 * the UI and controls without changing it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettingGame : MonoBehaviour
{
    private float soundSFX;         //   aun luu am thanh hien tại của trò chơi
    private float SoundMusic;       //  sound music
    [SerializeField] private Image imagePercentSFX;     //   image hien thi %
    [SerializeField] private Image imagePercentMusic;   //  image hiển thị %
    [SerializeField] private GameObject SliderSteer;
    [SerializeField] private GameObject Giro_V;
    [SerializeField] private GameObject Giro_X;
    [SerializeField] private GameObject Hori_V;
    [SerializeField] private GameObject Hori_X;
    [SerializeField] private SliderCarControl m_SliderCarControl;
    [SerializeField] private CameraFollow m_CameraFollow;
    /// <summary>
    /// Starts true and is not read from the camera, so the first toggle always turns tilt off.
    /// </summary>
    private bool keyHorizontalTilt = true;
    /// <summary>
    /// The initial true is replaced in Start by the saved value, where a missing key counts as off.
    /// </summary>
    private bool keyUseGiroscope = true;
    void Start()
    {
        soundSFX = PlayerPrefs.GetFloat(DataInfo.SoundSFX);
        SoundMusic = PlayerPrefs.GetFloat(DataInfo.SoundMusic);
        // Fill amount is used directly as the percentage, so volumes are expected in 0..1.
        imagePercentSFX.fillAmount = soundSFX;
        imagePercentMusic.fillAmount = SoundMusic;
        keyUseGiroscope = PlayerPrefs.GetInt("UseGiroscope", 0) == 1;
    }

    /// <summary>
    /// Steps of 0.25 are exact in floating point, so from a multiple of 0.25 the value walks 0,
    /// 0.25, 0.5, 0.75, 1 and the guard stops it at 1. The click sound plays even when the limit
    /// blocks the change.
    /// </summary>
    public void ButtonPlusSoundSFX()
    {
        if(soundSFX < 1)
        {
            soundSFX += 0.25f;
            PlayerPrefs.SetFloat(DataInfo.SoundSFX, soundSFX);
            imagePercentSFX.fillAmount = soundSFX;
            SoundManager.GetInstance().SetVolumeSFX(soundSFX);
        }
        SoundManager.GetInstance().PlayButtonClick();
    }

    /// <summary>
    /// The mirror of the plus handler: from 0.25 one press reaches exactly 0, and the guard then
    /// blocks further steps.
    /// </summary>
    public void ButtonMinusSoundSFX()
    {
        if(soundSFX > 0)
        {
            soundSFX -= 0.25f;
            PlayerPrefs.SetFloat(DataInfo.SoundSFX, soundSFX);
            imagePercentSFX.fillAmount = soundSFX;
            SoundManager.GetInstance().SetVolumeSFX(soundSFX);
        }
        SoundManager.GetInstance().PlayButtonClick();
    }

    /// <summary>
    /// Music uses the same 0.25 steps but goes to SetVolumeMusic, which changes only the soundtrack
    /// source.
    /// </summary>
    public void ButtonMPlusSoundMusic()
    {
        if (SoundMusic < 1)
        {
            SoundMusic += 0.25f;
            PlayerPrefs.SetFloat(DataInfo.SoundMusic, SoundMusic);
            imagePercentMusic.fillAmount = SoundMusic;
            SoundManager.GetInstance().SetVolumeMusic(SoundMusic);
        }
        SoundManager.GetInstance().PlayButtonClick();
    }

    public void ButtonMinusSoundMusic()
    {
        if (SoundMusic > 0)
        {
            SoundMusic -= 0.25f;
            PlayerPrefs.SetFloat(DataInfo.SoundMusic, SoundMusic);
            imagePercentMusic.fillAmount = SoundMusic;
            SoundManager.GetInstance().SetVolumeMusic(SoundMusic);
        }
        SoundManager.GetInstance().PlayButtonClick();
    }
    /// <summary>
    /// Turning the gyroscope off shows the steering slider and the Giro_X indicator. Turning it on
    /// hides the slider and shows Giro_V. The flag on SliderCarControl decides whether
    /// accelerometer tilt is fed into steering.
    /// </summary>
    public void ClickGiroscope()
    {
        if(keyUseGiroscope)
        {
            PlayerPrefs.SetInt("UseGiroscope", 0);
            keyUseGiroscope = false;
            m_SliderCarControl.KeyGiroscope = false;
            SliderSteer.SetActive(true);
            Giro_V.SetActive(false);
            Giro_X.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("UseGiroscope", 1);
            m_SliderCarControl.KeyGiroscope = true;
            keyUseGiroscope = true;
            SliderSteer.SetActive(false);
            Giro_V.SetActive(true);
            Giro_X.SetActive(false);
        }
        SoundManager.GetInstance().PlayButtonClick();
    }

    /// <summary>
    /// Only the camera flag and the Hori_V / Hori_X indicators change; nothing is saved, so the
    /// setting resets when the scene loads.
    /// </summary>
    public void ClickHorizontilt()
    {
        if (keyHorizontalTilt)
        {
            m_CameraFollow.keyHorizonTilt = false;
            keyHorizontalTilt = false;
            Hori_V.SetActive(false);
            Hori_X.SetActive(true);
        }
        else
        {
            m_CameraFollow.keyHorizonTilt = true;
            keyHorizontalTilt = true;
            Hori_V.SetActive(true);
            Hori_X.SetActive(false);
        }
        SoundManager.GetInstance().PlayButtonClick();
    }

    /// <summary>
    /// Reads the saved mode with a default of 0, so a missing key gives slider steering.
    /// keyUseGiroscope is left untouched.
    /// </summary>
    public void setContrloType()
    {
        if(PlayerPrefs.GetInt("UseGiroscope", 0) == 0)
        {
            m_SliderCarControl.KeyGiroscope = false;
            SliderSteer.SetActive(true);
            Giro_V.SetActive(false);
            Giro_X.SetActive(true);
        }
        else
        {
            m_SliderCarControl.KeyGiroscope = true;
            SliderSteer.SetActive(false);
            Giro_V.SetActive(true);
            Giro_X.SetActive(false);
        }
    }
}
