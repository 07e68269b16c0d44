/*
 * When the object starts, sets the application's target frame rate from the FPS field.
 */
using UnityEngine;

public class FPSController : MonoBehaviour {

	public int FPS = 60;

	void Start () 
	{
		Application.targetFrameRate = FPS;
	}
}
