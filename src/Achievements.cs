/*
 * Shows one achievement badge. At start it picks the locked or unlocked sprite from a saved
 * PlayerPrefs flag, and button calls open or close its info panel with a click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achievements : MonoBehaviour {


	[SerializeField]
	private int currentAchievemt;
	[SerializeField]
	private Sprite imageActive;
	[SerializeField]
	private Sprite imageLock;
	[SerializeField]
	private Image thisImage;
	[SerializeField]
	private GameObject infoAchie;



	private void Start () {
		thisImage=gameObject.GetComponent<Image>();
		// The key is "Achie" plus the index, so 3 gives "Achie3". A key that was never saved reads
		// as 0, which keeps the badge locked.
		if (PlayerPrefs.GetInt("Achie"+currentAchievemt.ToString())==0) {
			thisImage.sprite=imageLock;
		} else {
			thisImage.sprite=imageActive;
		}
	}

	public void WacthAchie()
	{
		infoAchie.SetActive (true);
		SoundManager.GetInstance().PlayButtonClick();

	}

	public void CloseWatchAchie()
	{
		infoAchie.SetActive (false);
		SoundManager.GetInstance().PlayButtonClick();
	}
}
