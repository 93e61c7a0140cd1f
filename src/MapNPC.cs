/*
 * Runs the camera move for a clickable map NPC. InitData must run first, since it stores the
 * camera root that InitSystem reads. InitSystem builds four camera points, from the camera's
 * position at that moment to a spot set by the CameraPos data, and reads the look angles from
 * CameraAngle. Each accepted click in OnPickedUp gives the camera root's NPCCameraCallBack either
 * the outward path or the same path reversed, and the two alternate. A random talk sound plays on
 * the outward move only.
 */
using UnityEngine;
using AnyPlay;

//有动态属性的物体
public class MapNPC : Entity
{
    /// <summary>
    /// Starts at -1, which matches no array index, so the first talk sound can be any entry.
    /// </summary>
    private int m_nLastTalkSoundIndex = -1;

    //动态属性
    private Property<eMapNPCDynPropert> m_dynPropert;

    /// <summary>
    /// Never created here, so it must be assigned through itfDataPropert before InitSystem reads
    /// CameraPos and CameraAngle from it.
    /// </summary>
    private Property<eMapNPCDataPropert> m_dataPropert;

    public Property<eMapNPCDynPropert> itfDynPropert { get { return m_dynPropert; } }

    public Property<eMapNPCDataPropert> itfDataPropert
    {
        get { return m_dataPropert; }
        set { m_dataPropert = value; }
    }

    /// <summary>
    /// 摄像机镜头的LookAt目标
    /// </summary>
    Vector3 m_vLookTarget;

    /// <summary>
    /// 摄像机原本看的方向
    /// </summary>
    Vector3 m_vOldLook;

    /// <summary>
    /// Set in InitData and cleared in Destory; InitSystem and OnPickedUp both read it.
    /// </summary>
    GameObject m_Camera3D;

    /// <summary>
    /// 镜头是否返回
    /// </summary>
    bool m_bReverse;

    /// <summary>
    /// 移动路径
    /// </summary>
    private Vector3[] m_aryCamPath;

    /// <summary>
    /// 动画完成后的回调，这里把摄像机设置回主角后面
    /// </summary>
    private NPCCameraCallBack m_CallBack;

    #region 移动路径相关变量

    /// <summary>
    /// The outward path is v1, v2, v3, v4: v1 is where the camera stood during InitSystem, v4 is
    /// the configured camera spot, and v2 and v3 are bent points between them.
    /// </summary>
    Vector3 v1;
    Vector3 v2;
    Vector3 v3;
    Vector3 v5;
    Vector3 v4;
    Vector3 v6;

    #endregion

    public override void InitData()
    {
        base.InitData();

        if (m_dynPropert == null)
        {
            m_dynPropert = new Property<eMapNPCDynPropert>();
        }

        itfEntityType = (System.Enum)eEntityType.E_ET_MAP_NPC;

        m_Camera3D = Global.GetSingel().itfObj3DCrameraRoot;
    }

    /// <summary>
    /// Each component of v1 - v2 is multiplied by the negative unit axis, so the result is v2 - v1.
    /// For example, v1 = (1,2,3) and v2 = (4,0,0) give (-3,2,3), which becomes (3,-2,-3).
    /// </summary>
    Vector3 VecMinus(Vector3 v1, Vector3 v2)
    {
        Vector3 vec = new Vector3(v1.x - v2.x, v1.y - v2.y, v1.z - v2.z);
        Vector3 vecX = vec.x * Vector3.left;
        Vector3 vecY = vec.y * Vector3.down;
        Vector3 vecZ = vec.z * Vector3.back;
        return vecX + vecY + vecZ;
    }

    /// <summary>
    /// A table point "x&y&z", '&'-separated like the map table's values; anything shorter gives
    /// zero.
    /// </summary>
    void AnalyzeCoord(string src, out Vector3 pos)
    {
        pos = Vector3.zero;
        string[] spilt = string.IsNullOrEmpty(src) ? new string[0] : src.Split('&');
        if (spilt.Length >= 3)
        {
            // Parts after the third are ignored, so "1&2&3&4" gives (1,2,3).
            pos = new Vector3(float.Parse(spilt[0]), float.Parse(spilt[1]), float.Parse(spilt[2]));
        }
    }

