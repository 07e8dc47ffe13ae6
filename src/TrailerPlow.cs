/*
 * On level 1 this paints each field mesh the trailer touches, and on level 8 it hides each rice
 * cutting. It counts them and calls the GameManager's completion once the count is past its limit;
 * the level is read from PlayerPrefs only once, in Start.
 */
using UnityEngine;

public class TrailerPlow : MonoBehaviour {

	[SerializeField]
	private Texture m_texture;

	private int countField;

	private int countRiceCut;

	private int currentLevel;

	void Start ()
	{
		currentLevel = PlayerPrefs.GetInt (DataInfo.currentLevel);
	}

	void Update ()
	{

	}

	void OnTriggerEnter(Collider col)
	{            
		if (currentLevel == 1)
		{
			if (col.gameObject.tag == "FieldMesh") {
				// Setting keyActive right after painting stops the same mesh from being counted
				// twice.
				if (!col.GetComponent<FieldMesh> ().keyActive) {
					col.GetComponent<MeshRenderer> ().material.shader = Shader.Find ("Mobile/VertexLit");
					col.GetComponent<MeshRenderer> ().material.mainTexture = m_texture;
					col.GetComponent<FieldMesh> ().keyActive = true;
					countField++;
					Debug.Log (countField);
					if (countField > 290 && currentLevel == 1) {
						GameManager.GetInstance ().CompletedLevel2 ();
					}
				}
			}
		}

		if (currentLevel == 8) {
			Debug.Log ("Plow");
			if (col.gameObject.tag == "RiceCut") {
				col.gameObject.SetActive (false);
				countRiceCut++;
				if (countRiceCut >= 130) {
					GameManager.GetInstance ().CompletedLevel9 ();
				}
			}
		}
	}
}
