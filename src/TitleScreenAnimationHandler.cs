/*
 * Runs the title screen's overlay panels (help, credits, Google Play login and terminal) by firing
 * Animator triggers in response to static input events. Each open panel sets a flag. Help, credits
 * and login each refuse to open while another of those three is up, and starting the game is
 * refused while any of the four flags is set. Opening a panel hides the title text and buttons,
 * and closing it brings them back. Starting raises GameStarted, plays the exit animations and
 * loads the scene chosen by the stored mode.
 */
using UnityEngine;
using System.Collections;

public class TitleScreenAnimationHandler : MonoBehaviour {

	public ParticleAnimator snowAnimator;
	public Animator Intro;
	public Animator Day;
	public Animator After;
	public Animator MainTitleText;
	public Animator SubTitleText;
	public Animator GUIButtonAnimator;
	public Animator GPGSLogin;
	public Animator ShowControls;
	Animator CreditsTextAnimator;
	bool HelpButtonPressed;
	bool CreditsButtonPressed;
	bool GooglePlayButtonPressed;
	bool TerminalOpenButtonPressed;
	public GUIText CreditsText;
	/// <summary>
	/// Read once in Awake from PlayerPrefs; the scene loaded is mode + 2, so mode 0 loads scene 2.
	/// </summary>
	int mode;

	public delegate void TitleScreenDelegate();
	public static event TitleScreenDelegate GameStarted;

	void OnEnable()
	{
		TitleScreenInputHandler.OnCloseButtonPressed += LoginHelpRollOut;
		
		TitleScreenInputHandler.OnLeaderboardButtonPressed += ShowLeaderboardAchievmentsOnlyIfUserIsAuthenticated;
		TitleScreenInputHandler.OnAchievmentButtonPressed += ShowLeaderboardAchievmentsOnlyIfUserIsAuthenticated;
		TitleScreenInputHandler.OnGooglePlayButtonPressed += GooglePlayButtonOnOffSwitch;
		
		TitleScreenInputHandler.OnStartGameButtonPressed += StartGame;

		TitleScreenInputHandler.OnHelpButtonPressed += HelpButtonOnOffSwitch;
		
		TitleScreenInputHandler.OnCreditsButtonPressed += CreditsButtonOnOffSwitch;

		TitleScreenInputHandler.OnTerminalOpenButtonPressed += TerminalOpenButtonOnOffSwitch;
		// Open and close both call the same toggle, so each one flips the terminal flag.
		TitleScreenInputHandler.OnTerminalCloseButtonPressed += TerminalOpenButtonOnOffSwitch;

		// Return from the player input handler also starts the game, under the same panel checks.
		PlayerInputHandler.OnStartButtonPressed += StartGame;
	}
	void OnDisable()
	{
		TitleScreenInputHandler.OnCloseButtonPressed -= LoginHelpRollOut;
		
		TitleScreenInputHandler.OnLeaderboardButtonPressed -= ShowLeaderboardAchievmentsOnlyIfUserIsAuthenticated;
		TitleScreenInputHandler.OnAchievmentButtonPressed -= ShowLeaderboardAchievmentsOnlyIfUserIsAuthenticated;
		TitleScreenInputHandler.OnGooglePlayButtonPressed -= GooglePlayButtonOnOffSwitch;
		
		TitleScreenInputHandler.OnStartGameButtonPressed -= StartGame;
		
		TitleScreenInputHandler.OnHelpButtonPressed -= HelpButtonOnOffSwitch;
		
		TitleScreenInputHandler.OnCreditsButtonPressed -= CreditsButtonOnOffSwitch;
		
		TitleScreenInputHandler.OnTerminalOpenButtonPressed -= TerminalOpenButtonOnOffSwitch;
		TitleScreenInputHandler.OnTerminalCloseButtonPressed -= TerminalOpenButtonOnOffSwitch;

		PlayerInputHandler.OnStartButtonPressed -= StartGame;
	}

	void Awake () {
		mode = PlayerPrefs.GetInt("CurrentMode");

	}
	
	void Start () {
		Day.SetTrigger ("start");
		After.SetTrigger ("start");
		CreditsTextAnimator = CreditsText.GetComponent<Animator>();

	}
	
