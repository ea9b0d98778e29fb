/*
 * Raises a static event with this pickup's weapon ID when a Player-tagged object triggers or
 * collides with it, then destroys the pickup.
 */
using UnityEngine;

public class PowerUpPickup : MonoBehaviour {

    public int WeaponID;
    public delegate void PupPickupDelegate(int id);
    public static event PupPickupDelegate PUPPickupEvent;

    void OnTriggerEnter2D(Collider2D player)
    {
      if(player.tag == "Player")
      {
        // The event is null when nothing has subscribed.
        if (PUPPickupEvent != null)
            PUPPickupEvent(WeaponID);

        Destroy(gameObject);
      }
    }
    void OnCollisionEnter2D(Collision2D player)
    {
        if (player.collider.tag == "Player")
        {
            gameObject.GetComponent<Collider2D>().isTrigger = true;
            if (PUPPickupEvent != null)
                PUPPickupEvent(WeaponID);

            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Raises the same pickup event with only an ID, so subscribers cannot tell a downgrade from a
    /// pickup.
    /// </summary>
    public static void DownGradeWeapon(int id)
    {
        if (PUPPickupEvent != null)
            PUPPickupEvent(id);
    }
}
