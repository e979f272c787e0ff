using UnityEngine;

/// <summary>
/// Notes where each child object stands at Start and puts them back on Reset.
/// </summary>
public class SceneController : MonoBehaviour
{
    /// <summary>
    /// Set by Reset; cleared once a child moves away from its noted place.
    /// </summary>
    public static bool resetted = false;

    private Transform[] children;
    private Vector3[] positions;
    private Quaternion[] rotations;

    void Start()
    {
        resetted = false;
        children = new Transform[transform.childCount];
        positions = new Vector3[children.Length];
        rotations = new Quaternion[children.Length];
        for (int i = 0; i < children.Length; i++)
        {
            children[i] = transform.GetChild(i);
            positions[i] = children[i].localPosition;
            rotations[i] = children[i].localRotation;
        }
    }

    void Update()
    {
        for (int i = 0; i < children.Length; i++)
        {
            if (children[i].localPosition != positions[i] || children[i].localRotation != rotations[i])
            {
                resetted = false;
            }
        }
    }

    public void Reset()
    {
        for (int i = 0; i < children.Length; i++)
        {
            children[i].localPosition = positions[i];
            children[i].localRotation = rotations[i];
        }
        resetted = true;
    }
}
