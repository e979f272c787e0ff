using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 動作の基底クラス
/// </summary>
public abstract class Node : MonoBehaviour
{
    /// <summary>
    /// 管理ノード
    /// </summary>
    protected NodeManager nodeManager = null;

    /// <summary>
    /// 親のノード
    /// </summary>
    Node parentNode = null;

    /// <summary>
    /// 子ノードのリスト
    /// </summary>
    protected List<Node> childNodes = new List<Node>();

    /// <summary>
    /// ノードの動作を記述
    /// </summary>
    public abstract void DoNode();

    /// <summary>
    /// ノードを終了する
    /// </summary>
    public void EndNode()
    {
        if (parentNode != null)
        {
            parentNode.OnEndChildNode(this);
        }
        // Removes only this component; the GameObject stays. The parent is told before the
        // destroy.
        Destroy(this);
    }

    /// <summary>
    /// 子ノードを追加
    /// </summary>
    /// <param name="nodePrefab"></param>
	public void AddChildNode(GameObject nodePrefab)
	{
		GameObject childObj = Instantiate(nodePrefab) as GameObject;
		childObj.transform.parent = transform;
		// The prefab must carry a Node component on its root.
		Node childNode = childObj.GetComponent<Node>();
		childNode.parentNode = this;
		// Direct children of a NodeManager get it as their manager. Deeper nodes inherit their
		// parent's manager.
		childNode.nodeManager = this is NodeManager ? (NodeManager)this : nodeManager;
		childNodes.Add(childNode);
	}

    public void RemoveChildNode(Node node)
    {
        childNodes.Remove(node);
        // Unlike EndNode, this destroys the child's whole GameObject.
        Destroy(node.gameObject);
    }

    /// <summary>
    /// 全てのノードを削除
    /// </summary>
    public void RemoveAllChildNode()
    {
        // Destroy is deferred to the end of the frame, so the list can be cleared safely right
        // after the loop.
        foreach (Node node in this.childNodes)
        {
            Destroy(node.gameObject);
        }
        childNodes.Clear();
    }

    /// <summary>
    ///  子ノードが終了したときのメソッド
    /// </summary>
    /// <param name="node">終了した子ノード</param>
    protected virtual void OnEndChildNode(Node node)
    {
    }
}
