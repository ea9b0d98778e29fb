/*
 * Plays the terminal's open and close animations by turning the title screen's static terminal
 * events into triggers on the Animator of this object, found in Start.
 */
using UnityEngine;

public class TerminalUI : MonoBehaviour {
	Animator TerminalAnimator;

	void OnEnable()
	{
		TitleScreenInputHandler.OnTerminalOpenButtonPressed += OpenTerminal;
		TitleScreenInputHandler.OnTerminalCloseButtonPressed += CloseTerminal;
	}
	void OnDisable()
	{
		TitleScreenInputHandler.OnTerminalOpenButtonPressed -= OpenTerminal;
		TitleScreenInputHandler.OnTerminalCloseButtonPressed -= CloseTerminal;
	}

	void Start ()
	{
		TerminalAnimator = gameObject.GetComponent<Animator>();
	}
	
	void OpenTerminal()
	{
		TerminalAnimator.SetTrigger("OpenTerminal");
	}

	void CloseTerminal()
	{
		TerminalAnimator.SetTrigger("CloseTerminal");
	}
}
