using UnityEngine;

public class Farming_Sound : MonoBehaviour {

    /// <summary>
    /// Values 0 to 4 double as indexes into clips, so the clips array must follow this order.
    /// </summary>
    public enum SOURCE
    {
        none = -1,       
        backgroundmusic,  
        missioncomplete,    
        missionfail,     
        buttonclick,      
        buttonhover

    }

    public AudioClip[] clips;
    /// <summary>
    /// Holds the last clip requested through the public play methods.
    /// </summary>
    public SOURCE sourceControl;
    /// <summary>
    /// The looping music object, replaced by the next music call.
    /// </summary>
    private GameObject music;

	// Use this for initialization
	void Start () {
        sourceControl = SOURCE.none;
	}

    /// <summary>
    /// Unity also calls Reset in the editor when the component is added or reset.
    /// </summary>
    public void Reset()
    {
        sourceControl = SOURCE.none;
    }

    //for public call
    public void BackgroundMusicPlay()
    {
        sourceControl = SOURCE.backgroundmusic;
        PlayClip((int)sourceControl);
    }

    public void MisionCompletePlay()
    {
        sourceControl = SOURCE.missioncomplete;
        PlayClip((int)sourceControl);
    }

    public void MissionFailPlay()
    {
        sourceControl = SOURCE.missionfail;
        PlayClip((int)sourceControl);
    }

    public void ButtonClickPlay()
    {
        sourceControl = SOURCE.buttonclick;
        PlayClip((int)sourceControl);
    }

    public void ButtonHoverPlay()
    {
        sourceControl = SOURCE.buttonhover;
        PlayClip((int)sourceControl);
    }

    /// <summary>
    /// Each call creates a new named GameObject with its own AudioSource. A one-shot's object is
    /// destroyed once its clip has played, the music's when the next music call replaces it, and
    /// the empty object of an index outside 0 to 4 at once.
    /// </summary>
    public void PlayClip(int index)
    {
        GameObject gameObject = new GameObject();
        switch (index)
        {
            // Only the background music is set as the source clip and looped; the other clips play
            // once through PlayOneShot.
            case (int)SOURCE.backgroundmusic:
                if (music) Destroy(music);
                music = gameObject;
                gameObject.name = "background music";
                AudioSource audioSource0 = gameObject.AddComponent<AudioSource>();
                audioSource0.clip = clips[index];
                audioSource0.loop = true;
                audioSource0.Play();
                break;
            case (int)SOURCE.missioncomplete:
                gameObject.name = "mission complete";
                AudioSource audioSource1 = gameObject.AddComponent<AudioSource>();
                audioSource1.PlayOneShot(clips[index]);
                Destroy(gameObject, clips[index].length);
                break;
            case (int)SOURCE.missionfail:
                gameObject.name = "mission fail";
                AudioSource audioSource2 = gameObject.AddComponent<AudioSource>();
                audioSource2.PlayOneShot(clips[index]);
                Destroy(gameObject, clips[index].length);
                break;
            case (int)SOURCE.buttonclick:
                gameObject.name = "button click";
                AudioSource audioSource3 = gameObject.AddComponent<AudioSource>();
                audioSource3.PlayOneShot(clips[index]);
                Destroy(gameObject, clips[index].length);
                break;
            case (int)SOURCE.buttonhover:
                gameObject.name = "button hover";
                AudioSource audioSource4 = gameObject.AddComponent<AudioSource>();
                audioSource4.PlayOneShot(clips[index]);
                Destroy(gameObject, clips[index].length);
                break;
            default:
                Destroy(gameObject);
                break;
        }

    }

    public void Disable()
    {

    }

    // Update is called once per frame
    void Update () {
		
	}
}
