/*
 * Runs the main menu: it seeds default saved values, switches between three panels, and loads
 * gameplay scene index 1. Start fills in any missing PlayerPrefs keys and then starts the
 * soundtrack through the SoundManager singleton. The panel flow is main menu, then level, then
 * difficulty. Each button handler plays the click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    // Start is called before the first frame update
    [SerializeField] private GameObject m_MainMenu;
    [SerializeField] private GameObject m_Level;
    [SerializeField] private GameObject m_Difficulty;
    void Start()
    {
        InstanceLevel();
        SoundManager.GetInstance().PlaySoundTrack();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Writes a key only when it is absent, so saved progress survives restarts. The defaults are
    /// levels 0, both volumes 1, vehicle unlocks 0, money 100 and achievements 0. Other scripts
    /// read the volume keys with GetFloat, which returns 0 for a missing key, so this seeding keeps
    /// sound from starting muted.
    /// </summary>
    void InstanceLevel()
    {
        if (!PlayerPrefs.HasKey(DataInfo.currentLevel))
        {
            PlayerPrefs.SetInt(DataInfo.currentLevel, 0);
        }
        if (!PlayerPrefs.HasKey(DataInfo.maxLevel))
        {
            PlayerPrefs.SetInt(DataInfo.maxLevel, 0);
        }

        if (!PlayerPrefs.HasKey(DataInfo.SoundSFX))
        {
            PlayerPrefs.SetFloat(DataInfo.SoundSFX, 1);
        }

        if (!PlayerPrefs.HasKey(DataInfo.SoundMusic))
        {
            PlayerPrefs.SetFloat(DataInfo.SoundMusic, 1);
        }

        if(!PlayerPrefs.HasKey(DataInfo.Tractor2))
        {
            PlayerPrefs.SetInt(DataInfo.Tractor2, 0);
        }
        if(!PlayerPrefs.HasKey(DataInfo.Tractor3))
        {
            PlayerPrefs.SetInt(DataInfo.Tractor3, 0);
        }
        if(!PlayerPrefs.HasKey(DataInfo.Harvester))
        {
            PlayerPrefs.SetInt(DataInfo.Harvester, 0);
        }
        if (!PlayerPrefs.HasKey(DataInfo.Money))
        {
            PlayerPrefs.SetInt(DataInfo.Money, 100);
        }
        if(!PlayerPrefs.HasKey(DataInfo.Achievement1))
        {
            PlayerPrefs.SetInt(DataInfo.Achievement1, 0);
        }
        if (!PlayerPrefs.HasKey(DataInfo.Achievement2))
        {
            PlayerPrefs.SetInt(DataInfo.Achievement2, 0);
        }
        if (!PlayerPrefs.HasKey(DataInfo.Achievement3))
        {
            PlayerPrefs.SetInt(DataInfo.Achievement3, 0);
        }
        if (!PlayerPrefs.HasKey(DataInfo.Achievement4))
        {
            PlayerPrefs.SetInt(DataInfo.Achievement4, 0);
        }
        if (!PlayerPrefs.HasKey(DataInfo.Achievement5))
        {
            PlayerPrefs.SetInt(DataInfo.Achievement5, 0);
        }
    }

    /// <summary>
    /// Hides all three panels at once.
    /// </summary>
    public void CloseAllScene()
    {
        m_MainMenu.SetActive(false);
        m_Level.SetActive(false);
        m_Difficulty.SetActive(false);
    }
    public void ButtonMainMenu()
    {
        m_MainMenu.SetActive(false);
        m_Level.SetActive(true);
        SoundManager.GetInstance().PlayButtonClick();
    }

    /// <summary>
    /// Resets only currentLevel; maxLevel and the other saved values are kept. It then moves on to
    /// the difficulty choice instead of loading a scene.
    /// </summary>
    public void ButtonNewGame()
    {
        PlayerPrefs.SetInt(DataInfo.currentLevel, 0);
        m_Level.SetActive(false);
        m_Difficulty.SetActive(true);
        SoundManager.GetInstance().PlayButtonClick();
    }

    /// <summary>
    /// Keeps the stored currentLevel, so the gameplay scene resumes from it.
    /// </summary>
    public void ButtonContinue()
    {
        SceneManager.LoadScene(1);
        SoundManager.GetInstance().PlayButtonClick();
    }

    /// <summary>
    /// Difficult is stored as 0 for easy and 1 for normal before the scene loads, so the gameplay
    /// scene can read it.
    /// </summary>
    public void ButtonEasy()
    {
        SoundManager.GetInstance().PlayButtonClick();
        PlayerPrefs.SetInt(DataInfo.Difficult, 0);
        SceneManager.LoadScene(1);
    }
    public void ButtonNomal()
    {
        SoundManager.GetInstance().PlayButtonClick();
        PlayerPrefs.SetInt(DataInfo.Difficult, 1);
        SceneManager.LoadScene(1);
    }

    public void ButtonBackNewGame()
    {
        m_Level.SetActive(false);
        m_MainMenu.SetActive(true);
        SoundManager.GetInstance().PlayButtonClick();
    }

    /// <summary>
    /// Returns from the difficulty panel to the level panel.
    /// </summary>
    public void ButtonBackDifficulty()
    {
        m_Level.SetActive(true);
        m_Difficulty.SetActive(false);
        SoundManager.GetInstance().PlayButtonClick();
    }
}
