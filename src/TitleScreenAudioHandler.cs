/*
 * Plays one menu-select click for ten title screen button events: close, leaderboard,
 * achievements, Google Play, help, credits, sign-in, the auto sign-in modifier, and terminal open
 * and close. Each subscription made in OnEnable is removed in OnDisable, so a disabled handler
 * stops receiving the static events.
 */
using UnityEngine;

public class TitleScreenAudioHandler : MonoBehaviour {

	public AudioClip menuSelect;

	void OnEnable()
	{
		TitleScreenInputHandler.OnCloseButtonPressed += PlayMenuSelectAudio;

		TitleScreenInputHandler.OnLeaderboardButtonPressed += PlayMenuSelectAudio;
		TitleScreenInputHandler.OnAchievmentButtonPressed += PlayMenuSelectAudio;
		TitleScreenInputHandler.OnGooglePlayButtonPressed += PlayMenuSelectAudio;

		TitleScreenInputHandler.OnHelpButtonPressed += PlayMenuSelectAudio;

		TitleScreenInputHandler.OnCreditsButtonPressed += PlayMenuSelectAudio;

		TitleScreenInputHandler.OnSignInButtonPressed += PlayMenuSelectAudio;
		TitleScreenInputHandler.OnAutoSignInModifierButtonPressed += PlayMenuSelectAudio;

		TitleScreenInputHandler.OnTerminalOpenButtonPressed += PlayMenuSelectAudio;
		TitleScreenInputHandler.OnTerminalCloseButtonPressed += PlayMenuSelectAudio;
	}
	void OnDisable()
	{
		TitleScreenInputHandler.OnCloseButtonPressed -= PlayMenuSelectAudio;
		
		TitleScreenInputHandler.OnLeaderboardButtonPressed -= PlayMenuSelectAudio;
		TitleScreenInputHandler.OnAchievmentButtonPressed -= PlayMenuSelectAudio;
		TitleScreenInputHandler.OnGooglePlayButtonPressed -= PlayMenuSelectAudio;
		
		TitleScreenInputHandler.OnHelpButtonPressed -= PlayMenuSelectAudio;
		
		TitleScreenInputHandler.OnCreditsButtonPressed -= PlayMenuSelectAudio;
		
		TitleScreenInputHandler.OnSignInButtonPressed -= PlayMenuSelectAudio;
		TitleScreenInputHandler.OnAutoSignInModifierButtonPressed -= PlayMenuSelectAudio;
		
		TitleScreenInputHandler.OnTerminalOpenButtonPressed -= PlayMenuSelectAudio;
		TitleScreenInputHandler.OnTerminalCloseButtonPressed -= PlayMenuSelectAudio;
	}

	void PlayMenuSelectAudio()
	{
		// PlayClipAtPoint plays through a temporary source placed 2 units along z from this
		// object, so the click is not cut off if this object goes away.
		AudioSource.PlayClipAtPoint(menuSelect, transform.position + new Vector3(0,0,2), 1);
	}
}
