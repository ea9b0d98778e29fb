/*
 * Plays the menu-select clip whenever one of six game-over screen buttons is pressed. It
 * subscribes in OnEnable and removes the same handlers in OnDisable, so the static events hold no
 * reference to a disabled object.
 */
using UnityEngine;

public class GameOverScreenAudioHandler : MonoBehaviour {

    public AudioClip MenuSelectAudio;

    void OnEnable() {
        GameOverScreenInputHandler.OnHomeButtonPressed += PlayMenuSelectAudio;
        GameOverScreenInputHandler.OnReplayButtonPressed += PlayMenuSelectAudio;
        GameOverScreenInputHandler.OnLeaderBoardButtonPressed += PlayMenuSelectAudio;
        GameOverScreenInputHandler.OnAchievmentButtonPressed += PlayMenuSelectAudio;
        GameOverScreenInputHandler.OnTerminalOpenButtonPressed += PlayMenuSelectAudio;
        GameOverScreenInputHandler.OnTerminalCloseButtonPressed += PlayMenuSelectAudio;
    }

    void OnDisable() {
        GameOverScreenInputHandler.OnHomeButtonPressed -= PlayMenuSelectAudio;
        GameOverScreenInputHandler.OnReplayButtonPressed -= PlayMenuSelectAudio;
        GameOverScreenInputHandler.OnLeaderBoardButtonPressed -= PlayMenuSelectAudio;
        GameOverScreenInputHandler.OnAchievmentButtonPressed -= PlayMenuSelectAudio;
        GameOverScreenInputHandler.OnTerminalOpenButtonPressed -= PlayMenuSelectAudio;
        GameOverScreenInputHandler.OnTerminalCloseButtonPressed -= PlayMenuSelectAudio;
    }

    void PlayMenuSelectAudio() {
		// The temporary source sits 5 units along z from this object, closer than the 10 units the
		// gameplay sounds use, and is removed after the clip ends.
		AudioSource.PlayClipAtPoint(this.MenuSelectAudio, this.transform.position + new Vector3 (0, 0, 5));
	}
}
