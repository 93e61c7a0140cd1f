/*
 * Base for UI panels: a reconnection flag (default false), an open-animation flag (default true),
 * and empty virtual hooks that subclasses override.
 */
using UnityEngine;

public class BasePanel : MonoBehaviour
{
    private bool m_bReConnitonOnSelf = false;        //是否需要断线重连
    public bool itfReConnitonOnSelf { get { return m_bReConnitonOnSelf; } set { m_bReConnitonOnSelf = value;} }

    private bool m_bNeedInitEff = true;//是否开启面板动画
    public bool itfNeedInitEff { get { return m_bNeedInitEff; } set { m_bNeedInitEff = value; } }

    public virtual void OnInit()
    {

    }
    public virtual void OnReConnection()
    {

    }

    public virtual void OpenTitel(int nTitelIndex)
    {

    }

 
}
