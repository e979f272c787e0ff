/// <summary>
/// Level indices of GameManager.levels.
/// </summary>
public static class Level
{
    public static int Game = 3;
}
