/*
 * Carries a single public boolean, keyActive, and no behaviour of its own.
 */
using UnityEngine;

public class FieldMesh : MonoBehaviour {

    public bool keyActive;
}
