/*
 * Restores normal time speed whenever this object is enabled or disabled.
 */
using UnityEngine;

public class TimeScaleReset : MonoBehaviour {

	void OnEnable () 
	{
		Time.timeScale = 1;
	}

	void OnDisable()
	{
		Time.timeScale = 1;
	}
}
