using UnityEngine;

/// <summary>
/// ノードの管理をする抽象クラス
/// </summary>
public abstract class NodeManager : Node
{
    /// <summary>
    /// ノード群
    /// </summary>
    public GameObject[] nodes;

    /// <summary>
    /// 現在のノード番号
    /// </summary>
    private int childNodeIndex = 0;

    /// <summary>
    /// ノードの動作
    /// </summary>
    public override void DoNode()
    {
        // 子ノードの最初から
        childNodes[0].DoNode();
    }

    /// <summary>
    /// ノード群から選んで次のノードを作成
    /// </summary>
    /// <param name="index"></param>
    public void ChangeNode(int index)
    {
        // Leaves the new node as the only entry in childNodes, so DoNode's childNodes[0] is that
        // node.
        RemoveAllChildNode();
        childNodeIndex = index;
        // index must be below nodes.Length. NextNode on the last node goes past the end.
        AddChildNode(nodes[index]);
    }

    /// <summary>
    /// ノード群から選んで次のノードを作成
    /// </summary>
    public void NextNode()
    {
        ChangeNode(childNodeIndex + 1);
    }
}
