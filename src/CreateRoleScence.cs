/*
 * Character creation mode for ScenceManager; its constructor and its enter and leave hooks do
 * nothing.
 */
using UnityEngine;
/// <summary>
/// 创建角色模式
/// </summary>
public class CreateRoleScence : BaseScence
{
    #region 构造
    public CreateRoleScence()
    {

    }
    #endregion 
    public override void EnterScence()
    {

    }
    public override void LeaveScence()
    {

    }

}
