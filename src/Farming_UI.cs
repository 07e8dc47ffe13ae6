using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Farming_UI : MonoBehaviour {

    /// <summary>
    /// Danh sách các menu
    /// </summary>
    public enum MENU
    {
        none = -1,    
        mainmenu = 0,      // menu chinh
        loading = 1,       // menu load
        gaming = 2     // menu chơi game
       
    }

    // Khởi tạo trạng thái hiện tại 
    public MENU activeMenu;

    // liên kết mối du lieu vao cac list menu
    public GameObject[] menuLists;
    public GameObject FarmingGameSystem;
    public static Transform loadingBar;
    /// <summary>
    /// Bar position at 0 percent. x goes from -1280 at 0 percent to 0 at 100 percent, so 50 percent
    /// gives -640, and y stays at -310.
    /// </summary>
    private static Vector3 loadingMin = new Vector3 (-1280, -310, 0);

    // Use this for initialization
    void Start () {
        // The loading menu at index 1 must have the bar as its first child. The static LoadingBar
        // depends on this Start having run.
        loadingBar = menuLists[(int)MENU.loading].transform.GetChild(0);
        loadingBar.localPosition = new Vector3(0, -310, 0);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// hàm active menu cho GUIAnimator call 
    /// </summary>
    /// <param name="index"></param>
    public void Active(int index)
    {
        // Only 0 and 1 are handled; any other index does nothing.
        switch (index)
        {
            case 0:
                ActiveAt((int)MENU.mainmenu);
                break;
            case 1:               
               // Index 1 shows the loading menu first, then the gaming menu once the game system
               // is ready.
               StartCoroutine(LoadingNewGame(delegate
                {
                   ActiveAt((int)MENU.loading);
               }, delegate
               {
                   ActiveAt((int)MENU.gaming);
               }));
                break;
        }
    }

    /// <summary>
    /// hàm điều khiển active at for UI
    /// </summary>
    /// <param name="index"></param>
    public void ActiveAt (int index)
    {
        // Exactly one menu ends up active; an out-of-range index hides them all.
        for (int i = 0; i < menuLists.Length; i++)
        {
            if (i == index)
            {
                menuLists[i].SetActive(true);
            }
            else
            {
                menuLists[i].SetActive(false);
            }
        }
    }

    IEnumerator LoadingNewGame(System.Action callback1, System.Action callback2)
    {      
        callback1();

        // The new system starts loading its prefabs in Awake, which drives the bar. Renaming drops
        // the "(Clone)" suffix Instantiate adds.
        GameObject gameObject = Instantiate(FarmingGameSystem, Vector3.zero, Quaternion.identity);
        gameObject.name = FarmingGameSystem.name;
       
        // đợi load xong
        while (!Farming_Game_System.isready)
        {
            yield return Farming_Game_System.isready;
        }

        // đợi de vao game
        yield return new WaitForSeconds(1);

        Debug.Log("gaming");

        // call show user menu
        callback2();
    }

    public static void LoadingBar(float percent)
    {
        loadingBar.localPosition = Vector3.right * (percent * 1280) / 100 + loadingMin;
    }

}
