/// <summary>
/// Node indices of GameLevel.nodes.
/// </summary>
public static class NodeType
{
    public static int Play = 1;
}
