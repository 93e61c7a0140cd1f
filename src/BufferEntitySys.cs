/*
 * Keeps the list of status effects ("buffers") on one entity, each built from a config row whose
 * script string names a public method of this class plus its arguments. CreateBuffer parses that
 * string, merges the new entry into same-group entries or appends it with bound visual effects,
 * and the three frame phases then call the named methods by reflection. PerOnTimer runs types 3, 4
 * and 5 and rebuilds property bonuses, OnTimer runs types 1 and 2, and BackOnTimer ages timers and
 * removes finished entries. Property buffers add into a name-keyed dictionary read through
 * CalculatePropertBufferAdd, and control buffers OR bits into a shared mask. CalculateAttack turns
 * an attack into hit, block, crit, absorb and reflect results and applies them through
 * EntityManager and attack events. InitData must run before any other call, and BackInit after the
 * sibling systems exist.
 */
using System.Collections.Generic;
using System;
using System.Reflection;
using UnityEngine;
using AnyPlay;

/// <summary>
/// 实体Buff系统
/// </summary>
public class BufferEntitySys : BaseSystem
{
    /// <summary>
    /// Entries are removed only through DestoryBuffer, which also undoes their mask bits, effects
    /// and property flag; removing an entry directly from the list would leave those behind.
    /// </summary>
    private List<tagBufferData> m_listBufferData;                           // 存放所有buffer数据列表
    /// <summary>
    /// A plain OR of the nCtlStates bits of every active control buffer. There is no per-bit count,
    /// so when two buffers share a bit, destroying either one clears it for both.
    /// </summary>
    private int m_nCtlStatesMask;                                          // 移动控制状态掩码
    /// <summary>
    /// Set whenever a type-0 (property) buffer is created or destroyed. RunPropertBuffer reads it
    /// in the next PerOnTimer, rebuilds all bonuses and resets it to false.
    /// </summary>
    public bool m_bNeedCalculatePpt;//是否需要重新计算动态属性
    /// <summary>
    /// The four sibling systems are fetched in BackInit and may stay null if the entity lacks them,
    /// so every use below is guarded.
    /// </summary>
    private EffectEntitySys m_sysEff;
    private SkillEntitySys m_sysSkill;
    private MoveEntitySys m_sysMove;
    private StatesEntitySys m_sysStates;
    /// <summary>
    /// Keyed by property name. Each entry holds a flat total and a summed percent. The dictionary
    /// is cleared and rebuilt from every type-0 buffer on each recalculation, so it is never
    /// patched in place.
    /// </summary>
    private Dictionary<string,tagAddPropert>    m_dicPropertBufferAdd;          // 属性 buffer加成
    //----------------------------------------------------------------------
    // big layer
    //--------------------------------------------------------------------
    #region big layer

    /// <summary>
    /// 添加移动控制状态
    /// </summary>
    /// <param name="nMask"></param>
    public void AddCtlStatesMask(int nMask)
    {
        // Bits are only ever added here. For example, a mask of 1 followed by AddCtlStatesMask(4)
        // gives 5.
        m_nCtlStatesMask |= nMask;
    }

    /// <summary>
    /// 删除移动控制状态
    /// </summary>
    /// <param name="nMask"></param>
    public void DestoryCtlStatesMask(int nMask)
    {
        // Clears every bit set in nMask and leaves the others. For example, a mask of 5 with nMask
        // 1 gives 4.
        m_nCtlStatesMask &= ~nMask;
    }

    /// <summary>
    /// 清除移动控制状态
    /// </summary>
    public void ClearCtlStatesMask()
    {
        // Used by Clear. It drops all control bits without touching the buffers that set them.
        m_nCtlStatesMask = 0;
    }

    /// <summary>
    /// 是否存在控制状态
    /// </summary>
    /// <param name="eCtlType"></param>
    /// <returns></returns>
    public bool IsCtlStatesExits( eBufferCtlStates eCtlType )
    {
        // True if any bit of the enum value is set in the mask. For a multi-bit enum value, one
        // matching bit is enough.
        return ((m_nCtlStatesMask & (int)eCtlType) > 0) ? true : false;
    }

    #endregion

    //----------------------------------------------------------------------
    // Runtime layer
    //----------------------------------------------------------------------
    #region Runtime layer

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="eSysType"></param>
    /// <param name="entity"></param>
    /// <returns></returns>
    override public bool InitData(System.Enum eSysType, Entity entity)
    {
        // The containers are created only when null, so a second InitData keeps the existing
        // buffers. Clear is the way to empty them.
        base.InitData(eSysType, entity);

        if (m_listBufferData == null)
        {
            m_listBufferData = new List<tagBufferData>();
        }
        if (m_dicPropertBufferAdd == null)
        {
            m_dicPropertBufferAdd = new Dictionary<string, tagAddPropert>();
        }

        return true;
    }

