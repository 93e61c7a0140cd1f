/*
 * Moves the object along a cubic Bezier through four control points, over a time derived from path
 * length and speed, while easing its Euler angles toward a target. Begin checks the input, stores
 * the state and enables the component. Update advances the position each frame; past the end it
 * snaps to the last point, disables itself and fires Finish. LateUpdate turns the object while it
 * moves.
 */
using UnityEngine;

/// <summary>
/// 曲线类移动
/// </summary>
public class CurveMotion : MonoBehaviour 
{
    //回调
    public delegate void CallBack();

    //开始跳变时间
    private const float g_fTimeBegin = 0.14f;
    //停止跳变时间
    private const float g_fTimeEnd = 0.05f;

    //结束回调函数
    public CallBack Finish;

    #region 变量
    //移动速度
    private float m_fSpeed;
    //时间
    public float m_fTime;
    //朝向点
    private Vector3 m_vLookTarget;
    //曲线路径
    private Vector3[] m_aryPath;
    //已移动时间
    private float m_fElapsed;
    //百分比
    private float m_fPercent;
    //计时
    private float m_fTmpTime;
    //行动标志
    private bool m_bStart;
    #endregion

    #region 函数
    //开始曲线移动
    public void Begin(bool reverse, Vector3[] path, Vector3 look, float speed, CallBack call = null)
    {
        //检查数据合法性
        if (path.Length != 4)
        {
            // A path that does not have exactly four points disables the component and leaves the
            // previous state untouched.
            enabled = false;
            return;
        }

        // Reverse picks the shorter 0.05 s smoothing time for the rotation; otherwise it uses 0.14
        // s.
        if (reverse)
        {
            m_fTmpTime = g_fTimeEnd;
        }
        else
        {
            m_fTmpTime = g_fTimeBegin;
        }

        Finish = call;

        m_fSpeed = speed;
        m_vLookTarget = look;
        m_fElapsed = 0;
        m_aryPath = path;
        //计算距离
        float fDistance = iTween.PathLength(path);
        //计算时间
        m_fTime = fDistance / m_fSpeed;
        //开始
        m_bStart = true;
        //生效
        enabled = true;
    }

    //获得轨迹曲线上的一点
    Vector3 GetPoint(float t)
    {
        // Cubic Bernstein weights: t=0 returns P0, t=1 returns P3, and t=0.5 weights the four
        // points 1/8, 3/8, 3/8, 1/8.
        return m_aryPath[0] * (1.0f - t) * (1.0f - t) * (1.0f - t) + //P0
                3.0f * m_aryPath[1] * t * (1.0f - t) * (1.0f - t) + //P1 系数3
                3.0f * m_aryPath[2] * t * t * (1.0f - t) + //P2 系数3
                m_aryPath[3] * t * t * t;//P3 
    }

    #region 插值调用
    void Update()
    {
        //开始移动后
        if (m_bStart)
        {
            //逐步累加时间
            m_fElapsed += Time.deltaTime;
            //计算曲线百分比
            m_fPercent = m_fElapsed / m_fTime;
            //曲线移动到尽头，结束移动
            if (m_fPercent > 1)
            {
                transform.position = GetPoint(1);
                enabled = false;
                m_bStart = false;
                // Finish is cleared before it is invoked, so a callback that calls Begin again
                // keeps the Finish it just set.
                CallBack call = Finish;
                Finish = null;
                if (call != null)
                {
                    call();
                }
            }
            else
            {
                //设置对象坐标
                transform.position = GetPoint(m_fPercent);
            }
        }
    }

    void LateUpdate()
    {
        //移动过程中逐步旋转对象
        if (m_bStart)
        {
            Vector3[] vAry = new Vector3[4];
            //当前角度，目标角度，当前速度
            vAry[0] = transform.eulerAngles;
            vAry[1] = m_vLookTarget;
            //逐步旋转对象
            vAry[3].x = Mathf.SmoothDampAngle(vAry[0].x, vAry[1].x, ref vAry[2].x, m_fTmpTime);
            vAry[3].y = Mathf.SmoothDampAngle(vAry[0].y, vAry[1].y, ref vAry[2].y, m_fTmpTime);
            vAry[3].z = Mathf.SmoothDampAngle(vAry[0].z, vAry[1].z, ref vAry[2].z, m_fTmpTime);
            transform.eulerAngles = vAry[3];
        }
    }
    #endregion
    #endregion

}
