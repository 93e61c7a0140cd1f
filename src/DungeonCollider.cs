/*
 * Fires a one-shot callback when the main player's target object comes within one unit of this
 * object. SetStart arms it; Update then measures that distance every frame and disarms itself
 * before calling back.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
//靠近模型的
public class DungeonCollider : MonoBehaviour
{
    public delegate void Notify();
    //添加对象移动 模型
    private Notify m_NotifyCollider = null;
	private bool m_bStart  = false;
    private float dist ;

    private void Awake()
    {
        m_bStart = false;
        m_NotifyCollider = null;
    }

    /// <summary>
    /// Arming again replaces any earlier callback that has not fired yet.
    /// </summary>
    public void SetStart(Notify call_back)
    {
        m_NotifyCollider = call_back;
        m_bStart = true;
    }

    private void Update()
    {
       
        if(m_bStart && null!=Global.GetSingel().itfMianPlayer)
        {
            // itfObjTargrt  可以 给  想要临近的目标 在这里固定
            dist = (Global.GetSingel().itfMianPlayer.itfObjTarget.transform.position - this.transform.position).magnitude;
            if (dist < 1.0f)
            {
                // Disarming first means the callback runs once per SetStart, even if the player
                // stays in range.
                m_bStart = false;
                if (null != m_NotifyCollider)
                {
                    m_NotifyCollider();
                    m_NotifyCollider = null;
                }
            }
        }        
    }  
}
