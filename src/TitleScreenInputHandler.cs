/*
 * Turns title-screen button presses into static events that other scripts subscribe to without
 * needing a reference to this component. The eleven tk2dUIItem buttons are relayed through OnClick
 * handlers, which are attached in OnEnable and detached in OnDisable. The start button is a
 * GUITexture instead, so Update polls touch input and hit-tests it directly.
 */
using UnityEngine;

public class TitleScreenInputHandler : MonoBehaviour {

	/// <summary>
	/// Every event shares this parameterless signature, so subscribers learn which button was
	/// pressed but nothing else.
	/// </summary>
	public delegate void ButtonPressedDelegate();
	/// <summary>
	/// The events are static, so subscribers attach to the class itself rather than to an instance.
	/// </summary>
	public static event ButtonPressedDelegate OnStartGameButtonPressed;
	public static event ButtonPressedDelegate OnGooglePlayButtonPressed;
	public static event ButtonPressedDelegate OnCloseButtonPressed;

	public static event ButtonPressedDelegate OnSignInButtonPressed;
	public static event ButtonPressedDelegate OnAutoSignInModifierButtonPressed;

	public static event ButtonPressedDelegate OnLeaderboardButtonPressed;
	public static event ButtonPressedDelegate OnAchievmentButtonPressed;

	public static event ButtonPressedDelegate OnHelpButtonPressed;
	public static event ButtonPressedDelegate OnCreditsButtonPressed;

	public static event ButtonPressedDelegate OnTerminalOpenButtonPressed;
	public static event ButtonPressedDelegate OnTerminalCloseButtonPressed;
	public static event ButtonPressedDelegate OnModeChangerButtonPressed;

	/// <summary>
	/// Unlike the other buttons, this is a GUITexture with no click event, which is why Update
	/// polls touches for it.
	/// </summary>
	public GUITexture StartGameButton;
	public tk2dUIItem CloseButton;
	public tk2dUIItem SignInButton;
	public tk2dUIItem AutoSignInModifierButton;
	public tk2dUIItem GooglePlayButton;
	public tk2dUIItem LeaderBoardButton;
	public tk2dUIItem AchievmentsButton;
	public tk2dUIItem HelpButton;
	public tk2dUIItem CreditsButton;
	public tk2dUIItem TerminalCloseButton;
	public tk2dUIItem TerminalOpenButton;
	public tk2dUIItem ModeChangerButton;

	/// <summary>
	/// Every tk2dUIItem field must be assigned before enabling, because each one is dereferenced
	/// here and an unassigned one throws before the remaining handlers attach.
	/// </summary>
	void OnEnable() 
	{
		TerminalCloseButton.OnClick += FireTerminalCloseButtonPressedEvent;
		TerminalOpenButton.OnClick += FireTerminalOpenButtonPressedEvent;
		GooglePlayButton.OnClick += FireGooglePlayButtonPressedEvent;
		LeaderBoardButton.OnClick += FireLeaderboardButtonPressedEvent;
		AchievmentsButton.OnClick += FireAchievmentButtonPressedEvent;
		HelpButton.OnClick += FireHelpPlayButtonPressedEvent;
		CreditsButton.OnClick += FireCreditsPlayButtonPressedEvent;
		CloseButton.OnClick += FireCloseButtonPressedEvent;
		SignInButton.OnClick += FireSignInButtonPressedEvent;
		AutoSignInModifierButton.OnClick += FireAutoLoginButtonPressedEvent;
		ModeChangerButton.OnClick += FireModeChangerButtonPressedEvent;
	}

	/// <summary>
	/// Removes the same handlers that OnEnable added, so buttons stop calling into this component
	/// once it is disabled.
	/// </summary>
	void OnDisable()
	{
		TerminalCloseButton.OnClick -= FireTerminalCloseButtonPressedEvent;
		TerminalOpenButton.OnClick -= FireTerminalOpenButtonPressedEvent;
		GooglePlayButton.OnClick -= FireGooglePlayButtonPressedEvent;
		LeaderBoardButton.OnClick -= FireLeaderboardButtonPressedEvent;
		AchievmentsButton.OnClick -= FireAchievmentButtonPressedEvent;
		HelpButton.OnClick -= FireHelpPlayButtonPressedEvent;
		CreditsButton.OnClick -= FireCreditsPlayButtonPressedEvent;
		CloseButton.OnClick -= FireCloseButtonPressedEvent;
		SignInButton.OnClick -= FireSignInButtonPressedEvent;
		AutoSignInModifierButton.OnClick -= FireAutoLoginButtonPressedEvent;
		ModeChangerButton.OnClick -= FireModeChangerButtonPressedEvent;
	}

	void Update () 
	{
		// Only the first touch is checked, so a second finger on the start button is ignored.
		if (Input.touchCount > 0)
		{
			if (StartGameButton.HitTest(Input.GetTouch(0).position))
			{
				// Requiring the Began phase raises the event once per tap instead of on every
				// frame the finger stays down.
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (OnStartGameButtonPressed != null)
					{
						OnStartGameButtonPressed();
					}
				}
			}
		}
	}

	/// <summary>
	/// Each Fire method checks for null first, because raising an event with no subscribers throws
	/// a NullReferenceException.
	/// </summary>
	void FireTerminalOpenButtonPressedEvent()
	{
		if (OnTerminalOpenButtonPressed != null)
		{
			OnTerminalOpenButtonPressed();
		}
	}
	void FireTerminalCloseButtonPressedEvent()
	{
		if (OnTerminalCloseButtonPressed != null)
		{
			OnTerminalCloseButtonPressed();
		}
	}

	void FireGooglePlayButtonPressedEvent()
	{
		if (OnGooglePlayButtonPressed != null)
		{
			OnGooglePlayButtonPressed();
		}
	}
	void FireLeaderboardButtonPressedEvent()
	{
		if (OnLeaderboardButtonPressed != null)
		{
			OnLeaderboardButtonPressed();
		}
	}
	void FireAchievmentButtonPressedEvent()
	{
		if (OnAchievmentButtonPressed != null)
		{
			OnAchievmentButtonPressed();
		}
	}
	void FireHelpPlayButtonPressedEvent()
	{
		if (OnHelpButtonPressed != null)
		{
			OnHelpButtonPressed();
		}
	}
	void FireCreditsPlayButtonPressedEvent()
	{
		if (OnCreditsButtonPressed != null)
		{
			OnCreditsButtonPressed();
		}
	}

	void FireCloseButtonPressedEvent()
	{
		if (OnCloseButtonPressed != null)
		{
			OnCloseButtonPressed();
		}
	}

	void FireSignInButtonPressedEvent()
	{
		if (OnSignInButtonPressed != null)
		{
			OnSignInButtonPressed();
		}
	}
	void FireAutoLoginButtonPressedEvent()
	{
		if (OnAutoSignInModifierButtonPressed != null)
		{
			OnAutoSignInModifierButtonPressed();
		}
	}
	void FireModeChangerButtonPressedEvent()
	{
		if (OnModeChangerButtonPressed != null)
		{
			OnModeChangerButtonPressed();
		}
	}
}
