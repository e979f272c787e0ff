/*
 * Converts viewport coordinates of the given camera into world points 10 units in front of it.
 */
using UnityEngine;

public class CameraUtil
{
    static Vector3 leftBottom = new Vector3(0, 0, 10);
    static Vector3 rightBottom = new Vector3(1, 0, 10);
    static Vector3 leftTop = new Vector3(0, 1, 10);
    static Vector3 rightTop = new Vector3(1, 1, 10);
    /// <summary>
    /// The array order is left-bottom, right-bottom, left-top, right-top, so indices 0 and 3 are
    /// opposite corners.
    /// </summary>
    public static Vector3[] ViewportToWorldRect(Camera camera)
    {
        return new Vector3[]
                {
                    camera.ViewportToWorldPoint(leftBottom),
                    camera.ViewportToWorldPoint(rightBottom),
                    camera.ViewportToWorldPoint(leftTop),
                    camera.ViewportToWorldPoint(rightTop),
                };
    }

    public static Vector3 ViewportToWorldPosition(Camera camera, Vector2 coord)
    {
        return camera.ViewportToWorldPoint(new Vector3(coord.x, coord.y, 10));
    }
}
