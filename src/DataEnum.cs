/*
 * Declares only a nested enum of four level values, which share names with CheckPoint's enum.
 */
using UnityEngine;

public class DataEnum : MonoBehaviour {

	public enum CheckForLevel
	{
		level3,
		level4,
		level5,
		level6,
	}
}
