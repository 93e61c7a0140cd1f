/*
 * Groups task-event records by their ParentId into m_dicCacheDara during InitData, then starts
 * child nodes through TaskEventManager. When the main player's Level property changes, that level
 * number is used as a parent id: the nodes of the previous level's list held in m_cacheLast are
 * stopped and the lowest child id of the new list is run. When TaskEventManager reports a finished
 * task event, its next id is run if it is listed under its parent. Every lookup needs
 * m_dicCacheDara, which InitData creates only when DataManager exists; Destory stops the last
 * nodes and removes both handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;


//任务引导系统
public class LevelGuidSys : BaseSystem
{
    /// <summary>
    /// 剧情数据集合 key父节点Id，value子节点集合
    /// </summary>
    Dictionary<int, List<int>> m_dicCacheDara;

    /// <summary>
    /// Child list started by the last RunLevelGuide call. It is the same list object held in
    /// m_dicCacheDara, so its nodes can be stopped when another level starts or on Destory.
    /// </summary>
    List<int> m_cacheLast;


    public LevelGuidSys()
    {
    }

    /// <summary>
    /// 根据id执行一个父节点
    /// </summary>
    /// <param name='parentId'>
    /// Parent identifier.
    /// </param>
    public void RunTaskEvent(int parentId)
    {
        List<int> itemValue = null;
        // TryGetValue leaves itemValue null for an unknown parentId, which leads to the log
        // branch.
        m_dicCacheDara.TryGetValue(parentId, out itemValue);

        if (itemValue != null && itemValue.Count > 0)
        {
            // Sorts the cached list in place in ascending order, so index 0 is the smallest child
            // id. For example, children {12, 5, 9} become {5, 9, 12} and node 5 runs.
            itemValue.Sort((int dataAgin, int nextData) => dataAgin > nextData ? 1 : (dataAgin == nextData) ? 0 : -1);

            TaskEventManager.GetSingel().RunChildTask(itemValue[0]);
        }
        else
        {
            LogManager.Log("polt not has Node! rootId is : " + parentId);
        }
    }

    /// <summary>
    /// 执行下一个节点
    /// </summary>
    /// <param name='parentId'>
    /// Parent identifier.
    /// </param>
    /// <param name='nextGuid'>
    /// Next guid.
    /// </param>
    public void RunNextNode(int parentId, int nextGuid)
    {
        List<int> itemValue = null;
        m_dicCacheDara.TryGetValue(parentId, out itemValue);

        if (itemValue != null)
        {
            // Runs nextGuid only if it appears among parentId's children. If it is absent, the
            // loop ends with nothing run and nothing logged.
            foreach (int item in itemValue)
            {
                if (item == nextGuid)
                {
                    TaskEventManager.GetSingel().RunChildTask(item);
                    return;
                }
            }
        }
        else
        {
            LogManager.Log("Guide not has Node! nextGuid is : " + nextGuid);
        }
    }
    #region implemented abstract members of BaseSystem

    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        if (DataManager.IsExits())
        {
            m_dicCacheDara = new Dictionary<int, List<int>>();
            PropertyLoader<eTaskEventDataProperty> loader = DataManager.GetSingel().itfLevelEventDaraPropert;
            if (loader != null)
            {
                // Each record id is appended to the list of its ParentId. The order follows
                // dictionary enumeration, which is why callers sort before taking index 0.
                foreach (int id in loader.GetDictionary().Keys)
                {
                    Property<eTaskEventDataProperty> childItms = loader.GetDictionary()[id];
                    int pid = childItms.ToInt(eTaskEventDataProperty.ParentId);
                    if (m_dicCacheDara.ContainsKey(pid))
                    {
                        List<int> itemValue = m_dicCacheDara[pid];
                        itemValue.Add(id);
                        m_dicCacheDara[pid] = itemValue;
                    }
                    else
                    {
                        List<int> ItemValue = new List<int>();
                        ItemValue.Add(id);
                        m_dicCacheDara.Add(pid, ItemValue);
                    }
                }
            }
        }

        // Finished nodes report back here, so each completed node chains into its next id.
        TaskEventManager.GetSingel().OnFinishTaskEvent += OnTaskRootSucces;

        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerLevelUp, false);
        return true;
    }

    void OnMainPlayerLevelUp(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange change = baseEvent as tagEntityDynPropertChange;
        // Reacts only when the main player changed and the changed property's enum name equals the
        // name of ePlayerDynPropert.Level.
        if (baseEvent != null && change.entityTarget == Global.GetSingel().itfMianPlayer && change.eType.ToString().CompareTo(ePlayerDynPropert.Level.ToString()) == 0)
        {
            int level = (int)Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Level);
            // A level of 0 or below never starts a guide.
            if (level > 0)
            {
                RunLevelGuide(level);
            }
        }
    }

    void RunLevelGuide(int levelId)
    {
        List<int> itemValue = null;
        // The level number is used directly as a parent id. For example, level 3 runs children
        // whose ParentId is 3. With no entry, the previous guide keeps running.
        m_dicCacheDara.TryGetValue(levelId, out itemValue);

        if (itemValue != null)
        {
            itemValue.Sort((int dataAgin, int nextData) => dataAgin > nextData ? 1 : (dataAgin == nextData) ? 0 : -1);

            if (m_cacheLast != null)
            {
                foreach (int item in m_cacheLast)
                {
                    // Stops the previous level's nodes before m_cacheLast is replaced, so two
                    // level guides are not left running.
                    TaskEventManager.GetSingel().StopRunningNode(item);
                }
            }
            m_cacheLast = itemValue;

            // Lists built in InitData always hold at least one id, so index 0 exists.
            TaskEventManager.GetSingel().RunChildTask(itemValue[0]);
        }
    }

    void OnTaskRootSucces(TaskEvent taskEvent)
    {
        RunNextNode(taskEvent.itfParnetId, taskEvent.itfNextId);
    }

    public override void BackInit()
    {

    }

    public override void OnEntityDead()
    {
    }

    public override void Destory()
    {
        // Stops any guide still running, then unsubscribes only from managers that still exist.
        if (m_cacheLast != null)
        {
            foreach (int item in m_cacheLast)
            {
                TaskEventManager.GetSingel().StopRunningNode(item);
            }
        }

        if (TaskEventManager.IsExits())
        {
            TaskEventManager.GetSingel().OnFinishTaskEvent -= OnTaskRootSucces;
        }

        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerLevelUp);
        }
    }

    public override void OnReConnection()
    {
    }

    public override void PerOnTimer()
    {
    }

    public override void OnTimer()
    {
    }

    public override void BackOnTimer()
    {
    }

    public override void PerChangeMap()
    {
    }

    public override void BackChangeMap()
    {

    }
    #endregion
}