	void OnGUI()
	{
		// An invisible button covering the full width and top 80% of the screen; a tap there
		// closes help or credits when only that panel is open.
		if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height * 0.8f), " ", GUIStyle.none))
		{
			if(HelpButtonPressed || CreditsButtonPressed || GooglePlayButtonPressed == true)
			{
				if (HelpButtonPressed == true && CreditsButtonPressed == false && GooglePlayButtonPressed == false)
				{
					ControlsRollOut();
				}
				else if (CreditsButtonPressed == true && HelpButtonPressed == false && GooglePlayButtonPressed == false)
				{
					CreditsRollOut();
				}
				else if (GooglePlayButtonPressed == true && HelpButtonPressed == false && CreditsButtonPressed == false)
				{
				}
			}
		}
	}
	void StartGame()
	{
		// A start while any panel is open is ignored rather than closing the panel.
		if(HelpButtonPressed == false && CreditsButtonPressed == false && GooglePlayButtonPressed == false && TerminalOpenButtonPressed == false)
		{
			if (GameStarted != null)
			{
				GameStarted();
			}

			StartCoroutine(DelayedLoad());
			GUIButtonAnimator.SetTrigger("Hide");

		}

	}
	void GooglePlayButtonOnOffSwitch()
	{
		if (GooglePlayButtonPressed == false)
		{
			LoginHelpRollIn();
		}
		else if (GooglePlayButtonPressed == true)
		{
			LoginHelpRollOut();
		}
	}
	void HelpButtonOnOffSwitch()
	{
		if (HelpButtonPressed == false)
		{
			ControlsRollIn();
		}
		else if (HelpButtonPressed == true)
		{
			ControlsRollOut();
		}
	}
	void CreditsButtonOnOffSwitch()
	{
		if (CreditsButtonPressed == false)
		{
			CreditsRollIn();
		}
		else if (CreditsButtonPressed == true)
		{
			CreditsRollOut();
		}
	}
	/// <summary>
	/// Unlike the other toggles, this one opens without checking the other panel flags.
	/// </summary>
	void TerminalOpenButtonOnOffSwitch()
	{
		if (TerminalOpenButtonPressed == false)
		{
			TitleTextRollOut ();
			GUIButtonAnimator.SetTrigger("Hide");
			TerminalOpenButtonPressed = true;
		}
		else if (TerminalOpenButtonPressed == true)
		{
			TitleTextRollIn ();
			GUIButtonAnimator.SetTrigger("Show");
			TerminalOpenButtonPressed = false;
		}
	}

	void TitleTextRollIn()
	{
		MainTitleText.SetTrigger ("enterFromLeft");
		SubTitleText.SetTrigger ("enterFromRight");
	}
	void TitleTextRollOut()
	{
		MainTitleText.SetTrigger ("left");
		SubTitleText.SetTrigger ("right");

	}
	void LoginHelpRollIn()
	{
		// Login opens only when credits and help are closed; closing it through LoginHelpRollOut
		// is unconditional.
		if (CreditsButtonPressed == false && HelpButtonPressed == false)
		{
			GPGSLogin.SetTrigger ("Enter");
			TitleTextRollOut();
			GooglePlayButtonPressed = true;
			GUIButtonAnimator.SetTrigger("Hide");
		}
	}
	void LoginHelpRollOut()
	{
		GPGSLogin.SetTrigger ("Exit");
		TitleTextRollIn ();
		GooglePlayButtonPressed = false;
		GUIButtonAnimator.SetTrigger("Show");
	}

	void ControlsRollIn()
	{
		if (CreditsButtonPressed == false && GooglePlayButtonPressed == false)
		{
			TitleTextRollOut ();
			ShowControls.SetTrigger ("Enter");
			GUIButtonAnimator.SetTrigger("Hide");
			HelpButtonPressed = true;
		}
	}
	void ControlsRollOut()
	{
		TitleTextRollIn ();
		ShowControls.SetTrigger ("Exit");
		GUIButtonAnimator.SetTrigger("Show");
		HelpButtonPressed = false;
	}

	void CreditsRollIn()
	{
		if (HelpButtonPressed == false && GooglePlayButtonPressed == false)
		{
			CreditsTextAnimator.SetTrigger("CreditRollIn");
			GUIButtonAnimator.SetTrigger("Hide");
			TitleTextRollOut();
			CreditsButtonPressed = true;
		}
	}
	void CreditsRollOut()
	{
		CreditsTextAnimator.SetTrigger("CreditRollOut");
		GUIButtonAnimator.SetTrigger("Show");
		TitleTextRollIn();
		CreditsButtonPressed = false;
	}

	IEnumerator DelayedLoad()
	{
		MainTitleText.SetTrigger ("left");
		SubTitleText.SetTrigger ("right");
		ShowControls.SetTrigger ("Exit");
		Intro.SetTrigger ("LoadLevel");
		// The snow is optional; when assigned, its particle force is pushed left and down as the
		// scene exits.
		if (snowAnimator != null)
			snowAnimator.force = new Vector3(-10,-1.1f, 0f);
		// The stream progress is a fraction from 0 to 1, so the wait lies between 1 and 2 seconds,
		// for example 2 seconds once the level is fully available.
		yield return new WaitForSeconds (Application.GetStreamProgressForLevel(mode + 2) + 1f);
		Application.LoadLevel (mode + 2);

	}

	void ShowLeaderboardAchievmentsOnlyIfUserIsAuthenticated()
	{
		// An unauthenticated user gets the login panel toggled instead; an authenticated one gets
		// nothing from this handler.
		if (Social.localUser.authenticated == false) 
		{
			GooglePlayButtonOnOffSwitch();
		}
	}
}
