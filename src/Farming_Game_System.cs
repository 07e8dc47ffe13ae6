using System.Collections;
using UnityEngine;

public class Farming_Game_System : MonoBehaviour {
   
    public enum MISSION
    {
        level1,
        level2,
        level3,
        level4,
        level5,
        level6,
        level7,
        level8,
        level9,
        level10
    }

    // link tp mission prefab gameObject
    public GameObject[] prefabs;
    public static bool isready = false;

    // number to display loading player
    public float percentLoading;
   
	void Awake () {
        // A new system loads anew, so a second new game in the session waits for its prefabs too.
        isready = false;
        StartCoroutine(LoadData());
    }

    // Update is called once per frame
    void Update () {

          
    }

    // game object is create on load

    private IEnumerator LoadData() {
        // With an empty array the bar never moves and isready is set at once.
        for (int i = 0; i < prefabs.Length; i++)
        {
            GameObject gameObject = Instantiate(prefabs[i], Vector3.zero, Quaternion.identity);
            yield return gameObject;

            // đếm phần trăm load 
            percentLoading = (100 * (i + 1) / prefabs.Length);
            Farming_UI.LoadingBar(percentLoading);
        }

        // Set only after every prefab is created; Farming_UI polls this static flag before
        // entering the game.
        isready = true;
    }
   
}
