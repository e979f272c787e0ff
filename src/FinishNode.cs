/*
 * A node that does nothing per frame and advances the node manager after duration seconds.
 */
using UnityEngine;

public class FinishNode : Node
{
    public float duration = 1.5f;

    private void Start()
    {
        Invoke("NextNode", duration);
    }

    public override void DoNode()
    {
    }

    private void NextNode()
    {
        nodeManager.NextNode();
    }
}
