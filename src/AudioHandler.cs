/*
 * Plays one-shot sound effects in response to static events raised by coin pickups, the player and
 * title-screen input handlers, and the drone AI. OnEnable subscribes each handler and OnDisable
 * removes the same set, so the static event lists do not keep calling this object after it is
 * disabled. Every clip goes through AudioSource.PlayClipAtPoint at a point 10 units along z from
 * this object, which creates a temporary audio source that removes itself once the clip ends.
 */
using UnityEngine;

public class AudioHandler : MonoBehaviour {

	public AudioClip coinPickup;
	public AudioClip menuSelect;
	public AudioClip enemyExplosion;

    //------------------------------------------------
    // Register to events
    //------------------------------------------------
    void OnEnable() {
        // The coin event passes the coin's point value, which PlayCoinPickupAudio ignores; its int
        // parameter exists only to match the delegate signature.
        CoinPickupScript.CoinPickupEvent += PlayCoinPickupAudio;

        PlayerInputHandler.OnJumpButtonPressed += PlayPlayerJumpAudio;
        PlayerInputHandler.OnShootButtonPressed += PlayPlayerShootAudio;

        // All eight title-screen buttons share the one menu-select sound.
        TitleScreenInputHandler.OnCloseButtonPressed += MenuSelectAudio;
        TitleScreenInputHandler.OnLeaderboardButtonPressed += MenuSelectAudio;
        TitleScreenInputHandler.OnAchievmentButtonPressed += MenuSelectAudio;
        TitleScreenInputHandler.OnGooglePlayButtonPressed += MenuSelectAudio;
        TitleScreenInputHandler.OnHelpButtonPressed += MenuSelectAudio;
        TitleScreenInputHandler.OnCreditsButtonPressed += MenuSelectAudio;
        TitleScreenInputHandler.OnSignInButtonPressed += MenuSelectAudio;
        TitleScreenInputHandler.OnAutoSignInModifierButtonPressed += MenuSelectAudio;

        DroneAI.EnemyDiedEvent += PlayEnemyExplosion;
    }

    /// <summary>
    /// Each += in OnEnable needs its matching -= here, or the static event keeps a reference to
    /// this handler after the object is gone.
    /// </summary>
    void OnDisable() {
        CoinPickupScript.CoinPickupEvent -= PlayCoinPickupAudio;

        PlayerInputHandler.OnJumpButtonPressed -= PlayPlayerJumpAudio;
        PlayerInputHandler.OnShootButtonPressed -= PlayPlayerShootAudio;

        TitleScreenInputHandler.OnCloseButtonPressed -= MenuSelectAudio;
        TitleScreenInputHandler.OnLeaderboardButtonPressed -= MenuSelectAudio;
        TitleScreenInputHandler.OnAchievmentButtonPressed -= MenuSelectAudio;
        TitleScreenInputHandler.OnGooglePlayButtonPressed -= MenuSelectAudio;
        TitleScreenInputHandler.OnHelpButtonPressed -= MenuSelectAudio;
        TitleScreenInputHandler.OnCreditsButtonPressed -= MenuSelectAudio;
        TitleScreenInputHandler.OnSignInButtonPressed -= MenuSelectAudio;
        TitleScreenInputHandler.OnAutoSignInModifierButtonPressed -= MenuSelectAudio;

        DroneAI.EnemyDiedEvent -= PlayEnemyExplosion;
    }

    //------------------------------------------------
    // Audio handling stuff
    //------------------------------------------------
	private void PlayCoinPickupAudio(int i)
	{
		AudioSource.PlayClipAtPoint(this.coinPickup, this.transform.position + new Vector3 (0, 0, 10));
	}

    private void PlayPlayerJumpAudio() {
    }

    private void PlayPlayerShootAudio() {
    }

    private void PlayEnemyExplosion() {
        // The explosion plays at a quarter volume (0.25), while the other clips use
        // PlayClipAtPoint's default full volume.
        AudioSource.PlayClipAtPoint(this.enemyExplosion, this.transform.position + new Vector3(0, 0, 10), 0.25f);
    }

	private void MenuSelectAudio ()
	{
		AudioSource.PlayClipAtPoint(this.menuSelect, this.transform.position + new Vector3 (0, 0, 10));
	}

}
