/*
 * Counts elapsed frame time, and once it passes delay, activates target and removes only this
 * component, leaving the object alive.
 */
using UnityEngine;

public class Activator : MonoBehaviour
{
    public GameObject target;
    public float delay;

    float delayCount = 0;
    void Update()
    {
        delayCount += Time.deltaTime;
        if (delayCount > delay)
        {
            target.SetActive(true);
            Destroy(this);
        }
    }
}
