/*
 * Runs the in-game interface of a farming level as a singleton. Start loads the level number,
 * difficulty, money and saved vehicle choices from PlayerPrefs, and Update counts the level clock
 * down. Button handlers drive panels, sounds, animators and scene loads. The player drives either
 * one tractor or one harvester; the harvester carries two TractorController components, and the
 * shop keeps one of them enabled. Each vehicle switch rebinds the camera and both control sliders.
 * Money, owned vehicles, achievements, selected vehicle ids and the level number are written back
 * to PlayerPrefs, so they carry into the next scene load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class UIManager : MonoBehaviour
{
    //singleton
    private static UIManager m_instance;
    /// <summary>
    /// Returns the registered instance. If no instance has registered through Awake yet, it
    /// instantiates the Resources prefab Prefabs/UIManager and keeps that object's UIManager
    /// component.
    /// </summary>
    public static UIManager Instance
    {
		get
        {
            lock (obj_singleton)
            {
                if (m_instance == null)
                {
                    GameObject g = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/UIManager"));
                    m_instance = g.GetComponent<UIManager>();
                }
            }
            return m_instance;
        }
    }
    public UIManager()
    {
    }
    /// <summary>
    /// Method form of Instance; both return the same object.
    /// </summary>
    public static UIManager GetInstance() {
        return Instance;
    }
    [SerializeField] private CameraFollow m_CameraFollow;
    [SerializeField] private SliderCarControl m_SliderCarControl;
    [SerializeField] private SliderStear m_SliderSteer;
    [SerializeField] private GameObject m_Tractor = null;
    [SerializeField] private Transform m_TargetTractor;
    [SerializeField] private GameObject m_Harvest = null;
    [SerializeField] private Transform m_TargerHarvest;
    [SerializeField] private SettingGame m_SettingGame = null;
    [HeaderAttribute("Control Tractor")]
    [SerializeField] private GameObject m_ControlTractor;
    [SerializeField] private Button m_ButtonDisconect = null;
    [SerializeField] private Button m_ButtonAction = null;
    [HeaderAttribute("Control Harvest")]
    [SerializeField] private GameObject m_ControlHarvest;
    [SerializeField] private Animator m_animHarvest;
    [SerializeField] private Button m_ButtonHarvest = null;
    [SerializeField] private Button m_ButtonStopHarvest = null;
    [HeaderAttribute("Time")]
    [SerializeField] private float currentTime;
    [SerializeField] private Text txtTime;
    /// <summary>
    /// Set and cleared only by PauseTime and UnPauseTime. While true, the clock stops and its label
    /// reads 00:00.
    /// </summary>
    private bool keyPauseTime = false;
    /// <summary>
    /// Becomes true on the first running frame that finds currentTime at or below zero, and nothing
    /// in this class clears it again.
    /// </summary>
    public bool keyEndTime = false;
    /// <summary>
    /// Stays false until TapTobeContinue dismisses the level info dialog, and DialogFailed sets it
    /// false again; the clock counts only while it is true.
    /// </summary>
    private bool keyActiveTime = false;
    [HeaderAttribute("Money")]
    [SerializeField] private Text mTxtMoney;
    private int currentMoney;

    [HeaderAttribute("Dialog")]
    public bool keyDialog = false;
    [SerializeField] private GameObject dialogComplete;
    [SerializeField] private GameObject dialogFailed;
    [SerializeField] private GameObject dialogInfomation;
    [SerializeField] private Text txt_InfoDialog;
    private int currentLevel;
    /// <summary>
    /// False while the tractor is driven and true while the harvester is. Only ChangeTruck flips
    /// it; the harvester selectors read it to decide whether the sliders need rebinding.
    /// </summary>
    private bool switchTruck;

    [HeaderAttribute("Options")]
    [SerializeField] private GameObject m_Setting;
    [SerializeField] private GameObject m_QuitGame;
    [SerializeField] private GameObject m_Options;
    [SerializeField] private GameObject Manual;
    [SerializeField] private GameObject Tag1;
    [SerializeField] private GameObject Tag2;
    [SerializeField] private GameObject CheckChooseTag1;
    [SerializeField] private GameObject CheckchoseTag2;
    [SerializeField] private GameObject m_Achievement;
    [HeaderAttribute("Shops")]
    [SerializeField] private GameObject m_Shop;
    [SerializeField] private GameObject m_TractorList;
    [SerializeField] private GameObject m_HarvesterList;
    [SerializeField] GameObject imageChoose1;
    [SerializeField] GameObject imageChoose2;
    [SerializeField] GameObject imageChoose3;
    [SerializeField] GameObject imageChooseHarvester1;
    [SerializeField] GameObject imageChooseharvester2;
    [SerializeField] GameObject lockTractor2;
    [SerializeField] GameObject lockTractor3;
    [SerializeField] GameObject lockHarvester;
    [SerializeField] private Button m_buttonBuyTractor2;
    [SerializeField] private Button m_buttonBuyTractor3;
    [SerializeField] private Button m_buttonBuyHarvester;
    [SerializeField] private GameObject m_TractorMeshRender = null;
    [SerializeField] private Texture m_TextureTractor1;
    [SerializeField] private Texture m_TextureTractor2;
    [SerializeField] private Texture m_TextureTractor3;
    [SerializeField] private Text txtMoneyShop;
    /// <summary>
    /// Tractor index (0 to 2) whose texture was last applied because it is owned or was just
    /// bought.
    /// </summary>
    private int currentCar;
    /// <summary>
    /// Tractor index highlighted in the shop, which may be a tractor not yet owned.
    /// </summary>
    private int currentChooseCar;
    [SerializeField] private GameObject Harvester1;
    [SerializeField] private GameObject Harvester2;
    [HeaderAttribute("Map")]
    [SerializeField] private Animator m_Maps;
    [SerializeField] private GameObject buttonCloseMap;
    [SerializeField] private GameObject buttonOpenMap;
    [HeaderAttribute("Control Trailer")]
    [SerializeField] private GameObject controlPlow;
    [SerializeField] private GameObject buttonPlow;
    [SerializeField] private GameObject buttonPlowActive;
    [SerializeField] private GameObject controlTrailer;
    [SerializeField] private GameObject controlTrailer_trailer;
    [SerializeField] private GameObject buttonTrailer;
    [SerializeField] private GameObject buttonTrailerActive;
    [SerializeField] private GameObject controlWater;
    [SerializeField] private GameObject controlWater_Water;
    [SerializeField] private GameObject buttonWater;
    [SerializeField] private GameObject buttonWaterActive;
    [SerializeField] private GameObject controlSowing;
    [SerializeField] private GameObject buttonSowing;
    [SerializeField] private GameObject buttonSowingActive;
    [SerializeField] private GameObject controlHarvest;
    [SerializeField] private GameObject buttonHarvest;
    [SerializeField] private GameObject buttonHarvestActive;
    [SerializeField] private GameObject controlTractor;
    [SerializeField] private GameObject controlHarvester;
    [SerializeField] private GameObject buttonDisconnectTrailer;
    [SerializeField] private TrailerWater Water;
    [SerializeField] private TrailerSowing Sowing;
    [SerializeField] private Animator PlowControl;
    [SerializeField] private Text txtCountWheat;
    int countWheat;
    /// <summary>
    /// Lock object for Instance; as a static initializer it exists before the getter first runs.
    /// </summary>
    private static System.Object obj_singleton = new System.Object();
    ////Awake Start Update
    void Awake()
    {
        // An instance already in the scene registers itself here, so Instance returns it instead
        // of loading the prefab.
        m_instance = this;
        // Stored money is kept from load to load; 10000 is given only when none is stored yet.
        if (!PlayerPrefs.HasKey(DataInfo.Money))
            PlayerPrefs.SetInt(DataInfo.Money, 10000);
    }
    void Start()
    {
        // The level number indexes the DataInfo time tables and InfomationLevel, and selects the
        // achievement case; a level past an array's length throws at SetupTimeForLevel.
        currentLevel = PlayerPrefs.GetInt(DataInfo.currentLevel);
        // set time for level currentLevel
        SetupTimeForLevel(currentLevel);
        SoundManager.GetInstance().StopSoundTrack();
        currentCar = PlayerPrefs.GetInt(DataInfo.CurrentCar);
        currentMoney = PlayerPrefs.GetInt(DataInfo.Money);
        mTxtMoney.text = currentMoney.ToString();
        txtMoneyShop.text = currentMoney.ToString() + " $";
        txt_InfoDialog.text = DataInfo.InfomationLevel[currentLevel];
        // Splits seconds into mm:ss; for example 125.7 s gives mins 2 and secs floor(5.7) = 5,
        // shown as "02:05".
        int mins = Mathf.FloorToInt(currentTime / 60);
        int secs = Mathf.FloorToInt(currentTime - mins*60);
   
        string textTime = string.Format("{0:00}:{1:00}", mins, secs);
        txtTime.text = textTime;
        //set Types
        m_SettingGame.setContrloType();
        //ctivete tractor:
        this.Invoke(PlayerPrefs.GetString("ChooseTractorId", "ChooseTractor1"), 0f);
        //ctivete harvetor:
        this.Invoke(PlayerPrefs.GetString("ChooseHarveterId", "ChooseHarveter1"), 0f);
    }
    void Update()
    {
        // Runs the countdown once per frame.
        TimeManager();

    }

    /// <summary>
    /// Flips between driving the tractor and the harvester: it moves the camera target, rebinds
    /// both sliders to the newly driven controller, stops the vehicle being left and swaps the
    /// control panels.
    /// </summary>
    public void ChangeTruck()
    {
        if (!switchTruck)
        {
            m_CameraFollow.ChangeTarget(m_TargerHarvest);
            // Only one of the two harvester controllers is kept enabled by the shop methods; index
            // 1 is used whenever index 0 is not active and enabled.
            if (m_Harvest.GetComponents<TractorController>()[0].isActiveAndEnabled)
            {
                m_SliderCarControl.ChangeTruckControl(m_Harvest.GetComponents<TractorController>()[0]);
                m_SliderSteer.ChangeTruckControl(m_Harvest.GetComponents<TractorController>()[0]);
            }
            else
            {
                m_SliderCarControl.ChangeTruckControl(m_Harvest.GetComponents<TractorController>()[1]);
                m_SliderSteer.ChangeTruckControl(m_Harvest.GetComponents<TractorController>()[1]);
            }

            // Zeroes the tractor's thrust, because after the rebind the sliders no longer reach
            // it.
            m_Tractor.GetComponent<TractorController>().Thrust(0f);
            EnableControlHarvester();
            switchTruck = true;
        }
        else
        {
            m_CameraFollow.ChangeTarget(m_TargetTractor);
            m_SliderCarControl.ChangeTruckControl(m_Tractor.GetComponent<TractorController>());
            m_SliderSteer.ChangeTruckControl(m_Tractor.GetComponent<TractorController>());
            // The harvester controller being left is the enabled one, which the sliders drove.
            m_Harvest.GetComponents<TractorController>()[m_Harvest.GetComponents<TractorController>()[0].isActiveAndEnabled ? 0 : 1].Thrust(0f);
            EnableControlTractor();
            switchTruck = false;
        }
    }
    /// <summary>
    /// Starts the harvesting animation, swaps in the stop button and sets the harvester's Rigidbody
    /// drag to 0.2; StopHarvest reverses all three and puts drag back at 0.1.
    /// </summary>
    public void ActionHarvest()
    {
        m_animHarvest.SetTrigger("start");
        m_ButtonHarvest.gameObject.SetActive(false);
        m_ButtonStopHarvest.gameObject.SetActive(true);
        m_Harvest.GetComponent<Rigidbody>().drag = 0.2f;
    }
    public void StopHarvest()
    {
        m_animHarvest.SetTrigger("close");
        m_ButtonHarvest.gameObject.SetActive(true);
        m_ButtonStopHarvest.gameObject.SetActive(false);
        m_Harvest.GetComponent<Rigidbody>().drag = 0.1f;
    }
    /// <summary>
    /// The clock runs only when it has not ended, is not paused and has been activated. The frame
    /// that finds currentTime at or below zero sets keyEndTime but still draws and decrements once;
    /// later frames take the else branch.
    /// </summary>
    public void TimeManager()
    {
        // if time to 0 the key End time to active
        if (!keyEndTime && !keyPauseTime && keyActiveTime)
        {
            if (currentTime <= 0f)
            {
                keyEndTime = true;
            }
            // For example, 75.4 s gives mins 1 and secs floor(15.4) = 15, shown as "01:15".
            int mins = Mathf.FloorToInt(currentTime / 60);
            int secs = Mathf.FloorToInt(currentTime - mins * 60);
            string textTime = string.Format("{0:00}:{1:00}", mins, secs);
            txtTime.text = textTime;
            currentTime -= Time.deltaTime;
        }
        else
        {
            // Whenever the clock is not running, including before TapTobeContinue and during a
            // pause, the label shows 00:00. This replaces the time Start drew as soon as the first
            // Update runs.
            string textTime = string.Format("{0:00}:{1:00}", 0, 0);
            txtTime.text = textTime;
        }
    }
    // Some function Base 
    public void PauseTime()
    {
        keyPauseTime = true;
    }
    public void UnPauseTime()
    {
        keyPauseTime = false;
    }
    public bool GetKeyEndTime()
    {
        return keyEndTime;
    }
    /// <summary>
    /// A stored Difficult of 0 reads timeSingle, and any other value reads timeHard. For example,
    /// Difficult 1 at level 3 gives timeHard[3].
    /// </summary>
    private void SetupTimeForLevel(int currentLevel)
    {
        if (PlayerPrefs.GetInt(DataInfo.Difficult) == 0)
        {
            currentTime = DataInfo.timeSingle[currentLevel];
        }
        else
            currentTime = DataInfo.timeHard[currentLevel];
    }
    private void SetupLevel2()
    {
        currentTime = DataInfo.timeSingle[1];
    }
    /// <summary>
    /// Keeps the field, both labels and the stored key in step. The purchase and earning methods
    /// change the PlayerPrefs value first and then pass it in here.
    /// </summary>
    public void SetMoney(int _value)
    {
        currentMoney = _value;
        mTxtMoney.text = currentMoney.ToString();
        txtMoneyShop.text = currentMoney.ToString();
        PlayerPrefs.SetInt(DataInfo.Money, currentMoney);
    }
    /// <summary>
    /// Shows the win panel only once per scene, pauses the game through GameManager, resets the
    /// throttle slider and checks the level's achievement. Unlike DialogFailed, it leaves
    /// keyActiveTime set.
    /// </summary>
    public void DialogComplete()
    {
        if (!keyDialog)
        {
            dialogComplete.SetActive(true);
            GameManager.GetInstance().PauseGame();
            m_SliderCarControl.CloseValue();
            keyDialog = true;
            UnLockArchiement(currentLevel);
        }
    }
    public void DialogFailed()
    {
        if (!keyDialog)
        {
            dialogFailed.SetActive(true);
            GameManager.GetInstance().PauseGame();
            m_SliderCarControl.CloseValue();
            keyDialog = true;
            keyActiveTime = false;
            UnLockArchiement(currentLevel);
        }
    }
    public void DialogInfomation()
    {
        dialogInfomation.SetActive(true);
    }
    /// <summary>
    /// Sets an achievement key to 1 when the level ends with enough clock left. Levels 2 and 7 need
    /// any time left, 3 and 4 need more than 180 s, and 6 needs more than 300 s; other levels
    /// unlock nothing. For example, finishing level 3 with 200 s left sets Achievement2, while 150
    /// s sets nothing. No achievement key is ever cleared here.
    /// </summary>
    public void UnLockArchiement(int level)
    {
        switch (level)
        {
            // The failed dialog also calls this, but only once the clock has run out, so with no
            // time left a failed level unlocks nothing.
            case 2: if (currentTime > 0) PlayerPrefs.SetInt(DataInfo.Achievement1, 1); break;
            case 3: if (currentTime > 180) PlayerPrefs.SetInt(DataInfo.Achievement2, 1); break;
            case 4: if (currentTime > 180) PlayerPrefs.SetInt(DataInfo.Achievement3, 1); break;
            case 6: if (currentTime > 300) PlayerPrefs.SetInt(DataInfo.Achievement4, 1); break;
            case 7: if (currentTime > 0) PlayerPrefs.SetInt(DataInfo.Achievement5, 1); break;
            default: break;
        }
    }
    private void MissionLevel1()
    {
        if (keyEndTime)
        {
            dialogComplete.SetActive(true);
        }
    }
    /// <summary>
    /// Starts the level clock, closes the info dialog and requests an interstitial through
    /// NativeController.
    /// </summary>
    public void TapTobeContinue()
    {
        SoundManager.GetInstance().PlayButtonClick();
        keyActiveTime = true;
        dialogInfomation.SetActive(false);
        NativeController.showInterstitial();
    }
    /// <summary>
    /// Advances while the stored level is below 9. For example, stored level 8 writes 9 and reloads
    /// scene 1, while stored level 9 resets to 0 and loads scene 0. The check reads PlayerPrefs but
    /// the increment uses the field; Start loaded both from the same key.
    /// </summary>
    public void TagDialogComplete()
    {
        dialogComplete.SetActive(false);
       if(PlayerPrefs.GetInt(DataInfo.currentLevel) < 9)
        {
            PlayerPrefs.SetInt(DataInfo.currentLevel, currentLevel + 1);
            SceneManager.LoadScene(1);
        }
       else
        {
            PlayerPrefs.SetInt(DataInfo.currentLevel, 0);
            SceneManager.LoadScene(0);
        }

    }
    /// <summary>
    /// Reloads scene 1 with the stored level unchanged, so the same level is played again.
    /// </summary>
    public void TagDialogFailed()
    {
        dialogFailed.SetActive(false);
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Pauses the game and the in-game sound; only BtnBackOptions resumes them. The Setting, Manual
    /// and Achievement panels replace the options panel and return to it, so the game stays paused
    /// throughout.
    /// </summary>
    public void ButtonOption()
    {
        m_Options.SetActive(true);
        SoundManager.GetInstance().StopSoundInGame();
        GameManager.GetInstance().PauseGame();
        SoundManager.GetInstance().PlayButtonClick();
        NativeController.showInterstitial();
    }
    public void ButtonSetting()
    {
        m_Setting.gameObject.SetActive(true);
        SoundManager.GetInstance().PlayButtonClick();
        m_Options.SetActive(false);
    }
    public void ButtonQuit()
    {
        m_QuitGame.SetActive(true);
        SoundManager.GetInstance().PlayButtonClick();
    }
    public void BtnBackOptions()
    {
        m_Options.SetActive(false);
        SoundManager.GetInstance().PlayButtonClick();
        SoundManager.GetInstance().PlaySoundInGame();
        GameManager.GetInstance().UnPauseGame();
    }
    public void BtnBackSetting()
    {
        m_Setting.SetActive(false);
        m_Options.SetActive(true);
        SoundManager.GetInstance().PlayButtonClick();
    }
    public void Manual_BtnManual()
    {
        Manual.SetActive(true);
        m_Options.SetActive(false);
        SoundManager.GetInstance().PlayButtonClick();
    }
    /// <summary>
    /// Manual_BtnTag1 and Manual_BtnTag2 each show one manual page and its check mark and hide the
    /// other page and mark.
    /// </summary>
    public void Manual_BtnTag1()
    {
        Tag1.SetActive(true);
        Tag2.SetActive(false);
        CheckChooseTag1.SetActive(true);
        CheckchoseTag2.SetActive(false);
        SoundManager.GetInstance().PlayButtonClick();
    }
    public void Manual_BtnTag2()
    {
        Tag1.SetActive(false);
        Tag2.SetActive(true);
        CheckChooseTag1.SetActive(false);
        CheckchoseTag2.SetActive(true);
        SoundManager.GetInstance().PlayButtonClick();
    }
    public void Manual_BtnBack()
    {
        Manual.SetActive(false);
        m_Options.SetActive(true);
        SoundManager.GetInstance().PlayButtonClick();
    }
    public void Achievement()
    {
        m_Achievement.SetActive(true);
        m_Options.SetActive(false);
        SoundManager.GetInstance().PlayButtonClick();
    }
    public void CloseAchievemet()
    {
        m_Achievement.SetActive(false);
        m_Options.SetActive(true);
        SoundManager.GetInstance().PlayButtonClick();
    }
    /// <summary>
    /// Pauses the game and the in-game sound while the shop is open; Shop_Back resumes both.
    /// </summary>
    public void BtnShop()
    {
        m_Shop.SetActive(true);
        SoundManager.GetInstance().PlayButtonClick();
        SoundManager.GetInstance().StopSoundInGame();
        GameManager.GetInstance().PauseGame();
    }
    public void Shop_Back()
    {
        m_Shop.SetActive(false);
        SoundManager.GetInstance().PlayButtonClick();
        SoundManager.GetInstance().PlaySoundInGame();
        GameManager.GetInstance().UnPauseGame();
    }
    /// <summary>
    /// Shop_ButtonNext and Shop_ButtonPriviuos have identical bodies: with two lists, both simply
    /// toggle between the tractor list and the harvester list.
    /// </summary>
    public void Shop_ButtonNext()
    {
        if (m_TractorList.activeSelf)
        {
            m_TractorList.SetActive(false);
            m_HarvesterList.SetActive(true);
            SoundManager.GetInstance().PlayButtonClick();
        }
        else
        {
            m_TractorList.SetActive(true);
            m_HarvesterList.SetActive(false);
            SoundManager.GetInstance().PlayButtonClick();
        }
    }
    public void Shop_ButtonPriviuos()
    {
        if (m_TractorList.activeSelf)
        {
            m_TractorList.SetActive(false);
            m_HarvesterList.SetActive(true);
            SoundManager.GetInstance().PlayButtonClick();
        }
        else
        {
            m_TractorList.SetActive(true);
            m_HarvesterList.SetActive(false);
            SoundManager.GetInstance().PlayButtonClick();
        }
    }
    /// <summary>
    /// The first tractor needs no ownership check, so choosing it always re-textures the model.
    /// </summary>
    public void ChooseTractor1()
    {
        imageChoose1.SetActive(true);
        imageChoose2.SetActive(false);
        imageChoose3.SetActive(false);
        currentChooseCar = 0;
        SoundManager.GetInstance().PlayButtonClick();
        // Every child of m_TractorMeshRender needs a MeshRenderer. Reading material gives each
        // renderer its own material instance, so the texture changes only this model.
        for (int i = 0; i < m_TractorMeshRender.transform.childCount; i++)
        {
            m_TractorMeshRender.transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTexture = m_TextureTractor1;
        }
        PlayerPrefs.SetString("ChooseTractorId", "ChooseTractor1");
    }
    /// <summary>
    /// Highlights the second tractor. It applies the texture only if DataInfo.Tractor2 is stored as
    /// 1; otherwise the model keeps its current texture. The saved id is written even when the
    /// tractor is locked, so the next Start replays this choice.
    /// </summary>
    public void ChooseTractor2()
    {
        imageChoose1.SetActive(false);
        imageChoose2.SetActive(true);
        imageChoose3.SetActive(false);
        currentChooseCar = 1;
        if (PlayerPrefs.GetInt(DataInfo.Tractor2) == 1)
        {
            lockTractor2.SetActive(false);
            currentCar = 1;
            for (int i = 0; i < m_TractorMeshRender.transform.childCount; i++)
            {
                m_TractorMeshRender.transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTexture = m_TextureTractor2;
            }
        }
        // The buy button's state depends only on money, and 500 matches the price BuyTractor2
        // checks.
        if(currentMoney >= 500)
        {
            m_buttonBuyTractor2.interactable = true;
        }
        else
        {
            m_buttonBuyTractor2.interactable = false;
        }
        SoundManager.GetInstance().PlayButtonClick();
        PlayerPrefs.SetString("ChooseTractorId", "ChooseTractor2");
    }
    public void ChooseTractor3()
    {

        imageChoose1.SetActive(false);
        imageChoose2.SetActive(false);
        imageChoose3.SetActive(true);
        currentChooseCar = 2;
        if (PlayerPrefs.GetInt(DataInfo.Tractor3) == 1)
        {
            lockTractor3.SetActive(false);
            currentCar = 2;
            for (int i = 0; i < m_TractorMeshRender.transform.childCount; i++)
            {
                m_TractorMeshRender.transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTexture = m_TextureTractor3;
            }
        }
        // 1000 matches the price BuyTractor3 checks.
        if (currentMoney >= 1000)
        {
            m_buttonBuyTractor3.interactable = true;
        }
        else
        {
            m_buttonBuyTractor3.interactable = false;
        }
        SoundManager.GetInstance().PlayButtonClick();
        PlayerPrefs.SetString("ChooseTractorId", "ChooseTractor3");
    }
    /// <summary>
    /// Selects the first harvester, which is always available. It enables controller 0, disables
    /// controller 1 and shows the matching model.
    /// </summary>
    public void ChooseHarveter1()
    {
        imageChooseHarvester1.SetActive(true);
        imageChooseharvester2.SetActive(false);
        m_Harvest.GetComponents<TractorController>()[0].enabled = true;
        m_Harvest.GetComponents<TractorController>()[1].enabled = false;

        // Sliders are rebound only while the harvester is being driven; otherwise ChangeTruck
        // picks the enabled controller at the next switch.
        if (switchTruck)
        {
            m_SliderCarControl.ChangeTruckControl(m_Harvest.GetComponents<TractorController>()[0]);
            m_SliderSteer.ChangeTruckControl(m_Harvest.GetComponents<TractorController>()[0]);
        }

        Harvester1.SetActive(true);
        Harvester2.SetActive(false);
        SoundManager.GetInstance().PlayButtonClick();
        PlayerPrefs.SetString("ChooseHarveterId", "ChooseHarveter1");
    }
    /// <summary>
    /// Unless DataInfo.Harvester is stored as 1, only the highlight moves: controllers, models, the
    /// lock and the buy button are left as they were, yet the id is still saved.
    /// </summary>
    public void ChoooseHarveter2()
    {
        imageChooseHarvester1.SetActive(false);
        imageChooseharvester2.SetActive(true);
        if (PlayerPrefs.GetInt(DataInfo.Harvester) == 1)
        {
            m_Harvest.GetComponents<TractorController>()[0].enabled = false;
            m_Harvest.GetComponents<TractorController>()[1].enabled = true;

            if (switchTruck)
            {
                m_SliderCarControl.ChangeTruckControl(m_Harvest.GetComponents<TractorController>()[1]);
                m_SliderSteer.ChangeTruckControl(m_Harvest.GetComponents<TractorController>()[1]);
            }

            if (currentMoney >= 1000)
            {
                m_buttonBuyHarvester.interactable = true;
            }
            else
            {
                m_buttonBuyHarvester.interactable = false;
            }
            lockHarvester.SetActive(false);

            Harvester1.SetActive(false);
            Harvester2.SetActive(true);
        }
        SoundManager.GetInstance().PlayButtonClick();
        PlayerPrefs.SetString("ChooseHarveterId", "ChoooseHarveter2");
    }
    /// <summary>
    /// Checks the cached currentMoney but subtracts from the stored value, then resyncs both
    /// through SetMoney; for example, 10000 becomes 9500. The click sound and the saved id follow
    /// whether or not the purchase happened.
    /// </summary>
    public void BuyTractor2()
    {
        if (currentMoney >= 500)
        {
            PlayerPrefs.SetInt(DataInfo.Tractor2, 1);
            PlayerPrefs.SetInt(DataInfo.Money, PlayerPrefs.GetInt(DataInfo.Money) - 500);
            SetMoney(PlayerPrefs.GetInt(DataInfo.Money));
            currentCar = 1;
            for (int i = 0; i < m_TractorMeshRender.transform.childCount; i++)
            {
                m_TractorMeshRender.transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTexture = m_TextureTractor2;
            }
            lockTractor2.SetActive(false);
        }
        SoundManager.GetInstance().PlayButtonClick();
        PlayerPrefs.SetString("ChooseTractorId", "ChooseTractor2");
    }
    /// <summary>
    /// Same flow as BuyTractor2 at a price of 1000; for example, 9500 becomes 8500.
    /// </summary>
    public void BuyTractor3()
    {
        if (currentMoney >= 1000)
        {
            PlayerPrefs.SetInt(DataInfo.Tractor3, 1);
            PlayerPrefs.SetInt(DataInfo.Money, PlayerPrefs.GetInt(DataInfo.Money) - 1000);
            SetMoney(PlayerPrefs.GetInt(DataInfo.Money));
            currentCar = 2;
            for (int i = 0; i < m_TractorMeshRender.transform.childCount; i++)
            {
                m_TractorMeshRender.transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTexture = m_TextureTractor3;
            }
            lockTractor3.SetActive(false);
        }
        SoundManager.GetInstance().PlayButtonClick();
        PlayerPrefs.SetString("ChooseTractorId", "ChooseTractor3");
    }
    /// <summary>
    /// Charges 1000, marks the second harvester owned and switches to it at once.
    /// </summary>
    public void BuyHarvester()
    {
        if (currentMoney >= 1000)
        {
            PlayerPrefs.SetInt(DataInfo.Harvester, 1);
            PlayerPrefs.SetInt(DataInfo.Money, PlayerPrefs.GetInt(DataInfo.Money) - 1000);
            SetMoney(PlayerPrefs.GetInt(DataInfo.Money));
            lockHarvester.SetActive(false);

            // As in ChoooseHarveter2: the new harvester's controller takes over, and the sliders
            // are rebound only while the harvester is the vehicle being driven.
            m_Harvest.GetComponents<TractorController>()[0].enabled = false;
            m_Harvest.GetComponents<TractorController>()[1].enabled = true;
            if (switchTruck)
            {
                m_SliderCarControl.ChangeTruckControl(m_Harvest.GetComponents<TractorController>()[1]);
                m_SliderSteer.ChangeTruckControl(m_Harvest.GetComponents<TractorController>()[1]);
            }

            Harvester1.SetActive(false);
            Harvester2.SetActive(true);
        }
        SoundManager.GetInstance().PlayButtonClick();
        PlayerPrefs.SetString("ChooseHarveterId", "ChoooseHarveter2");
    }
    /// <summary>
    /// Returns to scene 0.
    /// </summary>
    public void Quit_ButtonYes()
    {
        SoundManager.GetInstance().PlayButtonClick();
        SceneManager.LoadScene(0);
    }
    public void Quit_BttonNo()
    {
        SoundManager.GetInstance().PlayButtonClick();
        m_QuitGame.SetActive(false);
    }

    /// <summary>
    /// Both map buttons fire an animator trigger and swap which button is visible, so only the
    /// opposite action is offered.
    /// </summary>
    public void Maps_CloseMap()
    {
        m_Maps.SetTrigger("Close");
        SoundManager.GetInstance().PlayButtonClick();
        buttonCloseMap.SetActive(false);
        buttonOpenMap.SetActive(true);
    }
    public void Mas_OpenMap()
    {
        m_Maps.SetTrigger("Open");
        SoundManager.GetInstance().PlayButtonClick();
        buttonCloseMap.SetActive(true);
        buttonOpenMap.SetActive(false);
    }
    /// <summary>
    /// Keeps at most one of the four tool panels visible; each Enable method below clears all four
    /// before showing its own.
    /// </summary>
    public void ControlTrailer_DisableAllControl()
    {
        controlPlow.SetActive(false);
        controlSowing.SetActive(false);
        controlTrailer.SetActive(false);
        controlWater.SetActive(false);
    }
    public void ControlTrailer_EnablePlow()
    {
        ControlTrailer_DisableAllControl();
        controlPlow.SetActive(true);
    }
    public void ControlTrailer_EnableSowing()
    {
        ControlTrailer_DisableAllControl();
        controlSowing.SetActive(true);
    }
    public void Controltrailer_EnableWater()
    {
        ControlTrailer_DisableAllControl();
        controlWater.SetActive(true);
    }
    public void ControlTrailer_EnableTrailer()
    {
        ControlTrailer_DisableAllControl();
        controlTrailer.SetActive(true);
    }
    /// <summary>
    /// ChangeTruck calls this pair so that only the panel for the driven vehicle shows.
    /// </summary>
    public void EnableControlHarvester()
    {
        controlHarvester.SetActive(true);
        controlTractor.SetActive(false);
    }
    public void EnableControlTractor()
    {
        controlHarvester.SetActive(false);
        controlTractor.SetActive(true);
    }
    /// <summary>
    /// In the tool handlers, the button named Active shows while the tool is idle, and the plain
    /// button shows while it runs; each Disable or Close method reverses the pair.
    /// </summary>
    public void PlowActive()
    {
        buttonPlowActive.SetActive(false);
        buttonPlow.SetActive(true);
        PlowControl.SetTrigger("ActivePlow");
    }
    public void PlowDisable()
    {
        buttonPlowActive.SetActive(true);
        buttonPlow.SetActive(false);
        PlowControl.SetTrigger("StopPlow");
    }
    /// <summary>
    /// Only toggles the disconnect button's visibility; the hookup itself is handled elsewhere.
    /// </summary>
    public void DiscconecTrailer()
    {
        buttonDisconnectTrailer.SetActive(false);
    }
    public void ConnectTrailer()
    {
        buttonDisconnectTrailer.SetActive(true);
    }
    /// <summary>
    /// Turns on the water visual and TrailerWater.KeyActive together; WaterDisable turns both off.
    /// </summary>
    public void WaterEnable()
    {
        controlWater_Water.SetActive(true);
        Water.KeyActive = true;
        buttonWaterActive.SetActive(false);
        buttonWater.SetActive(true);
    }
    public void WaterDisable()
    {
        controlWater_Water.SetActive(false);
        Water.KeyActive = false;
        buttonWaterActive.SetActive(true);
        buttonWater.SetActive(false);
    }
    /// <summary>
    /// controlTrailer_trailer must carry an Animator, which is looked up on every call.
    /// </summary>
    public void TrailerActive()
    {
        controlTrailer_trailer.GetComponent<Animator>().SetTrigger("open");
        buttonTrailerActive.SetActive(false);
        buttonTrailer.SetActive(true);
    }
    public void TrailerClose()
    {
        controlTrailer_trailer.GetComponent<Animator>().SetTrigger("close");
        buttonTrailerActive.SetActive(true);
        buttonTrailer.SetActive(false);
    }
    /// <summary>
    /// Sets TrailerSowing.KeyActive and swaps the buttons; SowingClose clears it.
    /// </summary>
    public void SowingActive()
    {
        Sowing.KeyActive = true;
        buttonSowingActive.SetActive(false);
        buttonSowing.SetActive(true);
    }
    public void SowingClose()
    {
        Sowing.KeyActive = false;
        buttonSowingActive.SetActive(true);
        buttonSowing.SetActive(false);
    }
    /// <summary>
    /// Shows the count and stores it in countWheat.
    /// </summary>
    public void SetTxtCountWheat(int value)
    {
        txtCountWheat.text = value +"";
        countWheat = value;
    }
    /// <summary>
    /// The earned money goes through SetMoney, so currentMoney and the shop label follow it.
    /// </summary>
    public void ChangeRiceToMoney(int value)
    {
        // Adds to the stored value rather than the cached field, then SetMoney brings the field
        // and labels in line.
        PlayerPrefs.SetInt(DataInfo.Money, PlayerPrefs.GetInt(DataInfo.Money) + value);
        SetMoney(PlayerPrefs.GetInt(DataInfo.Money));
        iTween.PunchScale(mTxtMoney.gameObject, new Vector3(1f, 1f, 1f), 1.5f);
    }
    /// <summary>
    /// Same steps as ChangeRiceToMoney. For example, 9500 plus 200 stores and shows 9700, and the
    /// money label punch-scales over 1.5 s.
    /// </summary>
    public void PlusMoney(int value)
    {
        PlayerPrefs.SetInt(DataInfo.Money, PlayerPrefs.GetInt(DataInfo.Money) + value);
        SetMoney(PlayerPrefs.GetInt(DataInfo.Money));
        iTween.PunchScale(mTxtMoney.gameObject, new Vector3(1f, 1f, 1f), 1.5f);
    }
}
