using UnityEngine;

/// <summary>
/// The back button pauses and resumes the game. While paused, time stops and the player can
/// neither jump nor shoot.
/// </summary>
public class PauseScript : MonoBehaviour {

	public static bool isPaused = false;

	void OnEnable()
	{
		PlayerInputHandler.OnBackButtonPressed += PauseOnOffSwitch;
	}

	void OnDisable()
	{
		PlayerInputHandler.OnBackButtonPressed -= PauseOnOffSwitch;
		// A scene left while paused does not stay paused; TimeScaleReset restores the speed.
		isPaused = false;
	}

	void PauseOnOffSwitch()
	{
		if (isPaused == false)
		{
			Time.timeScale = 0;
			isPaused = true;
		}
		else if (isPaused == true)
		{
			Time.timeScale = 1;
			isPaused = false;
		}
	}
}
