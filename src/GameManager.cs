/*
 * Runs the per-level game rules for the scene. Start reads the saved level index from PlayerPrefs,
 * and SetupFollowLevel activates that level's object and hands its transform to LoadMap as the
 * check target. Update then polls UIManager's end-of-time flag, which ends the first level as
 * complete and any other as failed. The Completed methods open the completion dialog directly.
 * PauseGame and UnPauseGame freeze and release both vehicles' physics together with the UI timer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    private static object obj_singleton = new object();
    private static GameManager m_instance;

    public static bool keyCompleteLevel = false;

    public static GameManager Instance
    {
        get
        {
            lock (obj_singleton)
            {
                if (m_instance == null)
                {
                    // Only reached when no instance has woken yet. Instantiate runs the prefab's
                    // Awake, which already stores itself, and the next line stores the same
                    // component again. The prefab must hold a GameManager component at its root.
                    GameObject gameObject = Instantiate(Resources.Load<GameObject>("Prefabs/GameManager"));
                    m_instance = gameObject.GetComponent<GameManager>();
                }
            }
            return m_instance;
        }
    }

    public static GameManager GetInstance()
    {
        return Instance;
    }

    private int currentLevel;
    [SerializeField]
    private LoadMap m_LoadMap;
    [Header("Item for Level")]
    [Header("Level 3")]
    [SerializeField]
    private GameObject boxBowing;
    [Header("Level 5")]
    [SerializeField]
    private GameObject pig;
    [Header("Level 7")]
    [SerializeField]
    private GameObject pigInCage;
    [SerializeField]
    private GameObject checkLevel7;
    [Header("Level 8")]
    [SerializeField]
    private GameObject HarvestRice;
    [Header("Level 10")]
    [SerializeField]
    private GameObject CheckLevel10;

    [Header("Pause Game")]
    [SerializeField]
    private Rigidbody m_Tractor;
    [SerializeField]
    private Rigidbody m_Harvester;

    void Awake()
    {
        // Any GameManager that wakes overwrites the static instance, so with more than one in a
        // scene, Instance returns the last one to wake.
        m_instance = this;
    }

    void Start()
    {
        currentLevel = PlayerPrefs.GetInt(DataInfo.currentLevel);
        SetupFollowLevel();
    }

    // Update is called once per frame
    void Update()
    {
        // Index 0 is a timed level, where reaching the end of time counts as success; on every
        // other index the same flag shows the failure dialog.
        if (currentLevel == 0)
        {
            Mission1();
        }
        else
        {
            // failed
            if (UIManager.GetInstance().GetKeyEndTime())
            {
                UIManager.GetInstance().DialogFailed();
            }
        }
    }

    private void SetupLevel1()
    {

    }

    private void SetupLevel2()
    {

    }

    void SetupFollowLevel()
    {
        // The index is zero-based, so case 2 sets up level 3. Cases 0, 1 and 3 call empty methods,
        // and 5, 8 and anything out of range leave the scene unchanged.
        switch (currentLevel)
        {
            case 0:
                SetupLevel1();
                break;
            case 1:
                SetupLevel2();
                break;
            case 2:
                SetupLevel3();
                break;
            case 3:
                SetupLevel4();
                break;
            case 4:
                SetupLevel5();
                break;
            case 5:
                break;
            case 6:
                SetupLevel7();
                break;
            case 7:
                SetupLevel8();
                break;
            case 9:
                SetupLevel10();
                break;
            default:
                break;
        }
    }

    private void SetupLevel3()
    {
        boxBowing.SetActive(true);
        // Each setup that has a target points LoadMap at that transform and then sets keyCheck;
        // levels 5, 7, 8 and 10 repeat the same pattern.
        m_LoadMap.SetCheck(boxBowing.transform);
        m_LoadMap.keyCheck = true;
    }

    private void SetupLevel4()
    {

    }

    private void SetupLevel5()
    {
        pig.SetActive(true);
        m_LoadMap.SetCheck(pig.transform);
        m_LoadMap.keyCheck = true;
    }

    private void SetupLevel6()
    {

    }
    private void SetupLevel9()
    {

    }

    private void SetupLevel7()
    {
        pigInCage.SetActive(true);
        checkLevel7.SetActive(true);
        m_LoadMap.SetCheck(checkLevel7.transform);
        m_LoadMap.keyCheck = true;
    }

    private void SetupLevel8()
    {
        HarvestRice.SetActive(true);
        m_LoadMap.SetCheck(HarvestRice.transform);
        m_LoadMap.keyCheck = true;
    }

    private void SetupLevel10()
    {
        CheckLevel10.SetActive(true);
        m_LoadMap.SetCheck(CheckLevel10.transform);
        m_LoadMap.keyCheck = true;
    }

    void Mission1()
    {
        if (UIManager.GetInstance().GetKeyEndTime())
        {
            UIManager.GetInstance().DialogComplete();
        }
    }

    void Mision2()
    {
        if (keyCompleteLevel)
        {
            UIManager.GetInstance().DialogComplete();
        }
    }

    public void CompletedLevel2()
    {
        UIManager.GetInstance().DialogComplete();
    }

    public void CompletedLevel4()
    {
        UIManager.GetInstance().DialogComplete();
    }

    public void CompletedLevel1()
    {
        UIManager.GetInstance().DialogComplete();
    }

    public void CompletedLevel6()
    {
        UIManager.GetInstance().DialogComplete();
    }

    public void CompletedLevel7()
    {
        UIManager.GetInstance().DialogComplete();
    }
    public void CompletedLevel9()
    {
        UIManager.GetInstance().DialogComplete();
    }

    public void CompletedLevel10()
    {
        UIManager.GetInstance().DialogComplete();
    }


    public void PauseGame()
    {
        // Making both rigidbodies kinematic stops physics from moving the vehicles while paused;
        // UnPauseGame clears the same pair.
        m_Tractor.isKinematic = true;
        m_Harvester.isKinematic = true;
        UIManager.GetInstance().PauseTime();
    }

    public void UnPauseGame()
    {
        m_Tractor.isKinematic = false;
        m_Harvester.isKinematic = false;
        UIManager.GetInstance().UnPauseTime();
    }
}
