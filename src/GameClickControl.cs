/// <summary>
/// Lazily created shared holder of a seed id and count, and of the gameClick flag that callbacks
/// reset to true.
/// </summary>
public class GameClickControl //按钮点击控制类
{
    public int seedId;
    public int seedNum;


    private static GameClickControl instance;

    public static GameClickControl GetGameClick()
    {
        if (instance == null)
        {
            instance = new GameClickControl();
        }
        return instance;
    }

    public bool gameClick = true;
}
