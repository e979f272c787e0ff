/*
 * A projectile that removes itself after three seconds through a pausable timer, or sooner when it
 * hits something. A collision while the game is not paused spawns the explosion effect. It then
 * sends Damage 1 to the rigidbody of each Target-tagged collider within 0.15 units, and finally
 * destroys the shot.
 */
using UnityEngine;

public class Shot : MonoBehaviour
{

    public GameObject explosionEffect;

    // Use this for initialization
    void Start()
    {
        gameObject.AddComponent<PausableInvoker>().Invoke(Elase, 3f);
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (Pauser.pausing())
        {
            // Collisions during a pause are ignored, and the shot stays alive.
            return;
        }

        GameObject effect = Instantiate(explosionEffect, transform.position, transform.rotation) as GameObject;
        // The effect is parented to the shot's parent so it survives the shot being destroyed,
        // then moved one unit along its local -z.
        effect.transform.parent = transform.parent;
        effect.transform.Translate(new Vector3(0, 0, -1));
        effect.layer = LayerMask.NameToLayer("Bullet");

        Collider[] collider = Physics.OverlapSphere(transform.position, 0.15f);
        foreach (Collider target in collider)
        {
            if (target.tag == "Target")
            {
                target.attachedRigidbody.SendMessage("Damage", 1);
            }
        }
        Elase();
    }

    public void Elase()
    {
        Destroy(gameObject);
    }
}
