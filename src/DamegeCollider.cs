/*
 * Builds a trigger box that covers the leftmost deadline fraction of the face camera's view at
 * standard depth. Any Uni with life left that enters or stays in the box damages the level by its
 * attack power and is then dealt int.MaxValue damage. With display set, a translucent cube without
 * a collider shows the zone.
 */
using UnityEngine;

public class DamegeCollider : MonoBehaviour
{
    public GameLevel level;
    public bool display = false;

    public float deadline = 0.3f;

    // Use this for initialization
    void Start()
    {
        Camera camera = Globals.sharedInstance.faceCamera;
        BoxCollider collider = gameObject.AddComponent<BoxCollider>();
        collider.isTrigger = true;

        Vector3 leftBottom = camera.ViewportToWorldPoint(new Vector3(0, 0, Constants.StandardZ));
        Vector3 rightTop = camera.ViewportToWorldPoint(new Vector3(deadline, 1, Constants.StandardZ));
        // Left-bottom minus right-top gives negative sides; in size they span deadline of the
        // view's width and its full height, e.g. 0.3 of the width.
        transform.localScale = new Vector3(leftBottom.x - rightTop.x, leftBottom.y - rightTop.y, 1);
        transform.position = (Vector3.Lerp(leftBottom, rightTop, 0.5f));

        if (display)
        {
            GameObject planeObj = GameObject.CreatePrimitive(PrimitiveType.Cube);
            planeObj.layer = LayerMask.NameToLayer("Face");
            planeObj.transform.parent = transform;
            planeObj.transform.localPosition = new Vector3(0, 0, 0);
            planeObj.transform.localScale = new Vector3(1, 1, 0.1f);
            Material mat = new Material(Shader.Find("Transparent/VertexLit"));
            mat.color = new Color(1, 1, 1, 0.2f);
            planeObj.renderer.sharedMaterial = mat;
            Destroy(planeObj.collider);
        }
    }

    void OnInvasionUni(Uni uni)
    {
        // The life check keeps a Uni that is already down from hurting the level again on every
        // OnTriggerStay.
        if (uni != null && uni.GetRemainLife() > 0)
        {
            float power = uni.GetAttackPower();
            level.Damege(power);
            uni.Damage(int.MaxValue, 0, 1.5f, true);
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        Uni uni = collider.attachedRigidbody.GetComponentInChildren<Uni>();
        OnInvasionUni(uni);
    }

    void OnTriggerStay(Collider collider)
    {
        Uni uni = collider.attachedRigidbody.GetComponentInChildren<Uni>();
        OnInvasionUni(uni);
    }
}
