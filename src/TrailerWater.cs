/*
 * On level 5 only, this paints each field mesh entered while KeyActive is on, and once more than
 * 290 have been painted it asks the GameManager to complete level 6.
 */
using UnityEngine;

public class TrailerWater : MonoBehaviour {

	[SerializeField]
	private Texture m_texture;

	private int countField;

	private int currentLevel;

	public bool KeyActive;

	void Start ()
	{
		currentLevel = PlayerPrefs.GetInt (DataInfo.currentLevel);
		Debug.Log (currentLevel);
	}

	void Update ()
	{

	}

	void OnTriggerEnter(Collider col)
	{
		if (currentLevel == 5)
		{
			if (col.gameObject.tag == "FieldMesh") {
				if (KeyActive) {
					if (!col.GetComponent<FieldMesh> ().keyActive) {
						col.GetComponent<MeshRenderer> ().material.shader = Shader.Find ("Mobile/VertexLit");
						col.GetComponent<MeshRenderer> ().material.mainTexture = m_texture;
						// Setting keyActive on the mesh keeps it from counting again here or for
						// the other trailers that check it.
						col.GetComponent<FieldMesh> ().keyActive = true;
						countField++;		
						Debug.Log (countField);
						if(countField > 290 && currentLevel == 5)
						{
							GameManager.GetInstance ().CompletedLevel6 ();
						}
					}
				}	
			}
		}        
	}
}
