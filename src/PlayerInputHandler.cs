/*
 * Turns touches, keys and pad buttons into static events that gameplay and menu scripts subscribe
 * to. A touch that begins on the left half of the screen jumps and one on the right half shoots.
 * Space or the pad X button jumps, right mouse or three pad buttons shoot, Escape means back and
 * Return means start.
 */
using UnityEngine;

public class PlayerInputHandler : MonoBehaviour {

	public static event PlayerControllerDelegate OnJumpButtonPressed;
	public static event PlayerControllerDelegate OnShootButtonPressed;
	public static event ButtonControllerDelegate OnStartButtonPressed;
	public static event ButtonControllerDelegate OnBackButtonPressed;

	public delegate void PlayerControllerDelegate();
	public delegate void ButtonControllerDelegate();
	
	void Update ()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Screen.width/2 is integer division, and a touch exactly on that midline raises
				// neither event.
				if (Input.GetTouch(i).position.x < Screen.width/2)
				{
					if(OnJumpButtonPressed != null)
					{
						OnJumpButtonPressed();
					}
				}
				if (Input.GetTouch(i).position.x > Screen.width/2)
				{
					if(OnShootButtonPressed != null)
					{
						OnShootButtonPressed();
					}
				}
			}
		}
		if (Input.GetButtonDown("PlayStation_X") || Input.GetKeyDown(KeyCode.Space))
		{
			if (OnJumpButtonPressed != null)
			{
				OnJumpButtonPressed();
			}
		}
		if (Input.GetMouseButtonDown(1) || Input.GetButtonDown("PlayStation_L1") || Input.GetButtonDown("PlayStation_R1") || Input.GetButtonDown("PlayStation_Square"))
		{
			if(OnShootButtonPressed != null)
			{
				OnShootButtonPressed();
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(OnBackButtonPressed != null)
			{
				OnBackButtonPressed();
			}
		}

		if (Input.GetKeyDown(KeyCode.Return))
		{
			if (OnStartButtonPressed != null)
			{
				OnStartButtonPressed();
			}
		}
	}

}