    /// <summary>
    /// 所有其他系统都初始化完毕后，初始化其他系统
    /// </summary>
    override public void BackInit()
    {
        // Called once all systems of the entity are created. Each lookup is cast with as, so a
        // system of the wrong type leaves the field null instead of throwing.
        if (m_sysEff == null)
        {
            m_sysEff = base.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_EFFECT) as EffectEntitySys;
        }
        if (m_sysSkill == null)
        {
            m_sysSkill = base.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
        }
        if (m_sysMove == null)
        {
            m_sysMove = base.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
        }
        if ( m_sysStates == null )
        {
            m_sysStates = base.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_STATES) as StatesEntitySys;
        } 
    }

    /// <summary>
    /// 实体死亡时处理
    /// </summary>
    override public void OnEntityDead()
    {
    }

    /// <summary>
    /// 销毁系统数据
    /// </summary>
    override public void Destory()
    {
        base.Destory();

        Clear();
    }

    /// <summary>
    /// 断线重连处理
    /// </summary>
    override public void OnReConnection()
    {
        
    }

    /// <summary>
    /// 如果实体之前为在线状态，在重新断线重连时，
    /// 由于逻辑主循环已经停了，所以这里强制执行一遍各个更新方法
    /// </summary>
    public void RunForcedOnLinkPlayer()
    {
        // Runs the same three phases in the same order as a normal frame, so scripts run, property
        // bonuses are rebuilt and timers age before expired buffers are dropped.
        PerOnTimer();
        OnTimer();
        BackOnTimer();
    }

    //----------------------------------------
    // 逻辑循环处理
    //----------------------------------------

    /// <summary>
    /// 逻辑主循环之前更新
    /// </summary>
    override public void PerOnTimer()
    {
        // Taunt, BKB and absorb buffers run before the property rebuild and before the attack and
        // control buffers of OnTimer, so a BKB or absorb entry is already in place when this
        // frame's attacks run.
        RunOtherBuffer();
        RunPropertBuffer();
    }

    /// <summary>
    /// 逻辑主循环更新方法
    /// </summary>
    override public void OnTimer()
    {
        // Attack (type 1) and control (type 2) buffers run here, between the pre and post phases.
        RunAttackAndCtrlBuffer();
    }

    /// <summary>
    /// 逻辑循环之后轮询
    /// </summary>
    override public void BackOnTimer()
    {
        // Ageing and removal run last in the frame, so a buffer created this frame gets one script
        // run before it can expire. A Once buffer is removed right after that run.
        UpdateBufferTimeData();
    }

    /// <summary>
    /// 清理系统数据
    /// </summary>
    public void Clear()
    {
        // Goes through DestoryBuffer for each entry, so effects are destroyed and per-buffer side
        // effects such as the taunt-end event still happen before the bookkeeping below is reset.
        DestoryAllBuffer();

        m_dicPropertBufferAdd.Clear();
        m_bNeedCalculatePpt = false;
        ClearCtlStatesMask();
        // Bit 4 buffers slow the move animation. Resetting it to 1 here makes sure no slowdown
        // outlives the cleared buffers.
        if ( m_sysStates != null )
        {
            m_sysStates.SetEntityMoveAniSpeed(1.0f);           
        }
    }

    /// <summary>
    /// 销毁所有buffer
    /// </summary>
    public void DestoryAllBuffer()
    {
        if ( m_listBufferData != null )
        {
            // DestoryBuffer removes the entry it is given from the list, so taking index 0 each
            // pass empties the list. A foreach would fail because the list changes while it is
            // read.
            while ( m_listBufferData.Count > 0 )
            {
                DestoryBuffer(m_listBufferData[0]);
            }
        }
    }

    /// <summary>
    /// 执行属性buffer
    /// </summary>
    public void RunPropertBuffer()
    {
        // The flag is cleared before the rebuild. A buffer created or destroyed during the rebuild
        // would set it again and be handled on the next frame.
        if (m_bNeedCalculatePpt == true)
        {
            m_bNeedCalculatePpt = false;
            _CalculatePropertBufferAdd();
            // After the bonus dictionary is rebuilt, the entity recomputes its full stats, which
            // presumably read the bonuses back through CalculatePropertBufferAdd. The recomputed
            // HP is then pushed to EntityManager. Entities of any other type only get the
            // dictionary rebuild.
            if (base.itfEntity.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
            {
                (base.itfEntity as Player).CalculateAllData( false );
                // The HP value is read after CalculateAllData, so a change in max HP or related
                // stats shows up in the HP set here.
                Int32 nNewVal = (base.itfEntity as Player).itfDynPropert.ToInt(ePlayerDynPropert.HP);
                EntityManager.GetSingel().SetEntityHp(base.itfEntity, nNewVal);
            }
            else if ( base.itfEntity.itfEntityType.Equals( eEntityType.E_ET_NPC ))
            {
                (base.itfEntity as NPC).CalculateAllData();
                Int32 nNewVal = (base.itfEntity as NPC).itfDynPropert.ToInt(eNpcDynPropert.HP);
                EntityManager.GetSingel().SetEntityHp(base.itfEntity, nNewVal);
            }
            else if (base.itfEntity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
            {
                (base.itfEntity as Monster).CalculateAllData();
                Int32 nNewVal = (base.itfEntity as Monster).itfDynPropert.ToInt(eMonsterDynPropert.HP);
                EntityManager.GetSingel().SetEntityHp(base.itfEntity, nNewVal);
            }
        }
    }

    /// <summary>
    /// 执行非计算属性与控制状态类型buffer
    /// </summary>
    public void RunOtherBuffer()
    {
        if ( m_listBufferData != null )
        {
            // The count is read once before the loop, so entries added by a script during the loop
            // are not visited until the next frame.
            int nCount = m_listBufferData.Count;
            if ( nCount == 0 )
            {
                return;
            }
            tagBufferData tmpData = null;
            for ( int i = 0; i != nCount; ++i )
            {
                tmpData = m_listBufferData[i];
                // Only types 3, 4 and 5 run here. Types 1 and 2 run in OnTimer, and type 0 runs
                // only inside _CalculatePropertBufferAdd.
                if ( tmpData.pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 3 || tmpData.pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 4 || tmpData.pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 5 )
                {
                    RunScript(ref tmpData);
                }
            }
        }
    }


    /// <summary>
    /// 执行攻击与控制类型buffer
    /// </summary>
    public void RunAttackAndCtrlBuffer()
    {
        if ( m_listBufferData != null )
        {
            // The count is read once before the loop, as in RunOtherBuffer.
            int nCount = m_listBufferData.Count;
            if ( nCount == 0 )
            {
                return;
            }
            tagBufferData tmpData = null;
            for ( int i = 0; i != nCount; ++i )
            {
                tmpData = m_listBufferData[i];
                // Attack buffers (type 1) and control buffers (type 2) run once per frame, subject
                // to the style and timer gates in RunScript.
                if (tmpData.pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 1 || tmpData.pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 2)
                {
                    RunScript(ref tmpData);
                }
            }
        }
    }

    /// <summary>
    /// 获得相同groupId且方法名相同的数据
    /// </summary>
    /// <param name="strMethdName"></param>
    /// <param name="nGroupId"></param>
    public List<tagBufferData> GetEqualsGroupAndMethodBuffer( string strMethdName, int nGroupId )
    {
        if ( m_listBufferData != null )
        {
            // Matches on the same E_BDPT1_ID value and the same script method name, so two configs
            // with the same group but different scripts are kept side by side. It returns an empty
            // list when nothing matches, and null only before InitData.
            return m_listBufferData.FindAll(delegate (tagBufferData child)
            {
                return (child.pptData.ToInt(eBufferDataPropert.E_BDPT1_ID) == nGroupId && child.strMethodName.CompareTo(strMethdName) == 0);
            });
        }
        return null;
    }

    /// <summary>
    /// 创建buffer
    /// </summary>
    /// <param name="nId"></param>
    public void CreateBuffer(int nId, tagSkillAttackData attackData)
    {
        if ( DataManager.GetSingel().itfBufferDataPropert != null )
        {
            // While any type-4 buffer is active, every new buffer, harmful or not, is dropped
            // before its config is even looked up.
            if (GetBKBBuffer() != null)//有黑皇杖效果的Buffer
            {
                //不执行任何Buff
                return;
            }
            // The config row is shared, and tmpBuffer keeps a reference to it. Per-instance values
            // such as duration and strength live in objParameteies, which AnalyzeScript builds
            // fresh for each creation.
            Property<eBufferDataPropert> pptData = DataManager.GetSingel().itfBufferDataPropert.GetProperty(nId);
            if (pptData != null)
            {
                //把buffer数据放到列表中，并克隆一个新的数据，在该数据中有执行脚本所需要的参数
                tagBufferData tmpBuffer = new tagBufferData();
                // nIndex keeps the config id, used in log messages and in error reports from the
                // script methods.
                tmpBuffer.pptData = pptData;
                tmpBuffer.nIndex = nId;
                // 分析脚本
                AnalyzeScript(ref tmpBuffer, ref pptData, ref attackData);

                List<tagBufferData> listSameGroupBuffer = null;
                // 当buffer存在
                {
                    // Null means every creation adds a separate entry. Any other value first
                    // merges into existing entries of the same group and method.
                    eBufferExistType eType = (eBufferExistType)pptData.ToInt(eBufferDataPropert.E_BDPT6_EXIST);
                    if (eType != eBufferExistType.Null)
                    {
                        // 找到同组同方法名的buffer列表
                        listSameGroupBuffer = GetEqualsGroupAndMethodBuffer(tmpBuffer.strMethodName, pptData.ToInt(eBufferDataPropert.E_BDPT1_ID));
                        // When the existing list is non-empty, the new buffer is not added. Its
                        // parameters only refresh the old entries, and the code expects it to have
                        // parsed at least two parameters.
                        if (listSameGroupBuffer != null && listSameGroupBuffer.Count > 0)
                        {
                            // 执行实际上的顶替生命周期和效果
                            float fOldVal = (float)tmpBuffer.objParameteies[0];
                            // Every matching entry gets the new duration (index 1), converted from
                            // ms to seconds, and its countdown restarts. For Cover the entry keeps
                            // the larger strength (index 0): old 30 and new 50 give 50. For
                            // Overlay the strengths are added: 30 and 50 give 80.
                            foreach (tagBufferData child in listSameGroupBuffer)
                            {
                                float fChidlVal = (float)child.objParameteies[0];
                                // 更新时间
                                child.objParameteies[1] = tmpBuffer.objParameteies[1];
                                // timeData is null until the buffer's script has run once, so an
                                // entry merged before its first run just takes the new index 1
                                // value, which SetTimeData later reads.
                                if (child.timeData != null)
                                {
                                    child.timeData.fAllTime = (float)child.objParameteies[1] / 1000f;
                                    child.timeData.fAllTimeDelta = 0.0f;
                                    child.timeData.fLastRunTime = Time.realtimeSinceStartup;
                                }

                                // 更新具体顶替效果
                                if (eType == eBufferExistType.Cover)
                                {
                                    child.objParameteies[0] = Mathf.Max(fOldVal, fChidlVal);
                                }
                                else if (eType == eBufferExistType.Overlay)
                                {
                                    child.objParameteies[0] = (fOldVal + fChidlVal);
                                }
                            }
                        }
                    }
                    // This runs both when nothing was found and when merging is off, so effects
                    // are bound only for entries that really join the list, and a refresh never
                    // binds a second copy.
                    if (listSameGroupBuffer == null || listSameGroupBuffer.Count == 0)
                    {
                        //特效只绑定一次，顶替时不重绑
                        if (m_sysEff != null)
                        {
                            // 注入特效
                            tmpBuffer.objOriginEffect = m_sysEff.BindEffect(pptData.ToString(eBufferDataPropert.E_BDPT7_EFFECT1));
                            // The auto-destroy component is turned off, so the effect's lifetime
                            // follows the buffer and ends in _DestoryBufferEff.
                            if (tmpBuffer.objOriginEffect != null)
                            {
                                ParticleAutoDestory tmpAutoCom = tmpBuffer.objOriginEffect.GetComponent<ParticleAutoDestory>();
                                if (tmpAutoCom != null)
                                {
                                    tmpAutoCom.enabled = false;
                                }
                            }
                            // 注入骨骼特效
                            string[] strMultiEff = pptData.ToMultiString(eBufferDataPropert.E_BDPT8_EFFECT2, "&");
                            // The config value is split on "&" and must give exactly two parts,
                            // which are passed to BindEffect as two arguments. Any other count
                            // binds no bone effect.
                            if (strMultiEff != null && strMultiEff.Length == 2)
                            {
                                tmpBuffer.objBoneEffect = m_sysEff.BindEffect(strMultiEff[0], strMultiEff[1]);
                                if (tmpBuffer.objBoneEffect != null)
                                {
                                    ParticleAutoDestory tmpAutoCom = tmpBuffer.objBoneEffect.GetComponent<ParticleAutoDestory>();
                                    if (tmpAutoCom != null)
                                    {
                                        tmpAutoCom.enabled = false;
                                    }
                                }
                            }
                        }
                        // Appended at the end. RunOtherBuffer and RunAttackAndCtrlBuffer pick it
                        // up on their next pass.
                        m_listBufferData.Add(tmpBuffer);
                    }
                }
                // A new property buffer marks the bonuses dirty. Its script first runs during the
                // next rebuild, not through the type loops.
                if ( pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 0 )
                {
                    m_bNeedCalculatePpt = true;
                }

                // 在创建buffer的时候，播放buffer音效
                AudioManager.GetSingel().PlaySound(pptData.ToString(eBufferDataPropert.E_BDPT9_SOUND), false);
            }
            else
            {
                LogManager.Log("没有id=" + nId + "的buffer配置，创建buffer失败！");
            }
        }
	}

    /// <summary>
    /// 销毁指定buffer
    /// </summary>
    /// <param name="buffer"></param>
    public void DestoryBuffer(tagBufferData buffer)
    {
        // All type-specific undo work is done before the entry leaves the list, and the order
        // matters: the effect objects are destroyed before the buffer that holds them is dropped.
        if ( m_listBufferData != null && buffer != null )
        {
            // 解除滑翔
            if ( (buffer.nCtlStates & 4) > 0 && m_sysStates != null )
            {
                // Bit 4 is the slowdown that AddCtlStates applies through SetEntityMoveAniSpeed.
                // Destroying any such buffer restores full speed, even if another bit-4 buffer is
                // still active.
                m_sysStates.SetEntityMoveAniSpeed( 1.0f );
            }
            // Only type-2 buffers take their bits out of the shared mask. Bits set by a script on
            // another type would stay.
            if ( buffer.pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 2 )
            {
                DestoryCtlStatesMask(buffer.nCtlStates);
            }
            if (buffer.pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 0)
            {
                m_bNeedCalculatePpt = true;
            }
            // A taunt buffer announces its end through an event. The existence check avoids
            // creating the event server during shutdown.
            if (buffer.pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 3)
            {
                tagEntityTauntEnd tauntEndData = new tagEntityTauntEnd();
                tauntEndData.entityDes = this.itfEntity;
                if (EventServerMgr.IsExits())
                {
                    EventServerMgr.GetSingel().FireEvent(
                    eEventDef.E_EVENT_ENTITY_TAUNT_END, tauntEndData);
                }
            }
            _DestoryBufferEff(buffer);
            // Removes the entry by reference, so the same object passed twice removes it only
            // once.
            m_listBufferData.Remove( buffer );
        }
    }
    /// <summary>
    /// Destroys the objects bound in CreateBuffer at once with DestroyImmediate. Effects bound
    /// inside RunScript are not stored on the buffer and are not handled here.
    /// </summary>
    public void _DestoryBufferEff( tagBufferData buffer )
    {
        if ( buffer != null )
        {
            if ( buffer.objOriginEffect != null )
            {
                GameObject.DestroyImmediate( buffer.objOriginEffect );
            }
            if ( buffer.objBoneEffect != null )
            {
                GameObject.DestroyImmediate( buffer.objBoneEffect );
            }
        }
    }
    /// <summary>
    /// Applies the flat bonus first and then the percent. For example, base 100 with a flat +20 and
    /// a percent of 0.1 gives (100+20)*1.1 = 132. A property with no entry leaves fVal unchanged.
    /// </summary>
    public void CalculatePropertBufferAdd( string strPptName, ref float fVal )
    {
        tagAddPropert data = null;
        if ( m_dicPropertBufferAdd.TryGetValue( strPptName, out data ) )
        {
            fVal = fVal + data.fNumberVal;
            if ( data.fPercentVal != 0 )
            {
                fVal = fVal * ( data.fPercentVal + 1 );
            }
        }
    }

    #endregion

    //--------------------------------------
    // Private function
    //--------------------------------------
    #region Private function

    /// <summary>
    /// 处理属性类型的buff
    /// </summary>
    private void _CalculatePropertBufferAdd()
    {
        // A full rebuild: the totals are cleared and every type-0 buffer adds its part again, so
        // removed buffers vanish from the totals without any undo code.
        if ( m_dicPropertBufferAdd != null )
        {
            m_dicPropertBufferAdd.Clear();
        }
        if ( m_listBufferData != null )
        {
            int nCount = m_listBufferData.Count;
            if ( nCount == 0 )
            {
                return;
            }
            tagBufferData tmpData = null;
            for ( int i = 0; i != nCount; ++i )
            {
                tmpData = m_listBufferData[i];
                if ( tmpData.pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 0 )
                {
                    // Resetting bRunOnce lets Forever and Once property buffers run again during
                    // the rebuild. SetTimeData does nothing once timeData exists, so rerunning
                    // keeps each buffer's countdown.
                    tmpData.bRunOnce = false;
                    RunScript(ref tmpData);
                }
            }
        }
    }

    /// <summary>
    /// 分析脚本，获得执行脚本需要的参数
    /// </summary>
    /// <param name="buffer"></param>
    /// <param name="pptData"></param>
    private void AnalyzeScript(ref tagBufferData buffer, ref Property<eBufferDataPropert> pptData, ref tagSkillAttackData attackData)
    {
        if ( buffer != null && pptData != null )
        {
            // Script format is Name(value,time,timer,style,extra...). The part before "(" becomes
            // the method name, and the comma-separated list after it becomes the argument array.
            string strData = pptData.ToString(eBufferDataPropert.E_BDPT15_SCRIPT);
            // 找到脚本
            if ( strData != null )
            {
                // Splitting on "(" with empty entries removed:
                // "AddPptVal(10,5000,0,Forever,Attack)" gives "AddPptVal" and
                // "10,5000,0,Forever,Attack)". The ")" is then stripped from the second part.
                string[] tmpScript = strData.Split(new string[] { "(" }, StringSplitOptions.RemoveEmptyEntries);
                buffer.strMethodName = tmpScript[0];
                string strParameter = tmpScript[1];
                strParameter = strParameter.Replace(")", string.Empty);
                if (!string.IsNullOrEmpty(strParameter))
                {
                    // At least four values are needed: value, time and timer, then the style. With
                    // fewer, objParameteies stays null and nothing can be run.
                    string[] strMultiParameter = strParameter.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);//数值，时效，定时，执行方式，参数....
                    if ( strMultiParameter != null && strMultiParameter.Length >= 4 )
                    {
                        int nLen = strMultiParameter.Length;
                        // Two extra slots at the end hold the buffer itself and the attack data,
                        // matching the trailing ref parameters that every script method declares.
                        object[] objData = new object[nLen + 2];
                        for (int i = 0; i < nLen; i++)
                        {
                            // The first three values are parsed as float. Time and timer are in ms
                            // here, and SetTimeData converts them to seconds.
                            if (i == 0 || i == 1 || i == 2)
                            {
                                objData[i] = float.Parse(strMultiParameter[i]);
                            }
                            else if (i == 3)
                            {
                                // An unknown style name gives None. The method then returns before
                                // objParameteies is set, so the buffer never runs.
                                buffer.eStyle = Global.GetEnum<eBufferStyle>(strMultiParameter[i]);
                                if (buffer.eStyle == eBufferStyle.None)
                                {
                                    LogManager.Log("Buffer Id = " + buffer.nIndex + "的脚本:" + buffer.strMethodName + "时效参数配置错误");
                                    return;
                                }
                                objData[i] = buffer.eStyle;
                            }
                            else
                            {
                                // Extra values stay strings, such as a property name or a control
                                // mask, and each script parses its own.
                                objData[i] = strMultiParameter[i];
                            }
                        }
                        // With "AddPptVal(10,5000,0,Forever,Attack)" the array is [10f, 5000f, 0f,
                        // Forever, "Attack", buffer, attackData], seven items for AddPptVal's
                        // seven parameters.
                        objData[nLen] = buffer;
                        objData[nLen + 1] = attackData;
                        buffer.objParameteies = objData;
                    }
                }
            }

        }
    }

    /// <summary>
    /// 执行该类的脚本
    /// </summary>
    /// <param name="buffer"></param>
    private void RunScript( ref tagBufferData buffer )
    {
        if ( buffer != null )
        {
            // 只执行一次的类型
            if ( buffer.eStyle == eBufferStyle.Forever || buffer.eStyle == eBufferStyle.Once || buffer.eStyle == eBufferStyle.TimerOnce )
            {
                // Forever, Once and TimerOnce run a single time. The flag is set after a
                // successful call and reset only by the property rebuild.
                if ( buffer.bRunOnce )  return;
            }
            // 定时执行
            if ( buffer.eStyle == eBufferStyle.Timer || buffer.eStyle == eBufferStyle.ForeverTimer )
            {
                if ( buffer.timeData != null )
                {
                    // Timer and ForeverTimer run only once fAllTimeDelta reaches the interval. For
                    // example, fTimer 1000 ms becomes 1 s, so the script runs about once a second,
                    // and the counter is reset after each run. Before the first run timeData is
                    // null, so the first call always goes through.
                    if ( buffer.timeData.fAllTimeDelta < buffer.timeData.fTimer )
                    {
                        return;
                    }
                    else
                    {
                        buffer.timeData.fAllTimeDelta = 0.0f;
                    }
                }
            }
            // GetMethod(string) searches only public methods by name, so script names must refer
            // to public members of this class.
            MethodInfo method = this.GetType().GetMethod(buffer.strMethodName);
            if (method != null && method.GetParameters() != null)
            {
                int nLen = method.GetParameters().Length;
                // The parsed array must exactly match the method's parameter count, or the call is
                // skipped and logged. Extra script values therefore have to line up with extra
                // string parameters.
                if (buffer.objParameteies.Length == nLen)
                {
                    // Invoke writes the ref parameters back into objParameteies, so the array
                    // keeps its buffer and attack data slots.
                    method.Invoke(this, buffer.objParameteies);
                    buffer.bRunOnce = true;
                    // Every successful run binds the chest and bone effects and plays a sound. For
                    // timer buffers this happens on each tick. These effects are not stored on the
                    // buffer.
                    if (m_sysEff != null)
                    {
						//load effect
                        m_sysEff.BindEffect( buffer.pptData.ToString( eBufferDataPropert.E_BDPT10_CHEST_EFFECT ) );
						//load boneeffect
						string[] strMultiBoneEff = buffer.pptData.ToMultiString( eBufferDataPropert.E_BDPT11_BONE_EFFECT, "&" );
                        if (strMultiBoneEff != null && strMultiBoneEff.Length == 2)
                        {
                            m_sysEff.BindEffect(strMultiBoneEff[0], strMultiBoneEff[1]);
                        }
						//play sound
                        AudioManager.GetSingel().PlaySound(buffer.pptData.ToString(eBufferDataPropert.E_BDPT12_SOUND), false);
                    }
                }
                else
                {
                    LogManager.Log( "执行buffer Id = " + buffer.nIndex + "::" + buffer.strMethodName + "脚本失败!参数数量错误" );
                }
            }
        }
    }

    /// <summary>
    /// 设置定时器数据
    /// </summary>
    /// <param name="buffer"></param>
    /// <param name="fTime"></param>
    /// <param name="fTimer"></param>
    private void SetTimeData( ref tagBufferData buffer, float fTime, float fTimer )
    {
        // Only the first call creates the timing data. Later calls, such as from the property
        // rebuild or a timer tick, leave the countdown alone. Times arrive in ms and are stored in
        // seconds: 5000 becomes 5 s.
        if ( buffer.timeData == null )
        {
            buffer.timeData = new tagBufferData.TimeData();
            buffer.timeData.fAllTime = fTime/1000f;
            buffer.timeData.fTimer = fTimer/1000f;
            buffer.timeData.fLastRunTime = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// 更新buffer实际数据并删除到期的数据
    /// </summary>
    private void UpdateBufferTimeData()
    {
        if ( m_listBufferData != null )
        {
            tagBufferData tmpBuffer = null;
            int i = 0;
            // The index is advanced only when the current entry stays, since DestoryBuffer shifts
            // later entries down into slot i.
            while ( i != m_listBufferData.Count )
            {
                tmpBuffer = m_listBufferData[i];
                // Once buffers are dropped in the same frame as their first run, whatever their
                // configured time.
                if ( tmpBuffer.eStyle == eBufferStyle.Once )
                {
                    DestoryBuffer( tmpBuffer );
                    // 一次性的buffer在第一次执行之后立即删除
                    continue;
                } 
                //吸收伤害，没有效果则消失
                else if (tmpBuffer.pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 5)
                {
                    // For absorb buffers, index 0 holds the remaining shield, which
                    // CalculateAttack lowers. Once it reaches 0, the buffer ends here, without
                    // waiting for its time.
                    float fLeftHp = (float)tmpBuffer.objParameteies[0];
                    if (fLeftHp <= 0)
                    {
                        DestoryBuffer(tmpBuffer);
                        continue;
                    }
                }
                // 更新具体的buffer数据
                if (tmpBuffer.timeData != null)
                {
                    // The elapsed time is measured in real seconds since the last update and not
                    // in frame time. Forever and ForeverTimer buffers never lose time, so only
                    // DestoryBuffer or Clear ends them.
                    float fDelta = Time.realtimeSinceStartup - tmpBuffer.timeData.fLastRunTime;
                    if (tmpBuffer.eStyle != eBufferStyle.ForeverTimer && tmpBuffer.eStyle != eBufferStyle.Forever)
                    {
                        tmpBuffer.timeData.fAllTime -= fDelta;
                    }
                    tmpBuffer.timeData.fLastRunTime = Time.realtimeSinceStartup;
                    // The interval counter that RunScript uses for timer styles. It keeps growing
                    // for every style, but only Timer and ForeverTimer read and reset it.
                    tmpBuffer.timeData.fAllTimeDelta += fDelta;

                    // 将到期buffer在列表中删除
                    if (tmpBuffer.timeData.fAllTime <= 0.0f &&
                        tmpBuffer.eStyle != eBufferStyle.ForeverTimer && tmpBuffer.eStyle != eBufferStyle.Forever)
                    {
                        // Time has run out. For example, a 5 s buffer updated at 0.5 s steps is
                        // removed in the update that takes fAllTime from 0.5 to 0.
                        DestoryBuffer(tmpBuffer);
                    }
                    else
                    {
                        ++i;
                    }
                }
                else
                {
                    ++i;
                }
            }
        }
    }

    /// <summary>
    /// 添加数值属性
    /// </summary>
    /// <param name="fVal"></param>
    /// <param name="strPptName"></param>
    public void AddPropertBuffer(float fVal, string strPptName, eBufferAddStyle eAddStly, ref tagBufferData buffer)
    {
        // Merges one buffer's part into the totals for one property. The first buffer for a name
        // creates the entry, and later buffers add to it.
        if ( m_dicPropertBufferAdd != null )
        {
            tagAddPropert tmpData = null;
            if ( !m_dicPropertBufferAdd.TryGetValue( strPptName, out tmpData ) )
            {
                tmpData = new tagAddPropert();
                tmpData.strPptName = strPptName;
                m_dicPropertBufferAdd.Add( strPptName, tmpData );
            }
            if ( eAddStly == eBufferAddStyle.Number )
            {
                tmpData.fNumberVal += fVal;
            }
            else if ( eAddStly == eBufferAddStyle.Percent )
            {
                // Percent callers pass 1 plus the change, and 1 is taken off here. A +10% buffer
                // passes 1.1 and adds 0.1. A -20% buffer passes 0.8 and adds -0.2. Together they
                // sum to -0.1, a factor of 0.9.
                tmpData.fPercentVal += (fVal-1);
            }
        }
    }

    /// <summary>
    /// 销毁类型加属性状态
    /// </summary>
    /// <param name="buffer"></param>
    public void DestoryPropertBuffer( ref tagBufferData buffer )
    {

    }

    /// <summary>
    /// 更改属性数值方式加BUFF
    /// </summary>
    /// <param name="fVal"></param>
    /// <param name="fTime">毫秒</param>
    /// <param name="fTimer"></param>
    /// <param name="eStyle"></param>
    /// <param name="strPptName"></param>
    public void AddPptVal( float fVal, float fTime, float fTimer, eBufferStyle eStyle, string strPptName, ref tagBufferData buffer, ref tagSkillAttackData attackData )
    {
        // Property buffers are rebuilt only during recalculation, so the Timer style is refused
        // and the buffer adds nothing.
        if ( eStyle == eBufferStyle.Timer )
        {
            LogManager.Log("buffer id=" + buffer.nIndex + "为属性buffer,不能为Timer方式！");
            return;
        }
        this.AddPropertBuffer(fVal, strPptName, eBufferAddStyle.Number, ref buffer);
        // The interval is forced to 0 because property buffers only count down. fTime is in ms, as
        // for every other script.
        this.SetTimeData(ref buffer, fTime, 0.0f);
    }

    /// <summary>
    /// 通过百分比的方式修改属性加BUFF
    /// </summary>
    /// <param name="fVal"></param>
    /// <param name="fTime"></param>
    /// <param name="fTimer"></param>
    /// <param name="eStyle"></param>
    /// <param name="strPptName"></param>
    public void AddPptPercent( float fVal, float fTime, float fTimer, eBufferStyle eStyle, string strPptName, ref tagBufferData buffer, ref tagSkillAttackData attackData )
    {
        if ( eStyle == eBufferStyle.Timer )
        {
            LogManager.Log("buffer id=" + buffer.nIndex + "为属性buffer,不能为Timer方式！");
            return;
        }
        // fVal is the fraction: 0.15 passes 1.15 and adds 0.15 to the percent total.
        this.AddPropertBuffer(1 + fVal, strPptName, eBufferAddStyle.Percent, ref buffer);
        this.SetTimeData(ref buffer, fTime, 0.0f);
    }

    /// <summary>
    /// 绝对值减少属性值
    /// </summary>
    /// <param name="fVal"></param>
    /// <param name="fTime"></param>
    /// <param name="fTimer"></param>
    /// <param name="eStyle"></param>
    /// <param name="strPptName"></param>
    public void CutPptVal( float fVal, float fTime, float fTimer, eBufferStyle eStyle, string strPptName, ref tagBufferData buffer, ref tagSkillAttackData attackData )
    {
        if ( eStyle == eBufferStyle.Timer )
        {
            LogManager.Log("buffer id=" + buffer.nIndex + "为属性buffer,不能为Timer方式！");
            return;
        }
        // A flat decrease is a negative flat bonus: fVal 30 adds -30.
        this.AddPropertBuffer(-fVal, strPptName, eBufferAddStyle.Number, ref buffer);
        this.SetTimeData(ref buffer, fTime, 0.0f);
    }

    /// <summary>
    /// 百分比的方式减少属性值
    /// </summary>
    /// <param name="fVal"></param>
    /// <param name="fTime"></param>
    /// <param name="fTimer"></param>
    /// <param name="eStyle"></param>
    /// <param name="strPptName"></param>
    public void CutPptPercent( float fVal, float fTime, float fTimer, eBufferStyle eStyle, string strPptName, ref tagBufferData buffer, ref tagSkillAttackData attackData )
    {
        if ( eStyle == eBufferStyle.Timer )
        {
            LogManager.Log("buffer id=" + buffer.nIndex + "为属性buffer,不能为Timer方式！");
            return;
        }
        // fVal 0.2 passes 0.8, so -0.2 goes into the percent total.
        this.AddPropertBuffer(1 - fVal, strPptName, eBufferAddStyle.Percent, ref buffer);
        this.SetTimeData(ref buffer, fTime, 0.0f);
    }

    /// <summary>
    /// 按攻击目标数量增加属性数值
    /// </summary>
    public void AddPptValOnAttackNum( float fVal, float fTime, float fTimer, eBufferStyle eStyle, string strPptName, ref tagBufferData buffer, ref tagSkillAttackData attackData )
    {
        if ( eStyle == eBufferStyle.Timer )
        {
            LogManager.Log("buffer id=" + buffer.nIndex + "为属性buffer,不能为Timer方式！");
            return;
        }
        if ( attackData != null )
        {
            // The flat bonus scales with the number of targets hit: fVal 5 with 3 targets adds 15.
            // Without attack data, nothing is added and no timer is set.
            this.AddPropertBuffer(fVal * attackData.listAttackEntity.Count, strPptName, eBufferAddStyle.Number, ref buffer);
            this.SetTimeData(ref buffer, fTime, 0.0f);
        }
    }

    /// <summary>
    /// 按攻击目标数量增加属性百分比
    /// </summary>
    public void AddPptPercentOnAttackNum( float fVal, float fTime, float fTimer, eBufferStyle eStyle, string strPptName, ref tagBufferData buffer, ref tagSkillAttackData attackData )
    {
        if ( eStyle == eBufferStyle.Timer )
        {
            LogManager.Log("buffer id=" + buffer.nIndex + "为属性buffer,不能为Timer方式！");
            return;
        }
        if ( attackData != null )
        {
            // fVal 0.05 with 4 targets passes 1.2 and adds 0.2 to the percent total.
            this.AddPropertBuffer(fVal * attackData.listAttackEntity.Count + 1, strPptName, eBufferAddStyle.Percent, ref buffer);
            this.SetTimeData(ref buffer, fTime, 0.0f);
        }
    }

    /// <summary>
    /// 根据其他属性性加成
    /// </summary>
    public void AddPptValOnOtherPPtToVal( float fVal, float fTime, float fTimer, eBufferStyle eStyle, string strPptName, string strOtherPptName, ref tagBufferData buffer, ref tagSkillAttackData attackData )
    {
        if ( eStyle == eBufferStyle.Timer )
        {
            LogManager.Log("buffer id=" + buffer.nIndex + "为属性buffer,不能为Timer方式！");
            return;
        }
        // The other property is read from this entity as a string. An empty or missing value adds
        // nothing, but the timer is still set below.
        string strVal = EntityManager.GetEntityDynPptVal(this.itfEntity, strOtherPptName);
        if ( !string.IsNullOrEmpty(strVal) )
        {
            // The other property's value is added to fVal. For example, fVal 10 and a value of 50
            // add 60 flat.
            this.AddPropertBuffer(fVal + float.Parse(strVal), strPptName, eBufferAddStyle.Number, ref buffer);
            this.SetTimeData(ref buffer, fTime, 0.0f);
        }
        // SetTimeData sets up timing only once, so this call matters only when the property value
        // was empty.
        this.SetTimeData(ref buffer, fTime, 0.0f);
    }

    /// <summary>
    /// 添加属性值加成
    /// </summary>
    public void AddPptValOnOtherPPtToPercent( float fVal, float fTime, float fTimer, eBufferStyle eStyle, string strPptName, string strOtherPptName, ref tagBufferData buffer, ref tagSkillAttackData attackData )
    {
        if ( eStyle == eBufferStyle.Timer )
        {
            LogManager.Log("buffer id=" + buffer.nIndex + "为属性buffer,不能为Timer方式！");
            return;
        }
        string strVal = EntityManager.GetEntityDynPptVal(this.itfEntity, strOtherPptName);
        if ( !string.IsNullOrEmpty(strVal) )
        {
            // The percent added is fVal plus the other property's value. For example, fVal 0.1 and
            // a value of 0.2 add 0.3.
            this.AddPropertBuffer(fVal + float.Parse(strVal) + 1.0f, strPptName, eBufferAddStyle.Percent, ref buffer);
            this.SetTimeData(ref buffer, fTime, 0.0f);
        }
        this.SetTimeData(ref buffer, fTime, 0.0f);
    }

    /// <summary>
    /// 根据其他属性值按比例加成，为绝对值加成
    /// </summary>
    public void AddPptPercentOnOtherPPtToVal( float fVal, float fTime, float fTimer, eBufferStyle eStyle, string strPptName, string strOtherPptName, ref tagBufferData buffer, ref tagSkillAttackData attackData )
    {
        if ( eStyle == eBufferStyle.Timer )
        {
            LogManager.Log("buffer id=" + buffer.nIndex + "为属性buffer,不能为Timer方式！");
            return;
        }
        string strVal = EntityManager.GetEntityDynPptVal(this.itfEntity, strOtherPptName);
        if ( !string.IsNullOrEmpty(strVal) )
        {
            // The flat bonus is a share of the other property. For example, fVal 0.1 of a value of
            // 500 adds 50. If the value is empty, no timer is set either.
            this.AddPropertBuffer(fVal * float.Parse(strVal), strPptName, eBufferAddStyle.Number, ref buffer);
            this.SetTimeData(ref buffer, fTime, 0.0f);
        }
    }

    /// <summary>
    /// 添加属性值加百分比
    /// </summary>
    /// <param name="fVal"></param>
    /// <param name="fTime"></param>
    /// <param name="fTimer"></param>
    /// <param name="eStyle"></param>
    /// <param name="strPptName"></param>
    public void AddPptPercentOnOtherPPtToPercent( float fVal, float fTime, float fTimer, eBufferStyle eStyle, string strPptName, string strOtherPptName, ref tagBufferData buffer, ref tagSkillAttackData attackData )
    {
        if ( eStyle == eBufferStyle.Timer )
        {
            LogManager.Log("buffer id=" + buffer.nIndex + "为属性buffer,不能为Timer方式！");
            return;
        }
        string strVal = EntityManager.GetEntityDynPptVal(this.itfEntity, strOtherPptName);
        if ( !string.IsNullOrEmpty(strVal) )
        {
            // The percent added is fVal times the other property. For example, fVal 0.01 times 20
            // adds 0.2, a factor of 1.2.
            this.AddPropertBuffer(fVal * float.Parse(strVal) + 1.0f, strPptName, eBufferAddStyle.Percent, ref buffer);
            this.SetTimeData(ref buffer, fTime, 0.0f);
        }
    }

    /// <summary>
    /// 控制玩家本身移动状态
    /// </summary>
    /// <param name="fVal"></param>
    /// <param name="fTime">毫秒</param>
    /// <param name="fTimer"></param>
    /// <param name="eStyle"></param>
    /// <param name="strCtrlMask"></param>
    public void AddCtlStates( float fVal, float fTime, float fTimer, eBufferStyle eStyle, string strCtrlMask, ref tagBufferData buffer, ref tagSkillAttackData attackData )
    {
        // The extra script value is an integer bit mask. The buffer keeps it, so DestoryBuffer can
        // remove the same bits.
        int nCtrlMask = int.Parse( strCtrlMask );
        buffer.nCtlStates = nCtrlMask;
        // Only when bits 1 and 2 are both set are the current skill and movement stopped. A mask
        // with just one of them only sets the bit.
        if ( ( nCtrlMask & 1 ) > 0 && ( nCtrlMask & 2 ) > 0	)
        {
            if ( this.m_sysSkill != null )
            {
                this.m_sysSkill.StopSkill();
            }
            if ( this.m_sysMove != null )
            {
                this.m_sysMove.StopMove();
            }
        }
        // Bit 4 slows the move animation by fVal. For example, fVal 0.3 gives speed 0.7.
        // DestoryBuffer or Clear restores 1.
        if ( (nCtrlMask & 4) > 0 && m_sysStates != null )
        {
            m_sysStates.SetEntityMoveAniSpeed( 1 - fVal );
        }
        // The bits are added to the shared mask each time the script runs. With a Timer style they
        // are added again on every tick.
        AddCtlStatesMask(nCtrlMask);
        SetTimeData( ref buffer, fTime, 0.0f );
    }

    #endregion

    #region 属性计算时间触发方法

    /// <summary>
    /// 根据概率返回
    /// </summary>
    /// <param name="fRand"></param>
    /// <returns></returns>
    private bool IsRand( float fRand )
    {
        // Probabilities at or below 0 never hit, and those at or above 1 always do, so both ends
        // are fixed. The random path runs only in between.
        if ( fRand <= 0 )
        {
            return false;
        }
        if ( fRand >= 1 )
        {
            return true;
        }
        // The integer Range excludes its upper bound, so nRand is 1 to 9999. A chance of 0.3
        // succeeds for nRand up to 3000.
        int nRand = UnityEngine.Random.Range(1, 10000);
        return ( nRand <= (fRand * 10000) );
    }

    /// <summary>
    /// 是否存在指定类型
    /// </summary>
    /// <param name="nTypeMask"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    static public bool IsBufferAttackTypeExits( int nTypeMask, eBufferAttackType type )
    {
        // Static so attack event handlers can test a result mask without a system instance.
        return ( ( nTypeMask & (int)type ) > 0 ) ? true: false;
    }

    /// <summary>
    /// 元素伤害是攻击方对自己防御方的属性克制
    /// </summary>
    /// <returns></returns>
    public float CalculateElemental( ref tagSkillAttackData attackData, string strPptDamage, string strPptResistance )
    {
        // For example, element damage 50, resistance 100 and attacker level 20 give a resistance
        // factor of 100/(100+100) = 0.5 and 25 element damage.
        float fElemental = 0.0f;
        string strDamage = EntityManager.GetEntityDynPptVal(attackData.entitySrc, strPptDamage);
        string strLevel = EntityManager.GetEntityDynPptVal(attackData.entitySrc, "Level");
        string strResis = EntityManager.GetEntityDynPptVal(this.itfEntity, strPptResistance);
        // All three values are required. If any one is empty, this element adds 0.
        if ( !string.IsNullOrEmpty(strDamage) && !string.IsNullOrEmpty(strLevel) && !string.IsNullOrEmpty(strResis) )
        {
            //抗性系数：抗性/(抗性+等级*5)      元素伤害=元素加成*（1-抗性系数）
            fElemental = float.Parse(strDamage) * (1 - (float.Parse(strResis) / (float.Parse(strResis) + float.Parse(strLevel) * 5)));
        }
        return fElemental;
    }

    /// <summary>
    /// 计算攻击，通过攻击方信息计算攻击方对被攻击方造成的伤害
    /// </summary>
    /// <param name="fVal"></param>
    /// <param name="nAttackType">0为物理攻击，1为魔法攻击</param>
    /// <param name="attackData"></param>
    public void CalculateAttack( float fVal, int nAttackType, ref tagSkillAttackData attackData )
    {
        // nVal is the HP actually lost after the shield, and fBaseVal is the damage before it. The
        // reflect step below uses fBaseVal. The mask starts as Normal and collects Miss, Block,
        // Critical and Absorb bits.
        int nVal = 0;//自己受到伤害
        float fBaseVal = 0.0f;
        int nTypeMask = (int)eBufferAttackType.Normal;
        // Without a source entity no damage, event or reflection happens at all.
        if ( attackData != null && attackData.entitySrc != null )
        {
            //命中概率 = 技能命中衰减*（1-敌人的闪避）；
            string strHitRate = EntityManager.GetEntityDynPptVal(attackData.entitySrc, "HitRate");
            // If either HitRate or Evade is missing, the attack stays a non-miss with fBaseVal 0,
            // and so still deals the 1-point minimum below.
            if ( !string.IsNullOrEmpty(strHitRate) )
            {
                string strEvade = EntityManager.GetEntityDynPptVal(this.itfEntity, "Evade");
                if ( !string.IsNullOrEmpty(strEvade) )
                {
                    float fEvade = float.Parse( strEvade );
                    // Evade is capped at 75%, so a hit rate of 1 keeps at least a 25% chance to
                    // hit.
                    fEvade = Mathf.Min(0.75f, fEvade); 
                    float fRand = float.Parse(strHitRate) * ( 1 - fEvade );
                    // 当命中不触发时
                    if ( !this.IsRand(fRand) )
                    {
                        nTypeMask |= (int)eBufferAttackType.Miss;
                    }
                    else
                    {
                        // nAttackType 0 reads physical attack and defense, and any other value
                        // reads the magic pair.
                        string strProperty = EntityManager.GetEntityDynPptVal(attackData.entitySrc, ( nAttackType == 0 ) ? "PhysicalAttacks" : "MagicAttack");
                        string strLevel = EntityManager.GetEntityDynPptVal(attackData.entitySrc, "Level");
                        string strDefense = EntityManager.GetEntityDynPptVal(this.itfEntity, ( nAttackType == 0 ) ? "PhysicalDefense" : "MagicDefense");
                        if ( !string.IsNullOrEmpty(strProperty) && !string.IsNullOrEmpty(strLevel) && !string.IsNullOrEmpty(strDefense) )
                        {
                            //物理伤害=[1 - ( 物防 / ( 物防 + 攻击者等级 * 55 ) ] * 物理攻击*技能物品衰减系数
                            fBaseVal = fVal * float.Parse(strProperty) * ( 1 - ( float.Parse(strDefense) / ( float.Parse(strDefense) + float.Parse(strLevel) * 55 ) ) );

                            // The element, block and crit steps run only when the immunity value
                            // exists, since they are nested under this check.
                            string strImmunity = EntityManager.GetEntityDynPptVal(this.itfEntity, (nAttackType == 0) ? "PhysicalImmunity" : "MagicImmunity" );
                            if ( !string.IsNullOrEmpty(strImmunity) )
                            {
                                float fImmunity = float.Parse( strImmunity );
                                // For example, hit factor fVal 1.2, attack 100, defense 550 and
                                // attacker level 10 give 1.2*100*(1-550/1100) = 60. An immunity of
                                // 0.2 then gives 48. Immunity is capped at 0.9.
                                fBaseVal = fBaseVal * ( 1 - Mathf.Min( fImmunity, 0.9f ) );
                                //元素伤害是攻击方对自己防御方的属性克制
                                float fElemental = this.CalculateElemental(ref attackData, "FireDamage", "FireResistance");
                                fElemental += this.CalculateElemental(ref attackData, "IceDamage", "IceResistance");
                                fElemental += this.CalculateElemental(ref attackData, "LightningDamage", "LightningResistance");
                                // Element damage is added after immunity, so immunity does not
                                // reduce it.
                                fBaseVal = fBaseVal + fElemental;
                                //格挡计算：
                                string strBlockRate = EntityManager.GetEntityDynPptVal( this.itfEntity, "BlockRate");
                                string strBreak = EntityManager.GetEntityDynPptVal( attackData.entitySrc, "Break" );
                                // Blocking needs both the defender's BlockRate and the attacker's
                                // Break. Its chance is capped at 75%.
                                if ( !string.IsNullOrEmpty(strBlockRate) && !string.IsNullOrEmpty(strBreak) )
                                {
                                    // 格挡概率 = 格挡几率 * ( 1 - 破格比 );
                                    float fRandBlock = float.Parse(strBlockRate) * ( 1 - float.Parse(strBreak) );
                                    // 规定格挡最大值为75%
                                    fRandBlock = Mathf.Min(fRandBlock, 0.75f);
                                    if ( this.IsRand(fRandBlock) )
                                    {
                                        string strBlockValue = EntityManager.GetEntityDynPptVal(this.itfEntity, "BlockValue");
                                        if ( !string.IsNullOrEmpty(strBlockValue) )
                                        {
                                            //格挡后伤害 = (1 - 格挡比) * 基础伤害
                                            fBaseVal = fBaseVal * ( 1 - float.Parse(strBlockValue) );
                                            // A block with BlockValue 0.4 turns 50 into 30. The
                                            // Block bit is set only when a BlockValue was found.
                                            nTypeMask |= (int)eBufferAttackType.Block;
                                        }
                                    }
                                }
                                //暴击计算
                                string strCritical = EntityManager.GetEntityDynPptVal(attackData.entitySrc, "Critical");
                                string strReslelice = EntityManager.GetEntityDynPptVal(this.itfEntity, "Resilience");
                                if ( !string.IsNullOrEmpty(strCritical) && !string.IsNullOrEmpty(strReslelice) )
                                {
                                    // 暴击概率 = 暴击几率 * ( 1 - 韧性比 )
                                    float fRandCri = float.Parse(strCritical) * (1 - float.Parse(strReslelice));
                                    // The crit chance is lowered by the defender's Resilience.
                                    // Crit applies after block, so both can affect one hit.
                                    if ( this.IsRand(fRandCri) )
                                    {
                                        string strCritChance = EntityManager.GetEntityDynPptVal( attackData.entitySrc, "CritDamage" );
                                        if ( !string.IsNullOrEmpty(strCritChance) )
                                        {
                                            // 伤害 = Min（暴击伤害, 300%） * 伤害
                                            float fVar = float.Parse(strCritChance);
                                            // The multiplier is capped at 3: a CritDamage of 2
                                            // doubles the damage, and 5 still only triples it.
                                            fBaseVal = fBaseVal * Mathf.Min(fVar, 3.0f);
                                            nTypeMask |= (int)eBufferAttackType.Critical;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Any hit that does not miss deals at least 1. The value is truncated toward zero, so
            // 48.9 becomes 48.
            if ( !BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Miss) )
            {
                if ( fBaseVal < 1 )
                {
                    fBaseVal = 1;
                }
                nVal = (int)fBaseVal;
                // 吸收盾
                tagBufferData absorbBuffer = GetAbsorbBuffer();
                // Only the first absorb buffer in the list takes damage, even when several are
                // active.
                if ( absorbBuffer != null )
                {
                    nTypeMask |= (int)eBufferAttackType.Absorb;
                    float fLeftHp = (float)absorbBuffer.objParameteies[0];
                    // For example, a shield of 30 against 48 damage: the shield drops to 0 and 18
                    // goes through. A shield of 60 against 48 leaves 12 and no damage. An empty
                    // shield is removed in the next BackOnTimer.
                    if ( fLeftHp >= nVal )
                    {
                        fLeftHp -= nVal;
                        nVal = 0;
                    }
                    else
                    {
                        nVal -= (int)fLeftHp;
                        fLeftHp = 0;
                    }
                    // The new shield value is written back into the buffer's parameter array, so
                    // later hits and UpdateBufferTimeData see it.
                    absorbBuffer.objParameteies[0] = fLeftHp;
                    string strEffect = absorbBuffer.pptData.ToString(eBufferDataPropert.E_BDPT13_ABSROB_EFFECT);
                    // The shield hit effect is shown unless its config value is empty or "0". The
                    // Absorb bit is set in either case.
                    if ( !string.IsNullOrEmpty(strEffect) && strEffect.CompareTo("0") != 0 )
                    {
                        if ( m_sysEff != null )
                        {
                            m_sysEff.BindEffect(strEffect);
							// 播放声音
							AudioManager.GetSingel().PlaySound(absorbBuffer.pptData.ToString(eBufferDataPropert.E_BDPT14_ABSROB_SOUND), false);
						}
					}
                }
            }

            // 分发伤害消息
            tagEventAttack eventData = new tagEventAttack();
            // The attack event always fires, on a miss too, with the final nVal and the full mask.
            // Then the HP change is applied as a negative amount with the same mask.
            eventData.srcEntity = attackData.entitySrc;
            eventData.desEntity = this.itfEntity;
            eventData.nVal = nVal;
            eventData.nAttackTypeMask = nTypeMask;
            EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ENTITY_ATTACK, eventData);
            EntityManager.GetSingel().AmountEntityHp(this.itfEntity, 0 - nVal, nTypeMask);
            // 计算反弹攻击
            // 1、要存在该属性需求
            // 2、不能 闪避
            // 3、攻击者要在安全区
            if ( !BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Miss) && EntityManager.IsSafeEntity(attackData.entitySrc) )
            {
                // Blade is the defender's reflect ratio. Reflection needs a non-miss and a true
                // result from IsSafeEntity for the attacker, and a Blade of "0" or empty turns it
                // off.
                string strScale = EntityManager.GetEntityDynPptVal(this.itfEntity, "Blade");
                if ( !string.IsNullOrEmpty(strScale) && strScale.CompareTo("0") != 0 )
                {
                    // Reflection uses the damage before the shield and is at least 1. For example,
                    // Blade 0.1 and fBaseVal 48 reflect 4.
                    int nScaleVal = (int)(float.Parse(strScale) * (int)fBaseVal);
                    if ( nScaleVal < 1 )
                    {
                        nScaleVal = 1;
                    }
                    // 分发伤害消息
                    tagEventAttack eventData1 = new tagEventAttack();
                    eventData1.srcEntity = this.itfEntity;
                    eventData1.desEntity = attackData.entitySrc;
                    eventData1.nVal = nScaleVal;
                    eventData1.nAttackTypeMask = nTypeMask;
                    EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ENTITY_ATTACK, eventData1);
                    EntityManager.GetSingel().AmountEntityHp(attackData.entitySrc, 0 - nScaleVal, (int)eBufferAttackType.Normal);
                    if( m_sysEff != null )
                    {
                        // The effect is bound on this entity's effect system, not on the
                        // attacker's.
                        m_sysEff.BindEffect("EF_Kc11");
						//播放声音
						AudioManager.GetSingel().PlaySound( eAudioID.ui_Button_Equipment, false );
                    }
                }
            }
        }
    }

    /// <summary>
    /// 物理攻击，fVal为攻击系数
    /// </summary>
    /// <param name="fVal"></param>
    /// <param name="fTime"></param>
    /// <param name="fTimer"></param>
    /// <param name="eStyle"></param>
    public void AttackOnPhysicalPercent(float fVal, float fTime, float fTimer, eBufferStyle eStyle, ref tagBufferData buffer, ref tagSkillAttackData attackData)
    {
        // fVal is the attack factor passed to CalculateAttack. With a Timer style, this deals
        // damage on every interval until the time runs out.
        this.CalculateAttack(fVal, 0, ref attackData);
        this.SetTimeData(ref buffer, fTime, fTimer);
    }

    /// <summary>
    /// 魔法攻击，fVal为攻击系数
    /// </summary>
    /// <param name="fVal"></param>
    /// <param name="fTime"></param>
    /// <param name="fTimer"></param>
    /// <param name="eStyle"></param>
    public void AttackOnMagicPercent(float fVal, float fTime, float fTimer, eBufferStyle eStyle, ref tagBufferData buffer, ref tagSkillAttackData attackData)
    {
        // Same as AttackOnPhysicalPercent, but reads MagicAttack, MagicDefense and MagicImmunity.
        this.CalculateAttack(fVal, 1, ref attackData);
        this.SetTimeData(ref buffer, fTime, fTimer);
    }

    /// <summary>
    /// 恢复hp百分比
    /// </summary>
    /// <param name="fVal"></param>
    /// <param name="fTime"></param>
    /// <param name="fTimer"></param>
    /// <param name="eStyle"></param>
    public void RecoveryHpPercent(float fVal, float fTime, float fTimer, eBufferStyle eStyle, ref tagBufferData buffer, ref tagSkillAttackData attackData)
    {
        // The heal uses the caster's Restore and Level. For example, fVal 2, Restore 50 and level
        // 10 heal 2*50*10/100 = 100, with at least 1. Without attack data or a source, no heal and
        // no timer are set.
        if ( buffer != null && attackData != null && attackData.entitySrc != null )
        {
            // 恢复量 = 治疗倍数 * 施法者治疗 * 施法者等级 / 100
            string strRes = EntityManager.GetEntityDynPptVal(attackData.entitySrc, "Restore");
            string strLevel = EntityManager.GetEntityDynPptVal(attackData.entitySrc, "Level");
            if ( !string.IsNullOrEmpty(strRes) && !string.IsNullOrEmpty(strLevel) )
            {
                float fVal1 = fVal * float.Parse(strRes) * float.Parse(strLevel) / 100.0f;
                if ( fVal1 < 1.0f )
                {
                    fVal1 = 1.0f;
                }
                // The third argument 1 is passed as the type mask for the HP change. The fraction
                // is truncated, so 1.9 heals 1.
                EntityManager.GetSingel().AmountEntityHp(this.itfEntity, (int)(fVal1), 1);
            }
            // 设置时间
            this.SetTimeData(ref buffer, fTime, fTimer);
        }
    }

    /// <summary>
    /// 按自身最大生命值比例恢复HP
    /// </summary>
    /// <param name="fVal"></param>
    /// <param name="fTime"></param>
    /// <param name="fTimer"></param>
    /// <param name="eStyle"></param>
    public void RecoverySelfMaxHpPercent(float fVal, float fTime, float fTimer, eBufferStyle eStyle, ref tagBufferData buffer, ref tagSkillAttackData attackData)
    {
        if ( buffer != null )
        {
            string strMaxHp = EntityManager.GetEntityDynPptVal(this.itfEntity, "HP_MAX");
            if ( !string.IsNullOrEmpty(strMaxHp) )
            {
                // For example, fVal 0.05 of HP_MAX 2000 heals 100 each time the script runs, with
                // at least 1.
                float fVal1 = fVal * float.Parse(strMaxHp);
                if ( fVal1 < 1.0f )
                {
                    fVal1 = 1.0f;
                }
                EntityManager.GetSingel().AmountEntityHp(this.itfEntity, (int)(fVal1), 1);
            }
            // 设置时间
            this.SetTimeData(ref buffer, fTime, fTimer);
        }
    }
    /// <summary>
    /// 获得吸收盾buffer
    /// </summary>
    public tagBufferData GetAbsorbBuffer()
    {
        if (m_listBufferData != null)
        {
            // Returns the first type-5 buffer in list order, the same one CalculateAttack drains.
            return m_listBufferData.Find(delegate(tagBufferData child)
                {
                    return child.pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 5;
                });
        }
        return null;
    }

    /// <summary>
    /// 吸收盾，第一个参数为最大吸收量
    /// </summary>
    /// <param name="fVal"></param>
    /// <param name="fTime"></param>
    /// <param name="fTimer"></param>
    /// <param name="eStyle"></param>
    /// <param name="buffer"></param>
    public void AbsorbAttack(float fVal, float fTime, float fTimer, eBufferStyle eStyle, ref tagBufferData buffer, ref tagSkillAttackData attackData)
    {
        // The shield size is script value 0 itself. It is stored in objParameteies[0] by
        // AnalyzeScript, and CalculateAttack lowers it there.
        this.SetTimeData(ref buffer, fTime, 0.0f);
    }

    /// <summary>
    /// 吸收盾，吸收量为指定属性值乘以系数
    /// </summary>
    public void AbsorbAttackOnOtherPPt(float fVal, float fTime, float fTimer, eBufferStyle eStyle, string strPptName, ref tagBufferData buffer, ref tagSkillAttackData attackData)
    {
        string strVal = EntityManager.GetEntityDynPptVal(this.itfEntity, strPptName);
        if ( !string.IsNullOrEmpty(strVal) )
        {
            // Replaces the script value with fVal times a property of this entity. For example,
            // 0.5 of 1000 gives a 500 shield. If the property is empty, the raw script value
            // stays.
            buffer.objParameteies[0] = fVal * float.Parse(strVal);
        }
        this.SetTimeData(ref buffer, fTime, 0.0f);
    }

    /// <summary>
    /// 获得嘲讽buffer
    /// </summary>
    /// <returns></returns>
    public tagBufferData GetTauntBuffer()
    {
        // The first type-3 buffer in list order. DestoryBuffer fires the matching end event when
        // any type-3 buffer goes away.
        if (m_listBufferData != null)
        {
            return m_listBufferData.Find(delegate(tagBufferData child)
            {
                return child.pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 3;
            });
        }
        return null;
    }

    /// <summary>
    /// 嘲讽
    /// </summary>
    public void Taunt(float fVal, float fTime, float fTimer, eBufferStyle eStyle, ref tagBufferData buffer, ref tagSkillAttackData attackData)
    {
        // 第一次创建该buffer时触发事件传输给系统
        if ( buffer.timeData == null )
        {
            // timeData is still null only on the buffer's first run, so the begin event fires once
            // per buffer, and only when attack data gives the taunting source.
            if ( attackData != null )
            {
                // 分发嘲讽事件
                tagEntityTauntBegin eventData = new tagEntityTauntBegin();
                eventData.entitySrc = attackData.entitySrc;
                eventData.entityDes = this.itfEntity;
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ENTITY_TAUNT_BEGIN, eventData);
            }
        }
        // A taunt only counts down, and its end comes through DestoryBuffer when the time runs
        // out.
        this.SetTimeData(ref buffer, fTime, 0.0f);
    }

    /// <summary>
    /// 获得BKBbuffer
    /// </summary>
    /// <returns></returns>
    public tagBufferData GetBKBBuffer()
    {
        if (m_listBufferData != null)
        {
            // Any type-4 buffer found here makes CreateBuffer refuse every new buffer.
            return m_listBufferData.Find(delegate(tagBufferData child)
            {
                return child.pptData.ToInt(eBufferDataPropert.E_BDPT5_TYPE) == 4;
            });
        }
        return null;
    }

    /// <summary>
    /// 黑皇杖
    /// </summary>
    public void BKB(float fVal, float fTime, float fTimer, eBufferStyle eStyle, ref tagBufferData buffer, ref tagSkillAttackData attackData)
    {
        // The BKB script only sets up the countdown. Its effect comes from the type-4 check in
        // CreateBuffer while the buffer is in the list.
        this.SetTimeData(ref buffer, fTime, 0.0f);
    }

    #endregion
}
