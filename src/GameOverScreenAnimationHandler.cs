/*
 * Drives the game-over screen. On start it plays the player's death animation, and it reacts to
 * the game-over input events by loading scenes or toggling the terminal panel. The open and close
 * buttons both go to one toggle, whose bool flag chooses between opening and closing.
 */
using UnityEngine;
using System.Collections;

public class GameOverScreenAnimationHandler : MonoBehaviour {

	public Animator TerminalAnimator, playerAnimator;
	public GameObject Texts, ButtonText;
    private bool TerminalOpenButtonPressed = false;

    void OnEnable() {
        GameOverScreenInputHandler.OnTerminalOpenButtonPressed += TerminalOpenButtonOnOffSwitch;
        GameOverScreenInputHandler.OnTerminalCloseButtonPressed += TerminalOpenButtonOnOffSwitch;
        GameOverScreenInputHandler.OnHomeButtonPressed += LoadTitleScreen;
        GameOverScreenInputHandler.OnReplayButtonPressed += LoadGame;
    }

    void OnDisable() {
        GameOverScreenInputHandler.OnTerminalOpenButtonPressed -= TerminalOpenButtonOnOffSwitch;
        GameOverScreenInputHandler.OnTerminalCloseButtonPressed -= TerminalOpenButtonOnOffSwitch;
        GameOverScreenInputHandler.OnHomeButtonPressed -= LoadTitleScreen;
        GameOverScreenInputHandler.OnReplayButtonPressed -= LoadGame;
    }

    void LoadTitleScreen() {
        Application.LoadLevel(0);
    }

    // Like the title screen, the game of the current mode is scene mode + 2.
    void LoadGame() {
        // With CurrentMode 0 this loads scene 2, and a missing key reads as 0.
        Application.LoadLevel(PlayerPrefs.GetInt("CurrentMode") + 2);
    }


    void Start() {
		playerAnimator.SetTrigger ("isDead");
    }

	/// <summary>
	/// Opening hides the texts at once. Closing shows them again only after Delay's 0.25 s wait, so
	/// they reappear after the close animation has begun.
	/// </summary>
	void TerminalOpenButtonOnOffSwitch() {
        if (!TerminalOpenButtonPressed) {
			Texts.SetActive(false);
			ButtonText.SetActive(false);
			TerminalAnimator.SetTrigger("OpenTerminal");
            TerminalOpenButtonPressed = true;
        }else if(TerminalOpenButtonPressed) {
            StartCoroutine("Delay");
            TerminalAnimator.SetTrigger("CloseTerminal");
            TerminalOpenButtonPressed = false;
        }
	}

    // Display texts after delay.
    public IEnumerator Delay() {
		yield return new WaitForSeconds (.25f);
		Texts.SetActive (true);
		ButtonText.SetActive (true);
    }
}
