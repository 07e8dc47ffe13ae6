/*
 * Paints the field meshes the trailer enters while its public KeyActive switch is on, on every
 * level except 10, and counts them. Past 290 meshes it reports level 1 or level 3 as complete; on
 * other levels the count grows without a result.
 */
using UnityEngine;

public class TrailerSowing : MonoBehaviour {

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
        if (currentLevel != 10)
        {
            if (col.gameObject.tag == "FieldMesh")
            {
                // Nothing in this class sets KeyActive; while it is false, field meshes are passed
                // over.
                if (KeyActive)
                {
                    if (!col.GetComponent<FieldMesh>().keyActive)
                    {
                        col.GetComponent<MeshRenderer>().material.shader = Shader.Find("Mobile/VertexLit");
                        col.GetComponent<MeshRenderer>().material.mainTexture = m_texture;
                        // The flag lives on the FieldMesh, so a mesh already marked by this or
                        // another trailer is skipped.
                        col.GetComponent<FieldMesh>().keyActive = true;
                        countField++;
                        Debug.Log(countField);
                        if (countField > 290)
                        {
                            if (currentLevel == 1)
                            {
                                GameManager.GetInstance().CompletedLevel2();
                            }
                            if (currentLevel == 3)
                            {
                                GameManager.GetInstance().CompletedLevel4();
                            }
                        }
                    }
                }
            }
        }          
	}
}
