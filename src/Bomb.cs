/*
 * Flies the bomb along a parabola from its spawn point to a point 60% across the face camera's
 * view, then explodes once. Start solves for the initial velocity that makes the constant gravity
 * vector land the bomb there after trackDuration. Update advances time, clamps it at the end and
 * triggers Explode. Explode spawns the effect and damages the Uni on the rigidbody of each
 * Target-tagged collider within radius 100. It then schedules Elase through a PausableInvoker,
 * which destroys the object a second later.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    private static int BOMB_DAMAGE = 50;
    private static float SCORE_RATE = 1;

    public GameObject explosionEffect;
    public float trackDuration = 0.5f;

    public Vector3 gravity = new Vector3(5, 0, 0);

    private float spendTime = 0;
    private Vector3 startPos;
    private Vector3 initVel;

    private bool isExploded = false;


    void Start()
    {
        spendTime = 0;
        startPos = transform.position;
        Vector3 angleTarget = new Vector3(Globals.sharedInstance.faceCamera.ViewportToWorldPoint(new Vector3(0.6f, 0)).x, 0, Constants.StandardZ-1);
        // From p = start + v t + g t²/2 at t = trackDuration; e.g. 1 unit away over 0.5 s with
        // gravity x 5 gives vx = 2 - 1.25 = 0.75.
        initVel = (angleTarget - startPos) / trackDuration - gravity * trackDuration / 2;
    }

    void Update()
    {
        spendTime += Time.deltaTime;
        if (spendTime > trackDuration)
        {
            spendTime = trackDuration;
            if (!isExploded)
            {
                Explode();
            }
        }
        UpdateTrackPos(spendTime / trackDuration);
    }

    private void UpdateTrackPos(float normalized)
    {
        float t = normalized * trackDuration;
        transform.position = startPos + gravity * t * t / 2 + initVel * t;

    }

    private void Explode()
    {
        isExploded = true;
        GameObject effect = Instantiate(explosionEffect) as GameObject;
        effect.transform.parent = transform.parent;
        effect.transform.position = new Vector3(0,0,Constants.EffectZ);
        effect.layer = LayerMask.NameToLayer("Bullet");

        Collider[] colliders = Physics.OverlapSphere(transform.position, 100);
        foreach (Collider collider in colliders)
        {
            if (collider.tag == "Target")
            {
                Uni uni = collider.attachedRigidbody.GetComponent<Uni>();
                if (uni != null)
                {
                    uni.Damage(BOMB_DAMAGE, SCORE_RATE, 2, true);
                }
            }
        }

        gameObject.AddComponent<PausableInvoker>().Invoke(Elase, 1);
    }
    public void Elase()
    {
        Destroy(gameObject);
    }

}
