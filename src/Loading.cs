/*
 * Waits one second after start, then loads the scene at build index 2 through SceneManager.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

  
    // Use this for initialization
    void Start () {
        StartCoroutine(LoadScene());
	}


     IEnumerator LoadScene ()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(2);
    }
}
