/*
 * Builds a ParentId-to-child-id map from the Polt event data and starts plot nodes through
 * TaskEventManager. A caller asks IsShouldPolt with a level id: when difctlId is 0 and that level
 * has children, the lowest child runs and true is returned. Finished task events then chain
 * through OnTaskRootSucces into RunNextNode, which runs the next id only when it is a child of the
 * same parent. Nothing tracks or stops running nodes here, and there is no level-change
 * subscription.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;

//剧情系统
public class PoltSys : BaseSystem
{
    /// <summary>
    /// 剧情数据集合 key父节点Id，value子节点集合
    /// </summary>
    Dictionary<int, List<int>> m_dicCacheDara;


    public PoltSys()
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
        m_dicCacheDara.TryGetValue(parentId, out itemValue);

        if (itemValue != null && itemValue.Count > 0)
        {
            // Ascending in-place sort makes index 0 the smallest child id. The sorted order stays
            // in m_dicCacheDara.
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
            // A nextGuid that is not listed under parentId is silently ignored. A log entry
            // appears only when the parent itself is unknown.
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
            // Created only when DataManager exists. All lookups below depend on it, so InitData
            // must run first.
            m_dicCacheDara = new Dictionary<int, List<int>>();
            PropertyLoader<eTaskEventDataProperty> loader = DataManager.GetSingel().itfPoltEventDaraPropert;
            if (loader != null)
            {
                // Every record id joins the list of its ParentId, so any stored list has at least
                // one element.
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

        // Subscribes so that completed nodes continue to their next node through RunNextNode.
        TaskEventManager.GetSingel().OnFinishTaskEvent += OnTaskRootSucces;

        return true;
    }

    /// <summary>
    /// 是否需要 播放剧情，如果需要就播放设置为true
    /// </summary>
    /// <returns>
    /// The should polt.
    /// </returns>
    /// <param name='levelId'>
    /// Level identifier.
    /// </param>
    public bool IsShouldPolt(uint levelId, uint difctlId)
    {
        bool isShould = false;
        
        // Any non-zero difctlId returns false immediately without starting anything.
        if(difctlId != 0)
        {
            return isShould;
        }
        
        List<int> itemValue = null;
        // The level id is used as a parent id. For example, level 7 starts the smallest child
        // whose ParentId is 7, and the method returns true.
        m_dicCacheDara.TryGetValue((int)levelId, out itemValue);

        if (itemValue != null)
        {
            itemValue.Sort((int dataAgin, int nextData) => dataAgin > nextData ? 1 : (dataAgin == nextData) ? 0 : -1);

            TaskEventManager.GetSingel().RunChildTask(itemValue[0]);

            isShould = true;
        }
        return isShould;
    }

    /// <summary>
    /// Uses the finished event's parent and next ids to pick the following node.
    /// </summary>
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
        // Removes the finish handler added in InitData.
        TaskEventManager.GetSingel().OnFinishTaskEvent -= OnTaskRootSucces;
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
