/*
 * Holds the game's audio sources behind a singleton. Instance creates the manager from the
 * Resources prefab "Prefabs/SoundManager" when none exists. Awake stores each new component as the
 * instance, so the latest one to wake becomes current. Start applies the saved SFX and music
 * volumes.
 */
using UnityEngine;
public class SoundManager : MonoBehaviour
{
    private static SoundManager m_instance;
    /// <summary>
    /// Lock object guarding the lazy creation in Instance.
    /// </summary>
    private static System.Object obj_singleton = new System.Object();
    [SerializeField] private AudioSource Sound_buttonClick;
    [SerializeField] private AudioSource SoundTrack;
    [SerializeField] private AudioSource sound_Tractor;
    [SerializeField] private AudioSource sound_Harvester;

    public static SoundManager Instance
    {
        get
        {
            lock (obj_singleton)
            {
                if (m_instance == null)
                {
                    // Awake runs during Instantiate and already sets m_instance; the GetComponent
                    // assignment sets the same component again.
                    GameObject gameObject = Instantiate(Resources.Load<GameObject>("Prefabs/SoundManager"));
                    m_instance = gameObject.GetComponent<SoundManager>();
                }
                return m_instance;
            }
        }
    }

    /// <summary>
    /// Same as Instance, in method form.
    /// </summary>
    public static SoundManager GetInstance()
    {
        return Instance;
    }

    private void Awake()
    {
        m_instance = this;
    }

    private void Start()
    {
        SetVolumeSFX(PlayerPrefs.GetFloat(DataInfo.SoundSFX));
        SetVolumeMusic(PlayerPrefs.GetFloat(DataInfo.SoundMusic));
    }

    public void PlayButtonClick()
    {
        Sound_buttonClick.Play();
    }

    public void PlaySoundTrack()
    {
        SoundTrack.Play();
    }

    public void StopSoundTrack()
    {
        SoundTrack.Stop();
    }

    public void StopSoundInGame()
    {
        sound_Tractor.Stop();
        sound_Harvester.Stop();
    }

    public void PlaySoundInGame()
    {
        sound_Tractor.Play();
        sound_Harvester.Play();
    }

    public void SetVolumeMusic(float value)
    {
        SoundTrack.volume = value;
    }

    /// <summary>
    /// The tractor and harvester sources are set only when both are assigned, so the method also
    /// works where they are missing. The button click volume is always set.
    /// </summary>
    public void SetVolumeSFX(float value)
    {
        if (sound_Tractor != null && sound_Harvester != null)
        {
            sound_Tractor.volume = value;
            sound_Harvester.volume = value;
        }
        Sound_buttonClick.volume = value;
    }

    public void SetSoundTrackMainMenu(float value)
    {
        SoundTrack.volume = value;
    }

    public void SetButtonClickMainMenu(float value)
    {
        Sound_buttonClick.volume = value;
    }

    public void StartSetupSoundSFX()
    {

    }

    public void StartSetupSoundSoundTrack()
    {

    }
}
