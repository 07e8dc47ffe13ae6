/*
 * Acts as a mission trigger. When an object tagged "Tractor" enters, m_check chooses the handler
 * for this checkpoint. A "next" handler shows the cargo, enables the paired end checkpoint, points
 * m_LoadMap at it and disables itself, so each checkpoint leads to the next. An end handler hides
 * the cargo, then pays money, records completion or opens the complete dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPoint : MonoBehaviour {
	
	/// <summary>
	/// level4 and level6 have no case in EventForLevel, so checkpoints set to them do nothing.
	/// </summary>
	public enum CheckForLevel
	{
		level3,
		level4,
		level5,
		level6,
		EndLevel,
		endlevel5,
		level7,
		endlevel7,
		level10,
		endlevel10
	}

	public CheckForLevel m_check;


	[SerializeField]
	private LoadMap m_LoadMap;

	[Header("Level 3")]
	[SerializeField]
	private GameObject SowOnTrailer;
	[SerializeField]
	private GameObject SowOnTrailer2;

	[SerializeField]
	private GameObject CheckEndLevel;

	[SerializeField]
	private CheckTrailerTractor m_CheckTrailerTractor;
		
	[Header("Level 5")]
	[SerializeField]
	private GameObject Pig;
	[SerializeField]
	private GameObject PigOnTrailer;
	[SerializeField]
	private GameObject pigOntrailer2;
	[SerializeField]
	private GameObject pigInCare;
	[SerializeField]
	private GameObject ChekEndLevel5;

	[Header("Level 7")]
	[SerializeField]
	private GameObject CheckEndLevel7;


	[Header("Level 10")]
	[SerializeField]
	private GameObject WheatOnTrailer;
	[SerializeField]
	private GameObject WheatOnTrailer2;

	[SerializeField]
	private GameObject CheckEndLevel10;

	[SerializeField]
	private Text TextComppletedAllLevel;




	private void Start () {
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider col)
	{
		Debug.Log (col.gameObject.tag);
		if (col.gameObject .tag=="Tractor") {
			EventForLevel ();
		}
	}




	public void EventForLevel()
	{
		// Every handler except CompleteLevel3 requires CheckTrailerTractor.keyTrailer. That flag
		// is set only while the plain trailer is attached. Without it the checkpoint stays active
		// and can be entered again.
		switch (m_check) {
		case CheckForLevel.level3:
			NextLevel3();
			break;
		case CheckForLevel.EndLevel:
			CompleteLevel3 ();
			break;
		case CheckForLevel.level5:
			NextLevel5 ();
			break;
		case CheckForLevel.endlevel5:
			CompleteLevel5 ();
			break;
		case CheckForLevel.level7:
			NextLevel7 ();
			break;
		case CheckForLevel.endlevel7:
			CompleteLevel7 ();
			break;
		case CheckForLevel.level10:
			NextLevel10 ();
			break;
		case CheckForLevel.endlevel10:
			EndLevel10 ();
			break;
		default:
			break;
		}
	}

	private void EndLevel10()
	{
		if (m_CheckTrailerTractor.keyTrailer) {
			WheatOnTrailer.SetActive (false);
			WheatOnTrailer2.SetActive (false);
			UIManager.GetInstance ().PlusMoney (100);
			GameManager.GetInstance ().CompletedLevel10 ();
			TextComppletedAllLevel.text = "After completing all missions, you have been able to become one real rancher. Well done!";
			// The checkpoint disables itself only after success, so completion fires once per
			// activation.
			gameObject.SetActive (false);
		}

	}

	private void NextLevel10()
	{
		if (m_CheckTrailerTractor.keyTrailer) {
			WheatOnTrailer.SetActive (true);
			WheatOnTrailer2.SetActive (true);
			CheckEndLevel10.SetActive (true);
			m_LoadMap.SetCheck (CheckEndLevel10.transform);
			// Only this handler sets keyCheck on m_LoadMap in addition to giving it the target.
			m_LoadMap.keyCheck=true;
			gameObject.SetActive (false);
		}
		
	}


	private void CompleteLevel7()
	{
		if (m_CheckTrailerTractor.keyTrailer ) {
			
			PigOnTrailer.SetActive (false);
			pigOntrailer2.SetActive (false);
			UIManager.GetInstance ().PlusMoney (150);
			GameManager.GetInstance ().CompletedLevel7 ();
			gameObject.SetActive (false);
		}
	}

	private void NextLevel7()
	{
		if (m_CheckTrailerTractor.keyTrailer) {

			// Removing the pigs from the pen here undoes what CompleteLevel5 showed, so the same
			// objects are reused across levels 5 and 7.
			pigInCare.SetActive (false);
			PigOnTrailer.SetActive (true);
			pigOntrailer2.SetActive (true);
			CheckEndLevel7.SetActive (true);
			m_LoadMap.SetCheck (CheckEndLevel7.transform);
			gameObject.SetActive (false);
		}
	}


	private void NextLevel5()
	{
		if (m_CheckTrailerTractor.keyTrailer) {
			Pig.SetActive (false);
			PigOnTrailer.SetActive (true);
			pigOntrailer2.SetActive (true);
			ChekEndLevel5.SetActive (true);
			m_LoadMap.SetCheck (ChekEndLevel5.transform);
			gameObject.SetActive (false);
		}
	}

	private void CompleteLevel5()
	{
		if (m_CheckTrailerTractor.keyTrailer ) {

			pigInCare.SetActive (true);
			PigOnTrailer.SetActive (false);
			pigOntrailer2.SetActive (false);
			UIManager.GetInstance ().DialogComplete ();
			gameObject.SetActive (false);
		}
	}


	private void NextLevel3()
	{
		if (m_CheckTrailerTractor.keyTrailer) {
			SowOnTrailer.SetActive (true);
			SowOnTrailer2.SetActive (true);
			CheckEndLevel.SetActive (true);
			m_LoadMap.SetCheck (CheckEndLevel.transform);
			gameObject.SetActive (false);
		}
	}

	private void CompleteLevel3()
	{
		
		// Unlike the other handlers, this one has no trailer check, so reaching it always
		// completes level 3.
		SowOnTrailer.SetActive (false);
		SowOnTrailer2.SetActive (false);
		UIManager.GetInstance ().DialogComplete ();
		gameObject.SetActive (false);
	
	}
}
