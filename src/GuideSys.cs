/*
 * Runs tutorial guide chains built from the task-event table. InitData groups every row id under
 * its ParentId, and RunTaskEvent starts a chain at the lowest child id, or the next one with
 * jumpZero. Each time TaskEventManager reports a finished task, RunNextNode runs that task's next
 * id if it belongs to the same parent; otherwise it marks the chain finished. A new root starts
 * only after both the finish flag and a NewGuideRoot property change have been seen, in either
 * order, using the player's NewGuideRoot plus 100 as the parent id.
 */
using AnyPlay;
using System;
using System.Collections.Generic;
using UnityEngine;
public class GuideSys : BaseSystem
{
    private bool m_bTaskFinish = false;
    private bool m_bGetNewRoot = false;

    /// <summary>
    /// ParentId mapped to the ids of its child rows, in dictionary enumeration order until
    /// RunTaskEvent sorts them.
    /// </summary>
    private Dictionary<int, List<int>> m_dicCacheDara;
    /// <summary>
    /// Start2GuideNode compares the computed root id against this; for example, NewGuideRoot 1
    /// gives 101, which is below 102.
    /// </summary>
    private readonly int GUIDE_MUST = 102;

    public void RunTaskEvent(int parentId, bool jumpZero)
    {
        List<int> lst = null;
        // A parent id missing from the cache leaves lst null and is only logged.
        m_dicCacheDara.TryGetValue(parentId, out lst);
        if (lst != null && lst.Count > 0)
        {
            //针对配置表中任务不是排序为数组，而是按照规划任务顺序排序，例如1,5,2,6……
            lst.Sort((dataAgin, nextData) => dataAgin > nextData ? 1 : (dataAgin == nextData ? 0 : -1));
            // With jumpZero the chain starts at the second-lowest child id, skipping the first, unless it
            // is the only one.
            if (!jumpZero || lst.Count < 2)
                TaskEventManager.GetSingel().RunChildTask(lst[0]);
            else
                TaskEventManager.GetSingel().RunChildTask(lst[1]);
        }
        else
        {
            LogManager.Log("Guide not has Node! rootId is : " + parentId);
        }
    }

    public void RunNextNode(int parentId, int nextGuid)
    {
        List<int> lst = null;
        m_dicCacheDara.TryGetValue(parentId, out lst);
        // The next id runs only if it is one of this parent's children; any other value ends the
        // chain.
        if (lst != null)
        {
            foreach (var childNode in lst)
            {
                if (childNode == nextGuid)
                {
                    TaskEventManager.GetSingel().RunChildTask(childNode);
                    return;
                }
            }
            // Starting the next root still needs the NewGuideRoot change; RunNextRoot clears both
            // flags only when it actually starts a root.
            m_bTaskFinish = true;
            RunNextRoot(m_bTaskFinish, m_bGetNewRoot);
        }
        else
        {
            LogManager.Log("Guide not has Node! nextGuid is : " + nextGuid);
        }
    }

    public override bool InitData(Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);
        // The cache is built only when DataManager exists.
        if(DataManager.IsExits())
        {
            m_dicCacheDara = new Dictionary<int, List<int>>();
            PropertyLoader<eTaskEventDataProperty> TaskEventData = DataManager.GetSingel().itfTaskEventDataPropert;
            if (TaskEventData != null)
            {
                foreach (int key in TaskEventData.GetDictionary().Keys)
                {
                    Property<eTaskEventDataProperty> TmpProperty = TaskEventData.GetDictionary()[key];
                    int parentId = TmpProperty.ToInt(eTaskEventDataProperty.ParentId);
                    if (m_dicCacheDara.ContainsKey(parentId))
                    {
                        List<int> data = m_dicCacheDara[parentId];
                        data.Add(key);
                        m_dicCacheDara[parentId] = data;
                    }
                    else
                    {
                        List<int> dataList = new List<int>();
                        dataList.Add(key);
                        m_dicCacheDara.Add(parentId, dataList);
                    }
                }
            }
        }
        TaskEventManager.GetSingel().OnFinishTaskEvent += OnTaskRootSucces;
        EventServerMgr.GetSingel().SubscribeEvent(global::eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDynpropertyChanged);
        return true;
    }

    void OnDynpropertyChanged(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange evt = baseEvent as tagEntityDynPropertChange;
        // Enum names are compared as strings, so only a NewGuideRoot change reacts here.
        if (evt != null && evt.eType.ToString().CompareTo(ePlayerDynPropert.NewGuideRoot.ToString()) == 0)
        {
            m_bGetNewRoot = true;
            RunNextRoot(m_bTaskFinish, m_bGetNewRoot);
        }
    }
    int RunNextRoot(bool bFinish, bool bNewroot)
    {
        // Adding 100 turns the stored root index into a parent id; for example, 2 becomes 102.
        int guide = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.NewGuideRoot) + 100;
        if (bFinish && bNewroot)
        {
            RunTaskEvent(guide, true);
            m_bTaskFinish = false;
            m_bGetNewRoot = false;
        }
        return guide;
    }
    void OnTaskRootSucces(TaskEvent taskEvent)
    {
        RunNextNode(taskEvent.itfParnetId, taskEvent.itfNextId);
    }
    /// <summary>
    /// Passing true for both flags starts the root at once; returns true when the root id is below
    /// GUIDE_MUST.
    /// </summary>
    public bool Start2GuideNode()
    {
        int runId = RunNextRoot(true, true);
        if (runId < GUIDE_MUST)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sends the guide-root save request with no payload.
    /// </summary>
    public void OnTaskFinishedSave()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Player_GuideRoot);
    }

    
    public override void BackInit()
    {

    }
    public override void OnEntityDead()
    {
    }
    /// <summary>
    /// Detaches the same two handlers that InitData attached.
    /// </summary>
    public override void Destory()
    {
        TaskEventManager.GetSingel().OnFinishTaskEvent -= OnTaskRootSucces;
        EventServerMgr.GetSingel().UnSubscribeEvent(global::eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDynpropertyChanged);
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
}
