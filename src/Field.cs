/*
 * Prepares the ground for the saved level when the scene starts. Start reads the level index from
 * PlayerPrefs and picks one setup method. Indices 0 to 5 keep this object and retexture each
 * child: 0 and 1 use the first ground texture, 2 to 5 the second, and 4 and 5 also show the young
 * rice. Indices 6 to 9 show other field objects and hide this one.
 */
using UnityEngine;

public class Field : MonoBehaviour {
    [SerializeField]
    private Texture textureground1;
    [SerializeField]
    private Texture textureground2;
    [SerializeField]
    private Texture textureground3;

    [SerializeField]
    private GameObject FieldRice;
    [SerializeField]
    private GameObject FiledRiceCut;
    [SerializeField]
    private GameObject FiledRiceYoung;
    [SerializeField]
    private GameObject FiedlExtra;
    
    private int currentLevel;
	// Use this for initialization
	void Start () {
        // GetInt returns 0 when the key is missing, so a fresh save gets the level 1 setup; any
        // index outside 0 to 9 leaves the field as authored.
        currentLevel = PlayerPrefs.GetInt(DataInfo.currentLevel);
        switch (currentLevel)
        {
            case 0:
                SetupFieldLevel1();
                break;
            case 1:
                SetupFieldLevel2();
                break;
            case 2:
                SetupFieldLevel3();
                break;
            case 3:
                SetupFieldLevel4();
                break;
            case 4:
                SetupFiledLevel5();
                break;
            case 5:
                SetupFiledLevel6();
                break;
            case 6:
                SetupFiledLevel7();
                break;
            case 7:
                SetupFiledLevel8();
                break;
            case 8:
                SetupFiledLevel9();
                break;
            case 9:
                SetupFieldLevel10();
                break;
            default:
                break;
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void SetupFieldLevel1()
    {       
        // Every direct child must carry a MeshRenderer, or GetComponent returns null and the
        // assignment throws.
        for (int i = 0; i < transform.childCount; i++)
        {
            // Reading .material gives each renderer its own material instance, so only these
            // children change, not the shared asset.
            transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTexture = textureground1;
        }
    }

    private void SetupFieldLevel2()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTexture = textureground1;
        }
    }

    private void SetupFieldLevel3()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTexture = textureground2;
        }
    }

    private void SetupFieldLevel4()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTexture = textureground2;
        }
    }

    private void SetupFiledLevel5()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTexture = textureground2;
        }
        // Index 4 differs from index 3 only by this young rice object.
        FiledRiceYoung.SetActive(true);
    }

    private void SetupFiledLevel6()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTexture = textureground2;
        }
        FiledRiceYoung.SetActive(true);
    }

    private void SetupFiledLevel7()
    {
        FiledRiceYoung.SetActive(true);
        FieldRice.SetActive(true);
        // Deactivating this object hides it and all its children, so from index 6 up only the
        // objects activated above are shown in its place.
        gameObject.SetActive(false);
    }

    private void SetupFiledLevel8()
    {
        FiedlExtra.SetActive(true);
        FieldRice.SetActive(true);
        gameObject.SetActive(false);
    }

    private void SetupFiledLevel9()
    {
        FiedlExtra.SetActive(true);
        FiledRiceCut.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Index 9 shows only the extra field besides hiding this one.
    /// </summary>
    private void SetupFieldLevel10()
    {
        FiedlExtra.SetActive(true);
        gameObject.SetActive(false);
    }

}
