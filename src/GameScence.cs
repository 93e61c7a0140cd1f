/*
 * In-game mode for ScenceManager; constructing, entering and leaving it do nothing.
 */
using UnityEngine;
/// <summary>
/// 游戏界面
/// </summary>
public class GameScence : BaseScence
{
    public GameScence() 
    {
    }
    public override void EnterScence()
    {       
    }
    public override void LeaveScence()
    {
    }
}
