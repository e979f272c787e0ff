/*
 * Runs one action after delay seconds of accumulated Time.deltaTime and then removes itself, so a
 * zero time scale halts the countdown; it waits until Invoke supplies an action.
 */
using UnityEngine;

public class PausableInvoker : MonoBehaviour
{
    float spendTime = 0;
    float delay;
    System.Action action;
    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        spendTime += Time.deltaTime;
        if (action != null && spendTime > delay)
        {
            action();
            Destroy(this);
        }
    }

    public void Invoke(System.Action action, float delay)
    {
        this.action = action;
        this.delay = delay;
        spendTime = 0;
    }
}
