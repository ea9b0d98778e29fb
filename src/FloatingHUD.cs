/*
 * Shows a short floating message with two decorative lines when a power-up or bullet-time pickup
 * is collected or the player dies, then hides it again. Pickup messages schedule HideFloatingHUD
 * after 4 seconds, and each Show first cancels any pending hide, so a newer message keeps its full
 * time. The death message schedules no hide, so it stays up until another message or hide runs.
 */
using UnityEngine;

public class FloatingHUD : MonoBehaviour {

    public tk2dTextMesh floatingHUDText;
    public SpriteRenderer line1, line2;

    void OnEnable() {
        PowerUpPickup.PUPPickupEvent += DisplayWeaponText;
        BulletTime.BulletTimePUPPickedUpEvent += DisplayBulettTimeText;

        PlayerCharacterController.PlayerDiedEvent += DisplayDeathText;
    }

    void OnDisable() {
        PowerUpPickup.PUPPickupEvent -= DisplayWeaponText;
        BulletTime.BulletTimePUPPickedUpEvent -= DisplayBulettTimeText;

        PlayerCharacterController.PlayerDiedEvent -= DisplayDeathText;
    }

    private void Start() {
        HideFloatingHUD();
    }

    /// <summary>
    /// id indexes the six weapon names, so 0 shows "Pistol Equipped" and 5 shows "FlakeGun
    /// Equipped".
    /// </summary>
    private void DisplayWeaponText(int id) {
        string[] weaponNameStrings = { "Pistol", "Shotgun", "SMG", "Spread", "LaserGun", "FlakeGun" };

        ShowFloatingHUD();

        this.floatingHUDText.text = weaponNameStrings[id] + " Equipped";
        Invoke("HideFloatingHUD", 4f);
    }

    /// <summary>
    /// true comes from the slow-down pickup (timeScale 0.5), and false from the speed-up one
    /// (timeScale 1.5).
    /// </summary>
    private void DisplayBulettTimeText(bool isGreen) {
        ShowFloatingHUD();

        if (isGreen) {
            this.floatingHUDText.text = "Slow Down";
        }else {
            this.floatingHUDText.text = "Speed Up";
        }
        Invoke("HideFloatingHUD", 4f);
    }

    private void DisplayDeathText() {
        ShowFloatingHUD();

        this.floatingHUDText.text = "Knocked Out";
    }

    private void ShowFloatingHUD() {
        // A pending hide from an earlier message is cancelled, so this one stays up its full time.
        CancelInvoke("HideFloatingHUD");
        line1.gameObject.SetActive(true);
        line2.gameObject.SetActive(true);
    }

    private void HideFloatingHUD() {
        if (this.line1.gameObject)
        {
            this.line1.gameObject.SetActive(false);
        }

        if (this.line2.gameObject)
        {
            this.line2.gameObject.SetActive(false);
        }
        this.floatingHUDText.text = "";
    }
}
