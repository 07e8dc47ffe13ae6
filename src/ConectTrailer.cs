/*
 * Attaches and detaches tractor implements. A trigger whose object name matches one of four
 * connectors hides that pickup's whole root hierarchy, shows the matching implement on the
 * tractor, and records it in currentTrailer as 1 to 4. It also updates the UI and sets the
 * matching CheckTrailerTractor flag. CloseConnectTrailer reverses this by dropping a standalone
 * copy behind the tractor and clearing every flag.
 */
using UnityEngine;

public class ConectTrailer : MonoBehaviour {


	[SerializeField]
	private Transform posTrailer;
	[SerializeField]
	private Rigidbody origenConnect;

	[Header("Trailer")]
	[SerializeField]
	private GameObject m_Trailer;
	[SerializeField]
	private GameObject m_TrailerSowing;
	[SerializeField]
	private GameObject m_TrailerWater;
	[SerializeField]
	private GameObject m_TrailerPlow;
	[SerializeField]
	private Transform m_TrailerPlow2;
	[SerializeField]
	private Transform m_TrailerPlow3;
	[Header("TrailerReal")]
	[SerializeField]
	private GameObject m_TrailerReal;
	[SerializeField]
	private GameObject m_TrailerSowingReal;
	[SerializeField]
	private GameObject m_TrailerWaterReal;
	[SerializeField]
	private GameObject m_TrailerPlowReal;


	/// <summary>
	/// 1 is trailer, 2 water, 3 plow, 4 sowing. 0 means nothing has been attached since load.
	/// </summary>
	private int currentTrailer;

	[SerializeField]
	private CheckTrailerTractor m_checkTrailer;





	private void OnTriggerEnter(Collider col)
	{
		// The match is on the exact GameObject name, so renaming a connector in the scene silently
		// stops it attaching. Names not listed are ignored.
		switch (col.gameObject.name) {
		case "ConnectTrailer":
			// The root is hidden rather than the collider alone, so the whole free-standing
			// implement disappears while its attached copy is shown.
			col.transform.root.gameObject.SetActive (false);
			m_Trailer.SetActive (true);
			currentTrailer = 1;
			UIManager.GetInstance ().ControlTrailer_EnableTrailer ();
			UIManager.GetInstance ().ConnectTrailer ();
			m_checkTrailer.keyTrailer = true;
			break;
		case "ConnectWater":
			col.transform.root.gameObject.SetActive (false);
			m_TrailerWater.SetActive (true);
			currentTrailer = 2;
			UIManager.GetInstance ().Controltrailer_EnableWater ();
			UIManager.GetInstance ().ConnectTrailer ();
			m_checkTrailer.keyTrailerWater = true;
			break;
		case "ConnectPlow":
			col.transform.root.gameObject.SetActive (false);
			m_TrailerPlow.SetActive (true);
			currentTrailer = 3;
			UIManager.GetInstance ().ControlTrailer_EnablePlow ();
			UIManager.GetInstance ().ConnectTrailer ();
			m_checkTrailer.keyTrailerPlow = true;
			break;
		case "ConnectSowing":
			col.transform.root.gameObject.SetActive (false);
			m_TrailerSowing.SetActive (true);
			currentTrailer = 4;
			UIManager.GetInstance ().ControlTrailer_EnableSowing ();
			UIManager.GetInstance ().ConnectTrailer ();
			m_checkTrailer.keyTrailerSowing = true;
			break;
		default:
			break;
		}

	}


	void Start () {
	}
	

	public void CloseConnectTrailer()
	{

		switch (currentTrailer) {
		case 1:
			m_Trailer.SetActive (false);
			// Transform.forward has unit length, so the dropped copy appears one unit behind the
			// attached one with the same rotation.
			m_TrailerReal.transform.position=m_Trailer.transform.position- m_Trailer.transform.forward ;
			m_TrailerReal.transform.rotation = m_Trailer.transform.rotation;
			m_TrailerReal.SetActive (true);
			break;
		case 2:
			m_TrailerWater.SetActive (false);
			m_TrailerWaterReal.transform.position=m_TrailerWater.transform.position- m_TrailerWater.transform.forward ;
			m_TrailerWaterReal.transform.rotation = m_TrailerWater.transform.rotation;
			m_TrailerWaterReal.SetActive (true);
			break;
		case 3:
			m_TrailerPlow.SetActive (false);
			// The plow takes its position and rotation from two separate transforms,
			// m_TrailerPlow2 and m_TrailerPlow3, instead of from the attached object.
			m_TrailerPlowReal.transform.position=m_TrailerPlow2.transform.position- m_TrailerPlow2.transform.forward ;
			m_TrailerPlowReal.transform.rotation = m_TrailerPlow3.transform.rotation;
			m_TrailerPlowReal.SetActive (true);
			break;
		case 4:
			m_TrailerSowing.SetActive (false);
			m_TrailerSowingReal.transform.position=m_TrailerSowing.transform.position- m_TrailerSowing.transform.forward ;
			m_TrailerSowingReal.transform.rotation = m_TrailerSowing.transform.rotation;
			m_TrailerSowingReal.SetActive (true);
			break;
		default:
			break;
		}
		// These calls and ClearAllKey run even when currentTrailer is 0. In that case only the UI
		// and flags change.
		UIManager.GetInstance ().DiscconecTrailer ();
		UIManager.GetInstance ().ControlTrailer_DisableAllControl ();
		m_checkTrailer.ClearAllKey ();
	}



}
