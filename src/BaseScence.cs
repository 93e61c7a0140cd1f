using UnityEngine;
/// <summary>
/// 场景管理
/// </summary>
public class BaseScence
{
    /// <summary>
    /// Base scene with no-op hooks; subclasses override only what they need.
    /// </summary>
    public BaseScence()
    {
    }
    //进入界面
    public virtual void EnterScence()
    {
    }
    //离开界面
    public virtual void LeaveScence()
    {
    }
}
