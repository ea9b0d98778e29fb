/*
 * Relays clicks from six tk2d buttons to six matching static events, so listeners need no
 * reference to this screen or its buttons. The relays attach to each button's OnClick in OnEnable
 * and detach in OnDisable, so only an enabled screen forwards clicks. All six button fields must
 * be assigned before the component is enabled, because OnEnable uses them directly.
 */
using UnityEngine;

/// <summary>
/// Turns game-over screen button clicks into static events, like TitleScreenInputHandler.
/// </summary>
public class GameOverScreenInputHandler : MonoBehaviour {

	public delegate void ButtonPressedDelegate();
	/// <summary>
	/// These events are static, so a subscriber stays attached across screens and scene loads until
	/// it removes itself.
	/// </summary>
	public static event ButtonPressedDelegate OnHomeButtonPressed;
	public static event ButtonPressedDelegate OnReplayButtonPressed;
	public static event ButtonPressedDelegate OnLeaderBoardButtonPressed;
	public static event ButtonPressedDelegate OnAchievmentButtonPressed;
	public static event ButtonPressedDelegate OnTerminalOpenButtonPressed;
	public static event ButtonPressedDelegate OnTerminalCloseButtonPressed;

	public tk2dUIItem HomeButton;
	public tk2dUIItem ReplayButton;
	public tk2dUIItem LeaderBoardButton;
	public tk2dUIItem AchievmentsButton;
	public tk2dUIItem TerminalOpenButton;
	public tk2dUIItem TerminalCloseButton;

	void OnEnable()
	{
		// Every += here has a matching -= in OnDisable; without it, a destroyed screen's button
		// would keep calling into it.
		HomeButton.OnClick += FireHomeButtonPressedEvent;
		ReplayButton.OnClick += FireReplayButtonPressedEvent;
		LeaderBoardButton.OnClick += FireLeaderBoardButtonPressedEvent;
		AchievmentsButton.OnClick += FireAchievmentButtonPressedEvent;
		TerminalOpenButton.OnClick += FireTerminalOpenButtonPressedEvent;
		TerminalCloseButton.OnClick += FireTerminalCloseButtonPressedEvent;
	}

	void OnDisable()
	{
		HomeButton.OnClick -= FireHomeButtonPressedEvent;
		ReplayButton.OnClick -= FireReplayButtonPressedEvent;
		LeaderBoardButton.OnClick -= FireLeaderBoardButtonPressedEvent;
		AchievmentsButton.OnClick -= FireAchievmentButtonPressedEvent;
		TerminalOpenButton.OnClick -= FireTerminalOpenButtonPressedEvent;
		TerminalCloseButton.OnClick -= FireTerminalCloseButtonPressedEvent;
	}

	void FireHomeButtonPressedEvent()
	{
		// An event with no subscribers is null, and calling it would throw; each relay below
		// checks for the same reason.
		if (OnHomeButtonPressed != null)
		{
			OnHomeButtonPressed();
		}
	}

	void FireReplayButtonPressedEvent()
	{
		if (OnReplayButtonPressed != null)
		{
			OnReplayButtonPressed();
		}
	}

	void FireLeaderBoardButtonPressedEvent()
	{
		if (OnLeaderBoardButtonPressed != null)
		{
			OnLeaderBoardButtonPressed();
		}
	}

	void FireAchievmentButtonPressedEvent()
	{
		if (OnAchievmentButtonPressed != null)
		{
			OnAchievmentButtonPressed();
		}
	}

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
}
