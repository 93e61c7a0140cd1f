/// <summary>
/// 战场场景模式
/// </summary>
public class BattleScene : BaseScence
{
    public BattleScene()
    {
    }
    /// <summary>
    /// Empty; ScenceManager calls this right after it constructs the battle mode.
    /// </summary>
    public override void EnterScence()
    {
    }
    public override void LeaveScence()
    {
    }
}
