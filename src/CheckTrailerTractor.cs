/*
 * Holds one flag per trailer type. ConectTrailer sets the flags when a trailer attaches and clears
 * them all on detach. CheckPoint reads keyTrailer.
 */
using UnityEngine;

public class CheckTrailerTractor : MonoBehaviour {
	public bool keyTrailer;
	public bool keyTrailerWater;
	public bool keyTrailerSowing;
	public bool keyTrailerPlow;

	public  void  ClearAllKey()
	{
		keyTrailer = false;
		keyTrailerPlow =false;
		keyTrailerSowing=false;
		keyTrailerWater = false;
	}
}
