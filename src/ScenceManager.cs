using System;

/// <summary>
/// 场景管理
/// </summary>
public class ScenceManager
{
    /// <summary>
    /// Holds the active mode; replaced on every Type assignment.
    /// </summary>
    private BaseScence m_BaseSence = null; //基本界面
    private eScenceType m_Type;

    
    private static ScenceManager g_Mgr = null;
    /// <summary>
    /// 单件模式获取场景管理类
    /// </summary>
    /// <returns></returns>
    public static ScenceManager GetSingel()
    {
        if (g_Mgr == null)
        {
            g_Mgr = new ScenceManager();
        }
        return g_Mgr;
    }
    /// <summary>
    /// 场景类型
    /// </summary>
    public eScenceType Type
    {
        get { return m_Type; }
        // Assigning Type always leaves the current mode and builds a fresh one, even for the same
        // value. The stored m_Type is updated here, so the getter reflects it. An
        // unknown value leaves no active mode.
        set
        {
            if (m_BaseSence != null)
            {
                m_BaseSence.LeaveScence();   
            }
            m_BaseSence = null;
            m_Type = value;
            switch (value)
            {
                case eScenceType.E_SCENCE_T_LOGIN:   //登录状态
                    m_BaseSence = new LoginScence();
                    break;
                case eScenceType.E_SCENCE_T_CREATEROLE:  //创建角色
                    m_BaseSence = new CreateRoleScence();
                    break;
                case eScenceType.E_SCENCE_T_SELECTEROLE:
                    m_BaseSence = new SelectRoleScence();
                    break;
                case eScenceType.E_SCENCE_T_GAME:        //游戏界面
                    m_BaseSence = new GameScence();
                    break;
                case eScenceType.E_SCENCE_T_BATTEL:
                    m_BaseSence = new BattleScene();
                    break;
                default:
                    break;
            }
            if (m_BaseSence != null)
            {
                m_BaseSence.EnterScence();
            }
        }
    }
    /// <summary>
    /// Leaves the current mode before dropping the singleton; the next GetSingel starts with no
    /// mode.
    /// </summary>
    public void Destory()
    {
        if (m_BaseSence != null)
        {
            m_BaseSence.LeaveScence();
        }
        g_Mgr = null;
    }
}
