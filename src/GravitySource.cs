/*
 * Each physics step pulls every non-kinematic rigidbody on the Uni layer within radius 100 toward
 * this object. The pull falls off as the inverse square of their distance in the x-y plane.
 */
using UnityEngine;

public class GravitySource : MonoBehaviour
{
    int overlapLayer;

    public float G = 1;

    void Start()
    {
        overlapLayer = LayerMask.GetMask(new string[]{"Uni"});
    }

    void Update()
    {
    }

    private void FixedUpdate()
    {
        Collider[] colliders = Physics.OverlapSphere(transform.position, 100, overlapLayer);
        foreach (Collider collider in colliders)
        {

            if (collider.attachedRigidbody == null || collider.attachedRigidbody.isKinematic)
                continue;
            float distance = Vector2.Distance(new Vector2(collider.transform.position.x, collider.transform.position.y), new Vector2(transform.position.x, transform.position.y));
            // A body at the source's x and y has no direction to be pulled in.
            if (distance == 0)
                continue;
            float force = (G / distance / distance);
            // Multiplying by mass gives every body the same acceleration of G over distance
            // squared, e.g. G 1 at distance 2 gives 0.25.
            collider.attachedRigidbody.AddForce((transform.position - collider.transform.position).normalized * force * collider.attachedRigidbody.mass);
        }
    }
}