    public override void InitSystem(Entity entity)
    {

        // With no target object, no points are computed and the path fields keep their default of
        // zero.
        if (itfObjTarget != null)
        {
            v1 = m_Camera3D.transform.position;

            Vector3 tmpVector3;
            string s = m_dataPropert.ToString(eMapNPCDataPropert.CameraPos);
           
            AnalyzeCoord(s, out tmpVector3);

            // With vec = CameraPos - target, v4 = target + vec lands exactly on CameraPos.
            Vector3 vec = VecMinus(itfObjTarget.transform.position, tmpVector3);

            v4 = itfObjTarget.transform.position + vec;

            s = m_dataPropert.ToString(eMapNPCDataPropert.CameraAngle);
            AnalyzeCoord(s, out tmpVector3);
            m_vLookTarget = tmpVector3;

            // This weights v1 twice as much as v4, which puts v2 one third of the way along. With
            // v1 = (0,0,0) and v4 = (3,0,0), v2 = (1,0,0) before the offset. The offset then moves
            // it one unit along the target's forward and half a unit up.
            v2 = (v1 + 0.5f * v4) / 1.5f;
            v2 += itfObjTarget.transform.forward + itfObjTarget.transform.up * 0.5f;
            // This puts v3 two thirds of the way from v1 to v4, then pushes it further forward
            // (1.5) than v2.
            v3 = (v1 + 2 * v4) / 3;
            v3 += itfObjTarget.transform.forward * 1.5f + itfObjTarget.transform.up * 0.5f;

            // Saved only once here, so the return move restores the angles from initialisation,
            // not the angles at the time of the click.
            m_vOldLook = m_Camera3D.transform.eulerAngles;

            m_bReverse = false;
        }



        base.InitSystem(entity);

        BaseSystem io_sys = null;

        //属性显示系统
        io_sys = new PropertyViewEntitySys();
        if (io_sys != null && io_sys.InitData((System.Enum)eEntitySys.E_ES_PROPERTYVIEW, this))
        {
            itfSysMgr.AddSystem(io_sys);
        }
        else { }

        //特效
        io_sys = new EffectEntitySys();
        if (io_sys != null && io_sys.InitData((System.Enum)eEntitySys.E_ES_EFFECT, this))
        {
            itfSysMgr.AddSystem(io_sys);
        }
        else { }

        //实体管理器加载完所有系统的时候，
        itfSysMgr.BackInit();
    }

    /// <summary>
    /// Called on every click before SetParams, so the array order always matches the current
    /// direction.
    /// </summary>
    private void SetPath()
    {

        if (m_bReverse)
        {
            m_aryCamPath = new Vector3[] { v4, v3, v2, v1 };
        }
        else
        {
            m_aryCamPath = new Vector3[] { v1, v2, v3, v4 };
        }
    }

    public override void OnPickedUp()
    {
        m_CallBack = m_Camera3D.GetComponent<NPCCameraCallBack>();

        // While the NPC dialog panel exists, clicks are ignored entirely and the direction flag
        // stays as it is.
        BasePanel panel_dialog = GuiManager.GetSingel().GetBasePanel("NPCDialogPanel");
        if (panel_dialog != null)
        {
            return;
        }

        // A click during a running move is dropped, so the flag cannot flip halfway through a
        // move.
        if (m_CallBack != null && !(m_CallBack.m_bRuning))
        {
            SetPath();

            //m_bReverse为false的时候表示摄像机正在使用LookAt
            if (!m_bReverse)
            {
                GuiManager.GetSingel().ShowPanelObj("MainPanel", m_bReverse, true, true);

                if (!m_bReverse)
                {
                    string[] vecSound = itfDataPropert.ToMultiString(eMapNPCDataPropert.RandTalkSound, "&");

                    if (vecSound != null)
                    {
                        int nLen = vecSound.Length;

                        int nRand = 0;

                        nRand = Random.Range(0, nLen);

                        // With more than one sound, the draw repeats until it differs from the
                        // last one. With three sounds and a last index of 1, only 0 or 2 is
                        // accepted. A single sound always gives index 0.
                        if (nLen > 1)
                        {
                            while (nRand == m_nLastTalkSoundIndex)
                            {
                                nRand = Random.Range(0, nLen);
                            }
                        }

                        m_nLastTalkSoundIndex = nRand;
                        AudioManager.GetSingel().PlaySound(vecSound[nRand], false);
                    }
                    
                }
            }

            // The outward move looks at CameraAngle and the return restores the saved angles;
            // the flag flips after each accepted click so clicks alternate between the two.
            m_CallBack.SetParams(this, m_aryCamPath, 15f, m_bReverse ? m_vOldLook : m_vLookTarget, m_bReverse);
            m_bReverse = !m_bReverse;
        }

    }

    /// <summary>
    /// The entity object is destroyed first, then Destory clears the camera reference.
    /// </summary>
    public override void OnDead()
    {
        base.OnDead();

        EntityManager.DestoryEntityObject(this);

        Destory();
    }

    public override void Destory()
    {
        base.Destory();

        m_Camera3D = null;
    }
}
