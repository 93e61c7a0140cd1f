/*
 * Runs scripted guide, plot and level events and carries out the actions they name. RunChildTask
 * looks an event id up in three data tables. Each table that has the id gets its own TaskEvent,
 * which is stored by its guid in a shared dictionary and started with CheckStuts. An action is a
 * text such as "Name(a,b)", and RunMethod turns it into a reflective call on a target object with
 * the task id as the first argument. The public handlers below therefore take object parameters
 * and parse each value themselves; they show guide masks and talk panels, create, move or remove
 * entities, change maps, and drive the camera and audio. SuccseTaskEvent retires a finished task
 * and raises OnFinishTaskEvent, and Destory tears everything down so the next GetSingel builds a
 * fresh manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using AnyPlay;

/// <summary>
/// Instances are only made by GetSingel through the private constructor, so InitData has always run
/// before any member uses the dictionary or the fighter.
/// </summary>
public class TaskEventManager
{
    #region ParseMethod
    /// <summary>
    /// Delimiters RunMethod uses to parse an action: the text before "(" is the method name, every
    /// "(" and ")" is then removed, and what is left is split on ",".
    /// </summary>
    private const string Method_Name_Start = "(";
    private const string Method_Name_End = ")";
    private const string Method_Parameter_Split = ",";
    #endregion

    /// <summary>
    /// Holds the single instance. It is null until the first GetSingel and again after Destory, and
    /// IsExits reports this state.
    /// </summary>
    private static TaskEventManager g_Mgr = null;
    /// <summary>
    /// Invoked by SuccseTaskEvent with the finished TaskEvent, after that task has been destroyed
    /// and removed from the active set. Destory clears it.
    /// </summary>
    public OnParentTaskEventFinish OnFinishTaskEvent;
    /// <summary>
    /// Active tasks keyed by TaskEvent.itfGuid. ShowGuideTagetWidgetFromUI and ShowTalkGuide index
    /// it with the parsed task id, so that id must be a live key there or the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<int, TaskEvent> m_dicCurActiveTasks;
    /// <summary>
    /// Built in InitData for mercenary/dungeon use. CreateNpcEntity clears and refills its m_aryLst
    /// on every spawn, so the list only holds the latest NPC.
    /// </summary>
    GeneratorFighter m_Fighter = null;

    /// <summary>
    /// Leaves every field unset. InitData fills them, and only GetSingel calls it.
    /// </summary>
    private TaskEventManager()
    {
        
    }
    /// <summary>
    /// Creates the instance lazily and runs InitData exactly once per instance. After Destory the
    /// next call builds a new manager with an empty task set.
    /// </summary>
    public static TaskEventManager GetSingel()
    {
        if (g_Mgr == null)
        {
            g_Mgr= new TaskEventManager();
            g_Mgr.InitData();
        }
        
        return g_Mgr;
    }

    /// <summary>
    /// Unlike GetSingel it never creates an instance, so callers can check for one without building
    /// it.
    /// </summary>
    public static bool IsExits()
    {
        return g_Mgr != null;
    }

    #region RunChildTask
    /// <summary>
    /// Tries the same id against the guide, plot and level tables in that order. Each table that
    /// has it starts its own TaskEvent, so one id can start up to three tasks. When two of them
    /// share a guid, the later one destroys and replaces the earlier.
    /// </summary>
    public void RunChildTask(int taskEventId)
    {
        RunChildTaskGuide(taskEventId);
        RunChildTaskPlot(taskEventId);
        RunChildTaskLevel(taskEventId);
    }
    void RunChildTaskGuide(int taskEventId)
    {
        // A null property means this table lacks the id, and the method then does nothing.
        AnyPlay.Property<eTaskEventDataProperty> taskEventPropet =
            DataManager.GetSingel().itfTaskEventDataPropert.GetProperty(taskEventId);
        if (taskEventPropet != null)
        {
            TaskEvent task = new TaskEvent(taskEventPropet);
            // A running task with the same guid is destroyed and removed first, because
            // Dictionary.Add throws ArgumentException on a duplicate key.
            if (m_dicCurActiveTasks.ContainsKey(task.itfGuid))
            {
                m_dicCurActiveTasks[task.itfGuid].Destory();
                LogManager.Log("had same task, guid is " + task.itfGuid);
                m_dicCurActiveTasks.Remove(task.itfGuid);
            }
            
            m_dicCurActiveTasks.Add(task.itfGuid, task);

            // Starts the task only after it is registered, so if this leads straight to
            // SuccseTaskEvent, the entry that method indexes by guid already exists.
            task.CheckStuts();
        }

    }
    void RunChildTaskPlot(int taskEventId)
    {
        // Same steps as the guide path, reading the plot table instead. Tasks from all three
        // tables share one dictionary, so a guid used in two tables collides here.
        AnyPlay.Property<eTaskEventDataProperty> taskEventPropet =
            DataManager.GetSingel().itfPoltEventDaraPropert.GetProperty(taskEventId);
        if (taskEventPropet != null)
        {
            TaskEvent task = new TaskEvent(taskEventPropet);
            if (m_dicCurActiveTasks.ContainsKey(task.itfGuid))
            {
                m_dicCurActiveTasks[task.itfGuid].Destory();
                LogManager.Log("had same task, guid is " + task.itfGuid);
                m_dicCurActiveTasks.Remove(task.itfGuid);
            }
            
            m_dicCurActiveTasks.Add(task.itfGuid, task);

            task.CheckStuts();
        }

    }
    void RunChildTaskLevel(int taskEventId)
    {
        // Same steps again against the level table, which runs last and so wins any guid collision
        // with the other two.
        AnyPlay.Property<eTaskEventDataProperty> taskEventPropet =
            DataManager.GetSingel().itfLevelEventDaraPropert.GetProperty(taskEventId);
        if (taskEventPropet != null)
        {
            TaskEvent task = new TaskEvent(taskEventPropet);
            if (m_dicCurActiveTasks.ContainsKey(task.itfGuid))
            {
                m_dicCurActiveTasks[task.itfGuid].Destory();
                LogManager.Log("had same task, guid is " + task.itfGuid);
                m_dicCurActiveTasks.Remove(task.itfGuid);
            }
            
            m_dicCurActiveTasks.Add(task.itfGuid, task);

            task.CheckStuts();
        }

    }
    #endregion

    /// <summary>
    /// Example: with taskId 1001 and "Wait(3, 1.5)", the name is "Wait", the leftover "3, 1.5"
    /// splits into "3" and " 1.5", and the call receives the strings "1001", "3", "1.5". Only the
    /// argument count is checked against the method, not the types. The arguments stay strings, so
    /// target parameters must accept string; the handlers here take object and parse the values
    /// themselves. Invoke wraps any exception a handler throws in TargetInvocationException.
    /// </summary>
    public void RunMethod(object targetObj,int taskId, string methodInfos)
    {
        // A null methodInfos throws NullReferenceException here. Empty or whitespace-only text
        // returns silently.
        string tempMeathodInfos = methodInfos.Trim();
        if (string.IsNullOrEmpty(tempMeathodInfos))
        {
            // parse error
            return;
        }
        //-------method---------
        string methodName = tempMeathodInfos.Substring(0,tempMeathodInfos.IndexOf(Method_Name_Start));
        // The name is the text before the first "("; text with no "(" gives IndexOf -1, and
        // Substring throws on the line above. Replace then removes every occurrence of the name
        // and then all parentheses, leaving only the argument list.
        tempMeathodInfos = tempMeathodInfos.Replace(methodName,string.Empty);
        tempMeathodInfos = tempMeathodInfos.Replace(Method_Name_Start, string.Empty);
        tempMeathodInfos = tempMeathodInfos.Replace(Method_Name_End, string.Empty);

        string[] strParameters ;
        List<string> lstPara = new List<string>();
        if (!string.IsNullOrEmpty(tempMeathodInfos))
        {
            // Empty pieces are dropped, so "3,,4" yields "3" and "4" rather than three values.
            strParameters = tempMeathodInfos.Split(new string[] { Method_Parameter_Split }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string paramer in strParameters)
            {
                lstPara.Add(paramer);
            }
        }
        else
        {
            strParameters = new string[0];
        }
        // Slot 0 is reserved for the task id, so every action method's first parameter gets the
        // task id as text, for example "1001".
        string [] paramrs = new string[lstPara.Count + 1];
        paramrs[0] = taskId + string.Empty;
        for (int i = 0; i < lstPara.Count; ++i)
        {
            if (string.IsNullOrEmpty(strParameters[i]))
            {
                continue;
            }
            // Each argument is trimmed, so "Wait( 3 , 1.5 )" passes "3" and "1.5".
            paramrs[i + 1] =  lstPara[i].Trim();
        }
        // GetMethod(string) matches public methods by name alone. A non-public method is not
        // found, and overloads sharing the name throw AmbiguousMatchException, so action methods
        // must be public and uniquely named.
        MethodInfo method = targetObj.GetType().GetMethod(methodName);
        if (method != null && method.GetParameters() != null)
        {
            int count = method.GetParameters().Length;
            if (count == paramrs.Length)
            {
                method.Invoke(targetObj, paramrs);
            }
            else
            {
                LogManager.LogError("current method paramers is error! :" + methodName+" taskId : "+taskId);
            }
        }
        else
        {
            LogManager.LogError("current method fuction is not exits! :" + methodName + " taskId : " + taskId);
        }
    }

    /// <summary>
    /// Yields once, returning 2f, and then invokes the method with the given arguments. It only
    /// runs when started with StartCoroutine.
    /// </summary>
    IEnumerator LateInvokeMethod(object targetObj,MethodInfo method,object[] paramers)
    {
        yield return 2f;
        method.Invoke(targetObj,paramers);
    }

    /// <summary>
    /// Indexes by guid before doing anything else, so an inactive guid throws KeyNotFoundException
    /// and the callback never fires. The entry is removed before listeners run, so a listener that
    /// restarts the same id through RunChildTask adds it without a collision.
    /// </summary>
    public void SuccseTaskEvent(TaskEvent taskEvent)
    {
        m_dicCurActiveTasks[taskEvent.itfGuid].Destory();
        m_dicCurActiveTasks.Remove(taskEvent.itfGuid);
        if (OnFinishTaskEvent != null)
        {
            OnFinishTaskEvent(taskEvent);
        }
    }

    /// <summary>
    /// Must run before any task method, since RunChildTask, SuccseTaskEvent and the handlers all
    /// dereference m_dicCurActiveTasks.
    /// </summary>
    void InitData()
    {
        m_Fighter = new GeneratorFighter();
        m_Fighter.OnInit(GeneratorFighter.FighterType.Mercenary, GeneratorFighter.ActionType.Dungeon);
        m_dicCurActiveTasks = new Dictionary<int, TaskEvent>();
    }

    /// <summary>
    /// Highlights a named widget inside a named root panel, then repeats the highlight at end of
    /// frame. Every argument comes from text: int.Parse and float.Parse throw FormatException on
    /// bad input and follow the current culture's number format. Enum.Parse is case-sensitive and
    /// throws ArgumentException for an unknown arrow name.
    /// </summary>
    public void ShowGuideTagetWidgetFromUI(object taskIdObj,object panelNameObj,object targetNameObj,object colliderOffsetXObj,object colliderOffsetYObj,object arrowDirObj,object testOffsetXObj,object testOffsetYObj,object arrowContextIdObj)
    {
        // The mask panel is shown first, so it stays visible even when the target below isn't
        // found.
        UnityEngine.GameObject objMaskPanel = GuiManager.GetSingel().ShowPanelObj("GuideMaskPanel", true);
        int nTaskId = int.Parse(taskIdObj.ToString());
        string panelName = panelNameObj.ToString();
        string targetName = targetNameObj.ToString();
        float boxColliderOffsetX = float.Parse(colliderOffsetXObj.ToString());
        float boxColliderOffsetY = float.Parse(colliderOffsetYObj.ToString());
        string strArrowDir = arrowDirObj.ToString();
        float textOffsetX = float.Parse(testOffsetXObj.ToString());
        float textOffsetY = float.Parse(testOffsetYObj.ToString());
        int arrowContextId = int.Parse(arrowContextIdObj.ToString());
        eGuideArrowDirection arrowDir = (eGuideArrowDirection)Enum.Parse(typeof(eGuideArrowDirection), strArrowDir);

        // Without the root panel nothing is highlighted and no end-of-frame retry is started.
        UnityEngine.GameObject panel = GuiManager.GetSingel().GetRootPanelObj(panelName);
        if (panel != null)
        {
            UnityEngine.GameObject targetWidget = GuiManager.GetPanelObj(panel, targetName);
            if (targetWidget != null && objMaskPanel != null)
            {
                GuideMaskPanel maskPanel = objMaskPanel.GetComponent<GuideMaskPanel>();
                if (maskPanel != null)
                {
                    maskPanel.RefreshPanel(targetWidget, true, new UnityEngine.Vector2(boxColliderOffsetX, boxColliderOffsetY), arrowDir, new UnityEngine.Vector2(textOffsetX, textOffsetY), arrowContextId);
                }
            }

            // The retry is scheduled even when the widget wasn't found this frame.
            // m_dicCurActiveTasks[nTaskId] throws KeyNotFoundException here if the task id isn't
            // active.
            GameMainObj.GetSingel().StartCoroutine(LateUpdateMaskPanel(m_dicCurActiveTasks[nTaskId], panelName, targetName, new UnityEngine.Vector2(boxColliderOffsetX, boxColliderOffsetY), arrowDir, new UnityEngine.Vector2(textOffsetX, textOffsetY), arrowContextId));
        }
    }
    /// <summary>
    /// Waits until the end of the frame and then repeats the full lookup instead of reusing earlier
    /// objects, so it acts on whatever panel and widget exist at that point.
    /// </summary>
    IEnumerator LateUpdateMaskPanel(TaskEvent task, string panelName, string targetName, UnityEngine.Vector2 boxColliderOffset, eGuideArrowDirection arrowDir, UnityEngine.Vector2 textOffset, int arrowContextId = -1)
    {
        yield return new UnityEngine.WaitForEndOfFrame();
        UnityEngine.GameObject objMaskPanel = GuiManager.GetSingel().ShowPanelObj("GuideMaskPanel", true);
        UnityEngine.GameObject panel = GuiManager.GetSingel().GetRootPanelObj(panelName);
        if (panel != null)
        {
            UnityEngine.GameObject targetWidget = GuiManager.GetPanelObj(panel, targetName);
            if (targetWidget != null && objMaskPanel != null)
            {
                GuideMaskPanel maskPanel = objMaskPanel.GetComponent<GuideMaskPanel>();
                if (maskPanel != null)
                {
                    maskPanel.RefreshPanel(targetWidget, true, boxColliderOffset, arrowDir, textOffset, arrowContextId);
                }
            }
        }
    }
    /// <summary>
    /// Depth-first search returning the first descendant whose name equals targetName and whose
    /// UILabel text parses to labelVal. Each child is tested and then its whole subtree is searched
    /// before the next sibling. Every child carrying that name must have a UILabel, because its
    /// text is read directly.
    /// </summary>
    public UnityEngine.Transform GetTransformChild(UnityEngine.GameObject paraentObj,string targetName,int labelVal)
    {
        if (paraentObj == null)
        {
            return null;
        }
        UnityEngine.Transform resultTransform = null;
        foreach (UnityEngine.Transform child in paraentObj.transform)
        {
            if (child == null)
            {
                continue;
            }

            // string.CompareTo is a culture-sensitive comparison; 0 means the names compare equal.
            if (child.name.CompareTo(targetName) == 0)
            {
                UILabel showLabel = child.GetComponent<UILabel>();
                int val;
                // Text that isn't an integer leaves val at 0, so a labelVal of 0 also matches such
                // labels.
                int.TryParse(showLabel.text,out val);
                if (val == labelVal)
                {
                    return child;
                }
            }

            // Descends even when the name matched but the number didn't, so a deeper label can
            // still match.
            resultTransform = GetTransformChild(child.gameObject, targetName, labelVal);
            // Uses Unity's implicit bool on Transform, which is false for null or destroyed
            // objects.
            if (resultTransform)
            {
                return resultTransform;
            }
        }
        return null;
    }

    /// <summary>
    /// Searches the whole UI root for a "LabelSid" label whose number equals the sid and highlights
    /// that label's parent. For sid 205, the first such label whose text parses to 205 is used.
    /// </summary>
    public void ShowGuideTagetWidgetFromSid(object taskIdObj, object sidObj, object colliderOffsetXObj, object colliderOffsetYObj, object arrowDirObj, object testOffsetXObj, object testOffsetYObj, object arrowContextIdObj)
    {
        UnityEngine.GameObject objMaskPanel = GuiManager.GetSingel().ShowPanelObj("GuideMaskPanel", true);
        int nTaskId = int.Parse(taskIdObj.ToString());
        int nSid = int.Parse(sidObj.ToString());
        string labelName = "LabelSid";
        float boxColliderOffsetX = float.Parse(colliderOffsetXObj.ToString());
        float boxColliderOffsetY = float.Parse(colliderOffsetYObj.ToString());
        string strArrowDir = arrowDirObj.ToString();
        float textOffsetX = float.Parse(testOffsetXObj.ToString());
        float textOffsetY = float.Parse(testOffsetYObj.ToString());
        int arrowContextId = int.Parse(arrowContextIdObj.ToString());
        eGuideArrowDirection arrowDir = (eGuideArrowDirection)Enum.Parse(typeof(eGuideArrowDirection), strArrowDir);

        // If there is no UI root, GetTransformChild returns null and nothing is highlighted this
        // frame.
        UnityEngine.GameObject uiRoot = GuiManager.GetSingel().GetRoot();
        UnityEngine.Transform targetObj = GetTransformChild(uiRoot, labelName, nSid);
        if (targetObj != null)
        {
            UnityEngine.Transform itemTransfrom = targetObj.transform.parent;
            if (itemTransfrom != null && objMaskPanel != null)
            {
                GuideMaskPanel maskPanel = objMaskPanel.GetComponent<GuideMaskPanel>();
                if (maskPanel != null)
                {
                    maskPanel.RefreshPanel(itemTransfrom.gameObject, true, new UnityEngine.Vector2(boxColliderOffsetX, boxColliderOffsetY), arrowDir, new UnityEngine.Vector2(textOffsetX, textOffsetY), arrowContextId);
                }
            }
        }

        // Unlike the UI-panel variant, the end-of-frame retry here starts unconditionally, so a
        // target that appears later in the frame still gets highlighted.
        GameMainObj.GetSingel().StartCoroutine(LateUpdateMaskPanel2Sid(null, nSid, new UnityEngine.Vector2(boxColliderOffsetX, boxColliderOffsetY), arrowDir, new UnityEngine.Vector2(textOffsetX, textOffsetY), arrowContextId));
    }

    /// <summary>
    /// Repeats the sid search after WaitForEndOfFrame and highlights the label's parent, doing
    /// nothing at any step where an object is missing.
    /// </summary>
    IEnumerator LateUpdateMaskPanel2Sid(TaskEvent task, int curSid, UnityEngine.Vector2 boxColliderOffset, eGuideArrowDirection arrowDir, UnityEngine.Vector2 textOffset, int arrowContextId = -1)
    {
        yield return new UnityEngine.WaitForEndOfFrame();
        UnityEngine.GameObject objMaskPanel = GuiManager.GetSingel().ShowPanelObj("GuideMaskPanel", true);

        UnityEngine.GameObject uiRoot = GuiManager.GetSingel().GetRoot();
        if (uiRoot != null)
        {
            UnityEngine.Transform targetObj = GetTransformChild(uiRoot, "LabelSid", curSid);
            if (targetObj != null)
            {
                UnityEngine.Transform itemTransfrom = targetObj.transform.parent;
                if (itemTransfrom != null && objMaskPanel != null)
                {
                    GuideMaskPanel maskPanel = objMaskPanel.GetComponent<GuideMaskPanel>();
                    if (maskPanel != null)
                    {
                        maskPanel.RefreshPanel(itemTransfrom.gameObject, true, boxColliderOffset, arrowDir, textOffset, arrowContextId);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks a scene object by widget type and highlights it, passing false to RefreshPanel where
    /// the UI variants pass true. A map NPC is found by numeric index, a drop by its shown-name
    /// text, and a monster or player by guid or "MainPlayer". Any other type highlights nothing,
    /// and there is no end-of-frame retry.
    /// </summary>
    public void ShowGuideTagetWidgetFrom3D(object taskIdObj, object widgetTypeObj, object targetIdObj, object colliderOffsetXObj, object colliderOffsetYObj, object arrowDirObj, object testOffsetXObj, object testOffsetYObj, object arrowContextIdObj)
    {
        UnityEngine.GameObject objMaskPanel = GuiManager.GetSingel().ShowPanelObj("GuideMaskPanel", true);
        int nTaskId = int.Parse(taskIdObj.ToString());
        e3DWidgetType widgetType = (e3DWidgetType)Enum.Parse(typeof(e3DWidgetType), widgetTypeObj.ToString());
        int nSID = 0;
        // TryParse keeps text ids such as guids or drop names from throwing; nSID is then 0, and
        // only the E_MapNPC case reads it.
        int.TryParse(targetIdObj.ToString(), out nSID);
        float boxColliderOffsetX = float.Parse(colliderOffsetXObj.ToString());
        float boxColliderOffsetY = float.Parse(colliderOffsetYObj.ToString());
        string strArrowDir = arrowDirObj.ToString();
        float textOffsetX = float.Parse(testOffsetXObj.ToString());
        float textOffsetY = float.Parse(testOffsetYObj.ToString());
        int arrowContextId = int.Parse(arrowContextIdObj.ToString());

        UnityEngine.GameObject targetWidget = null;
        switch (widgetType)
        {
            case e3DWidgetType.E_MapNPC:
                targetWidget = GetMapNpcPos(nSID);
                break;
            case e3DWidgetType.E_Drop:
                targetWidget = GetDropItemPos(targetIdObj.ToString());
                break;
            case e3DWidgetType.E_Monster:
            case e3DWidgetType.E_Player:
                string entityGuid = targetIdObj.ToString();
                targetWidget = GetEntityPos(entityGuid);
                break;
            default:
                targetWidget = null;
                break;
        }
        if (targetWidget != null && objMaskPanel != null)
        {
            GuideMaskPanel maskPanel = objMaskPanel.GetComponent<GuideMaskPanel>();
            if (maskPanel != null)
            {
                // The arrow name is parsed only once a target is found, so a bad name throws only
                // in that case.
                eGuideArrowDirection arrowDir = (eGuideArrowDirection)Enum.Parse(typeof(eGuideArrowDirection), strArrowDir);
                maskPanel.RefreshPanel(targetWidget, false, new UnityEngine.Vector2(boxColliderOffsetX, boxColliderOffsetY), arrowDir, new UnityEngine.Vector2(textOffsetX, textOffsetY), arrowContextId);
            }
        }
    }

    /// <summary>
    /// Highlights a screen position given as fractions of the screen. For example, 0.5 and 0.25 on
    /// a 1920x1080 screen give screen point (960, 270).
    /// </summary>
    public void ShowGuideTagetWidgetFromData(object taskIdObj, object targetXVal, object targetYVal, object colliderOffsetXObj, object colliderOffsetYObj, object arrowDirObj, object testOffsetXObj, object testOffsetYObj, object arrowContextIdObj)
    {
        UnityEngine.GameObject objMaskPanel = GuiManager.GetSingel().ShowPanelObj("GuideMaskPanel", true);
        int nTaskId = int.Parse(taskIdObj.ToString());
        float valX = float.Parse(targetXVal.ToString());
        float valY = float.Parse(targetYVal.ToString());
        float boxColliderOffsetX = float.Parse(colliderOffsetXObj.ToString());
        float boxColliderOffsetY = float.Parse(colliderOffsetYObj.ToString());
        string strArrowDir = arrowDirObj.ToString();
        float textOffsetX = float.Parse(testOffsetXObj.ToString());
        float textOffsetY = float.Parse(testOffsetYObj.ToString());
        int arrowContextId = int.Parse(arrowContextIdObj.ToString());

        float camareZ = UICamera.mainCamera.transform.position.z;
        // The z value is the UI camera's own world z, and ScreenToWorldPoint treats z as distance
        // in front of the camera.
        UnityEngine.Vector3 tempShowTragetPos = new UnityEngine.Vector3(valX * UnityEngine.Screen.width, valY * UnityEngine.Screen.height, camareZ);
        tempShowTragetPos = UICamera.mainCamera.ScreenToWorldPoint(tempShowTragetPos);

        if ((objMaskPanel != null))
        {
            GuideMaskPanel maskPanel = objMaskPanel.GetComponent<GuideMaskPanel>();
            if ((maskPanel!=null))
            {
                eGuideArrowDirection arrowDir = (eGuideArrowDirection)Enum.Parse(typeof(eGuideArrowDirection), strArrowDir);
                maskPanel.RefreshPanel(tempShowTragetPos, new UnityEngine.Vector2(boxColliderOffsetX, boxColliderOffsetY), arrowDir, new UnityEngine.Vector2(textOffsetX, textOffsetY), arrowContextId);
            }
        }
    }
    public void SaveGuideID(object taskIdObject)
    {
        // Parsing throws FormatException when the task id text isn't an integer.
        int nTaskID = int.Parse(taskIdObject.ToString());

        // Requires the Guide system to be registered as a GuideSys; otherwise the cast gives null
        // and the next call throws.
        GuideSys sys = Global.GetSingel().GetSys(GlobalSys.Guide) as GuideSys;
        sys.OnTaskFinishedSave();
    }
    /// <summary>
    /// TryParse means a non-numeric language id becomes 0, and only positive ids show a box. The
    /// style is parsed first, so an unknown style name throws even when no box would be shown.
    /// </summary>
    public void ShowMessageBox(object taskIdObject,object strInfoObj,object eStlyObj)
    {
        int strInfo;
        string style = eStlyObj.ToString();
        int.TryParse(strInfoObj.ToString(),out strInfo);
        eMessageBoxStly eStyle = (eMessageBoxStly)Enum.Parse(typeof(eMessageBoxStly), style);
        if (strInfo > 0)
        {
            MessageBoxPanel.GetSingel().Pop(DataManager.GetSingel().GetLanguageString(strInfo), eStyle, null, null, null, "*<28129>*", "*<28039>*");
        }
    }
    /// <summary>
    /// Shows the talk panel and hands it the active task for this id together with the talk type,
    /// language id, actor name and size. The task id must be active, or the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    public void ShowTalkGuide(object taskIdObj,object talkTypeObj,object languageIdObj,object actorNameObj,object actorSizeObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        string strTalkType = talkTypeObj.ToString();
        int languageId = int.Parse(languageIdObj.ToString());
        string actorName = actorNameObj.ToString();
        float actorSize = float.Parse(actorSizeObj.ToString());

        UnityEngine.GameObject guideTalkObj = GuiManager.GetSingel().ShowPanelObj("GuideTalkPanel", true);
        if ((guideTalkObj!=null))
        {
            GuideTalkPanel guideTalkPanel = guideTalkObj.GetComponent<GuideTalkPanel>();
            if ((guideTalkPanel!=null))
            {
                // The talk type is parsed only when the panel component exists, so a bad name
                // throws only in that case.
                eGuideTalkType talkType = (eGuideTalkType)Enum.Parse(typeof(eGuideTalkType), strTalkType);
                guideTalkPanel.RefreshTalk(m_dicCurActiveTasks[nTaskId], talkType, languageId, actorName, actorSize);
            }
        }
    }
    /// <summary>
    /// Walks from the UI root to the named panel and then to the named widget, returning quietly if
    /// any of them is missing. bool.Parse accepts "true" or "false" in any letter case and throws
    /// FormatException on other text.
    /// </summary>
    public void ShowPanelWidget(object taskObj,object panelNameObj,object widgetNameObj,object bShowObj)
    {
        int nTaskId = int.Parse(taskObj.ToString());
        string panelName = panelNameObj.ToString();
        string widgetName = widgetNameObj.ToString();
        bool bVisible = bool.Parse(bShowObj.ToString());

        UnityEngine.GameObject root = GuiManager.GetSingel().GetRoot();
        if (root == null)
        {
            return;
        }
        UnityEngine.GameObject panel = GuiManager.GetPanelObj(root,panelName);
        if (panel == null)
        {
            return;
        }
        UnityEngine.GameObject widget = GuiManager.GetPanelObj(panel, widgetName);
        if (widget == null)
        {
            return;
        }

        NGUITools.SetActive(widget,bVisible);
    }
    UnityEngine.GameObject GetDropItemPos(string langugeId)
    {
        // Returns the scene object of the first drop with that shown name, or null when there is
        // none.
        Entity dropItem = GetDropItem(langugeId);
        if (dropItem!=null)
        {
            return dropItem.itfObjTarget;
        }
        return null;
    }
    Entity GetDropItem(string langugeId)
    {
        // Linear scan over all drop-item entities. Entries that aren't DropItem are skipped, and
        // the first whose ShowName text compares equal to the given string wins.
        List<Entity> entitys = EntityManager.GetSingel().GetListData(eEntityType.E_ET_DROPITEM);
        if (entitys != null && entitys.Count> 0)
        {
            foreach (Entity entity in entitys)
            {
                DropItem dropItem = entity as DropItem;
                if (dropItem != null && dropItem.itfDynPropert.ToString(eDropItemDynPropert.ShowName).CompareTo(langugeId)==0)
                {
                    return entity;
                }
            }
        }
        return null;
    }
    UnityEngine.GameObject GetMapNpcPos(int nSid)
    {
        // Returns the scene object of the map NPC with that index, or null when there is none.
        Entity mapNpc = GetMapNpc(nSid);
        if (mapNpc != null)
        {
            return mapNpc.itfObjTarget;
        }
        return null;
    }
    Entity GetMapNpc(int nSid)
    {
        // Linear scan returning the first MapNPC whose Index property equals nSid. With duplicate
        // indexes, later NPCs are never reached.
        List<Entity> entities = EntityManager.GetSingel().GetListData(eEntityType.E_ET_MAP_NPC);
        if ((entities!= null) && entities.Count >0)
        {
            foreach (Entity entity in entities)
            {
                MapNPC mapNpc = entity as MapNPC;
                if ((mapNpc!= null) && mapNpc.itfDataPropert.ToInt(eMapNPCDataPropert.Index) == nSid)
                {
                    return entity;
                }
            }
        }
        return null;
    }
    UnityEngine.GameObject GetEntityPos(string strGUID)
    {
        // Returns the object only when IsSafeEntity accepts the entity; otherwise it returns null.
        Entity entity = GetEntity(strGUID);
        if (EntityManager.IsSafeEntity(entity))
        {
            return entity.itfObjTarget;
        }
        return null;
    }
    Entity GetEntity(string strGUID)
    {
        // The literal "MainPlayer" stands for the local main player. Every other string is looked
        // up as a guid in EntityManager.
        if (strGUID.CompareTo("MainPlayer") == 0)
        {
            return Global.GetSingel().itfMianPlayer;
        }
        return EntityManager.GetSingel().GetEntity(strGUID);
    }
    public void CreateMap(object taskIdObj, object nMapIdObj)
    {
        // With no MapSys registered the call does nothing.
        MapSys sys = Global.GetSingel().itfSystem.GetSystem((System.Enum)GlobalSys.Map) as MapSys;
        if(sys == null)
        {
            return;
        }
        string MainCityStr = nMapIdObj.ToString();
        // "MainScene" returns to the main city without parsing the task id. Any other value must
        // be an integer map id.
        if ("MainScene".CompareTo(MainCityStr) == 0)
        {
            sys.BackToMajorCity();
        }
        else
        {
            int taskID = int.Parse(taskIdObj.ToString());
            int nMapId = int.Parse(MainCityStr);
            // The map id is cast to uint, so "3005" becomes 3005. A negative id wraps in the
            // default unchecked context, for example -1 becomes 4294967295.
            Hashtable assistant = Utility.Hash(
            "map_type", MapType.TaskEvent,
            "map_id", (uint)nMapId);

            sys.EnterMap(assistant);
        }
    }

    public void RunCameraAnimation(object taskIdObj, object strCameraAinNameObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        string strCameraAinName = strCameraAinNameObj.ToString();

        // Plays the named camera-root animation, and skips it when Global isn't available.
        if (Global.GetSingel() != null)
        {
            Global.GetSingel().PlayCameraRootAnimation(strCameraAinName);
        }
    }
    /// <summary>
    /// Attaches the camera root to the entity's object with offset (fX, fY, fZ). A plain null check
    /// is used here rather than IsSafeEntity, and nothing happens if the entity or its object is
    /// missing.
    /// </summary>
    public void AttachCameraRoot(object taskIdObj, object strGUIDObj, object fXObj, object fYObj, object fZObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        string strGUID = strGUIDObj.ToString();
        float fX = float.Parse(fXObj.ToString());
        float fY = float.Parse(fYObj.ToString());
        float fZ = float.Parse(fZObj.ToString());

        Entity entity = GetEntity(strGUID);
        if (entity != null && entity.itfObjTarget!=null && Global.GetSingel()!=null)
        {
            Global.GetSingel().AttachCameraRoot(entity.itfObjTarget, new UnityEngine.Vector3(fX, fY, fZ));
        }
    }
    public void PlayLoopMusci(object taskIdObj,object strLoopNameObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        string strLoopName = strLoopNameObj.ToString();
        // 先关闭所有
        AudioManager.GetSingel().StopAllLoopSound();

        // Because every looping sound was stopped first, only this one keeps looping afterwards.
        AudioManager.GetSingel().PlaySound(strLoopName, true);
    }
    /// <summary>
    /// Turns the main player into level 60 with the profession stored under
    /// "CreatePlayerProfession", or 1 when that key is unset. It then marks all data for
    /// recalculation and sets itfNeedFullOfBlood.
    /// </summary>
    public void TransMainPlayer(object taskIdObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        Player mainPlayer = Global.GetSingel().itfMianPlayer;
        if (mainPlayer != null)
        {
            mainPlayer.SetDynPropert<int>(ePlayerDynPropert.Level, 60);
            int changeProId = UnityEngine.PlayerPrefs.GetInt("CreatePlayerProfession",1);
            mainPlayer.SetDynPropert<int>(ePlayerDynPropert.Profession, changeProId);
            mainPlayer.ChangeOucc();
            mainPlayer.itfNeedCalculateAllData = true;
            mainPlayer.itfNeedFullOfBlood = true;
            EquipEntitySys equipSys = mainPlayer.itfSysMgr.GetSystem((System.Enum)eEntitySys.E_ES_EQUIP) as EquipEntitySys;
            if (equipSys != null)
            {
                // The profession passes through byte.Parse, for example 3 becomes byte 3. A stored
                // value above 255 throws OverflowException.
                equipSys.ChangeEquipOnTaskEvent((eEntityProfession)byte.Parse(changeProId.ToString()), (eEntitySex)mainPlayer.itfDynPropert.ToInt(ePlayerDynPropert.SEX));
            }
            // BattlePanel is hidden and then shown again, in that order, after the stat changes.
            GuiManager.GetSingel().ShowPanelObj("BattlePanel", false, true, true);
            GuiManager.GetSingel().ShowPanelObj("BattlePanel", true);
        }
    }
    /// <summary>
    /// Reverses TransMainPlayer by setting level 1 and profession 0 and playing the stand
    /// animation, but it leaves equipment unchanged.
    /// </summary>
    public void UnTransMainPlayer(object taskIdObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        Player mainPlayer = Global.GetSingel().itfMianPlayer;
        if (mainPlayer != null)
        {
            mainPlayer.SetDynPropert<int>(ePlayerDynPropert.Level, 1);
            mainPlayer.SetDynPropert<int>(ePlayerDynPropert.Profession, 0);
            mainPlayer.ChangeOucc();
            // Reads the legacy Animation component of the player's object and plays the stand clip
            // name chosen for this player.
            mainPlayer.itfObjTarget.animation.Play(StatesEntitySys.GetStandAniName(mainPlayer));
            mainPlayer.itfNeedCalculateAllData = true;
            mainPlayer.itfNeedFullOfBlood = true;
            GuiManager.GetSingel().ShowPanelObj("BattlePanel", false, true, true);
            GuiManager.GetSingel().ShowPanelObj("BattlePanel", true);
        }
    }
    /// <summary>
    /// Spawns a monster at the given position with yaw fAngelY (X and Z rotation 0), starts its AI
    /// in AIMonsterSpawn and enables it. It then sets the attack group and fires the monster-appear
    /// event.
    /// </summary>
    public void CreateMonsterEntity(object taskIdObj,object strGUIDObj,object nSidObj,object fBronXObj,object fBronYObj,object fBronZObj,
        object fAngelYObj,object eAttackIDObj)
    {

        int nTaskId = int.Parse(taskIdObj.ToString());
        string strGUID = strGUIDObj.ToString();
        int nSID = int.Parse(nSidObj.ToString());
        float fBronX = float.Parse(fBronXObj.ToString());
        float fBronY = float.Parse(fBronYObj.ToString());
        float fBronZ = float.Parse(fBronZObj.ToString());
        float fAngelY = float.Parse(fAngelYObj.ToString());

        tagMonsterAppear eventMonsterAppear = new tagMonsterAppear();
        eventMonsterAppear.lstGUID = new List<string>();

        Monster monster = EntityManager.GetSingel().CreateMonster(strGUID, nSID, new UnityEngine.Vector3(fBronX, fBronY, fBronZ),true);
        if (monster!=null)
        {
            monster.itfObjTarget.transform.localEulerAngles = new UnityEngine.Vector3(0, fAngelY, 0);
            MonsterAISys monsterAiSys = monster.itfSysMgr.GetSystem((System.Enum)eEntitySys.E_ES_MONSTER_AI) as MonsterAISys;
            if (monsterAiSys!=null)
            {
                monsterAiSys.itfAIState = new AIMonsterSpawn();
                monsterAiSys.itfEnable = true;
            }

            // Only a successful spawn puts the guid in the event list. A failed spawn still fires
            // the event, with an empty list.
            eventMonsterAppear.lstGUID.Add(strGUID);
        }

        // The attack group is parsed after the spawn, so an unknown name throws with the monster
        // already created and the appear event not fired.
        eEntityAttackGroup eAttackID = (eEntityAttackGroup)Enum.Parse(typeof(eEntityAttackGroup), eAttackIDObj.ToString());
        // The entity is looked up again by guid, so the attack group is set whenever an entity
        // with that guid exists.
        Entity entity = GetEntity(strGUID);
        if (EntityManager.IsSafeEntity(entity))
        {
            entity.itfAttackGroupId = eAttackID;
        }
        
        EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_MONSTER_APPEAR, eventMonsterAppear);
    }

    /// <summary>
    /// Replaces the fighter's list with a single locked NPC entry (guid, sid, level) and asks it to
    /// place that follower at the main player's position with yaw fAngelY. The main player must
    /// exist, because its transform is read.
    /// </summary>
    public void CreateNpcEntity(object taskIdObj,object strGUIDObj,object nSidObj,object fBronXObj,object fBronYObj,object fBronZObj,object fAngelYObj,object nLevObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        string strGUID = strGUIDObj.ToString();
        int nSID = int.Parse(nSidObj.ToString());
        float fBronX = float.Parse(fBronXObj.ToString());
        float fBronY = float.Parse(fBronYObj.ToString());
        float fBronZ = float.Parse(fBronZObj.ToString());
        float fAngelY = float.Parse(fAngelYObj.ToString());
        int nLev = int.Parse(nLevObj.ToString());
        List<string> lstGuids = new List<string>();
        lstGuids.Add(strGUID);
        if (m_Fighter.m_aryLst != null)
        {
            m_Fighter.m_aryLst.Clear();
        }
        tagMercenaryInfor newNpc = new tagMercenaryInfor();
        newNpc.strGuid = strGUID;
        newNpc.nSid = nSID;
        newNpc.nLv = nLev;
        newNpc.bLockCreate = true;
        m_Fighter.m_aryLst.Add(newNpc);
        m_Fighter.SetFollowers(lstGuids, Global.GetSingel().itfMianPlayer.itfObjTarget.transform.position, fAngelY, "",Global.GetSingel().itfMianPlayer,true);
    }

    public void MoveEntity(object taskIdObj,object strGUIDObj,object fMoveXObj,object fMoveYObj,object fMoveZObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        string strGUID = strGUIDObj.ToString();
        float fMoveX = float.Parse(fMoveXObj.ToString());
        float fMoveY = float.Parse(fMoveYObj.ToString());
        float fMoveZ = float.Parse(fMoveZObj.ToString());

        // Tells the entity's move system to move to the given point, and skips entities that fail
        // IsSafeEntity or have no move system.
        Entity entity = GetEntity(strGUID);
        if (EntityManager.IsSafeEntity(entity))
        {
            MoveEntitySys sys = entity.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
            if (sys != null)
            {
                sys.Move(new UnityEngine.Vector3(fMoveX, fMoveY, fMoveZ));
            }
        }
    }

    public void StopMoveEntity(object taskIdObj,object strGUIDObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        string strGUID = strGUIDObj.ToString();

        // Stops the entity's movement through its move system, with the same checks as MoveEntity.
        Entity entity = GetEntity(strGUID);
        if (EntityManager.IsSafeEntity(entity))
        {
            MoveEntitySys sys = entity.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
            if (sys != null)
            {
                sys.StopMove();
            }
        }
    }
    public void WarpEntity(object taskIdObj, object strGUIDObj, object fMoveXObj, object fMoveYObj, object fMoveZObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        string strGUID = strGUIDObj.ToString();
        float fMoveX = float.Parse(fMoveXObj.ToString());
        float fMoveY = float.Parse(fMoveYObj.ToString());
        float fMoveZ = float.Parse(fMoveZObj.ToString());

        // Same lookup as MoveEntity, but it calls Warp instead of Move.
        Entity entity = GetEntity(strGUID);
        if (EntityManager.IsSafeEntity(entity))
        {
            MoveEntitySys sys = entity.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
            if (sys != null)
            {
                sys.Warp(new UnityEngine.Vector3(fMoveX, fMoveY, fMoveZ));
            }
        }
    }

    public void UseSkillEntity(object taskIdObj,object strSrcGUIDObj,object strDesGUIDObj,object nSkillIDObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        string strSrcGUID = strSrcGUIDObj.ToString();
        string strDesGUID = strDesGUIDObj.ToString();
        int nSkillID = int.Parse(nSkillIDObj.ToString());

        Entity srcEntity = GetEntity(strSrcGUID);
        Entity desEntity = GetEntity(strDesGUID);
        // Both the caster and the target must pass IsSafeEntity. The caster's skill system then
        // uses nSkillID on the target.
        if (EntityManager.IsSafeEntity(srcEntity) && EntityManager.IsSafeEntity(desEntity))
        {
            SkillEntitySys sys = srcEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
            if (sys != null)
            {
                sys.UseSkill(desEntity,nSkillID);
            }
        }
    }

    public void DestoryEntity(object taskIdObj,object strGUIDObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        string strGUID = strGUIDObj.ToString();
        // Resolves the entity first, so "MainPlayer" works, and then removes it through
        // _DestoryEntity with true.
        Entity entity = GetEntity(strGUID);
        if (EntityManager.IsSafeEntity(entity))
        {
            EntityManager.GetSingel()._DestoryEntity(entity, true);
        }
    }

    public void DeadEntity(object taskIdObj,object strGUIDObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        string strGUID = strGUIDObj.ToString();
        // Passes the guid straight to EntityManager without GetEntity or a safety check, so
        // "MainPlayer" gets no special handling here.
        EntityManager.GetSingel().DestoryEntity(strGUID);
    }

    public void SetEntityAttackGround(object taskIdObj,object strGUIDObj,object eAttackIDObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        string strGUID = strGUIDObj.ToString();
        
        // The group name is parsed before the lookup, so an unknown name throws even when no such
        // entity exists.
        eEntityAttackGroup eAttackID = (eEntityAttackGroup)Enum.Parse(typeof(eEntityAttackGroup), eAttackIDObj.ToString());

        Entity entity = GetEntity(strGUID);
        if (EntityManager.IsSafeEntity(entity))
        {
            entity.itfAttackGroupId = eAttackID;
        }
    }

    /// <summary>
    /// Chooses the AI system by entity type: NPC, monster or player. Any other type changes
    /// nothing.
    /// </summary>
    public void EnableEntityAISys(object taskIdObj,object strGUIDObj,object bEnableObj)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        string strGUID = strGUIDObj.ToString();
        bool bEnable = bool.Parse(bEnableObj.ToString());
        
        Entity entity = GetEntity(strGUID);
        if (EntityManager.IsSafeEntity(entity))
        {
            BaseSystem sys = null;
            if (entity.itfEntityType.Equals(eEntityType.E_ET_NPC))
            {
                sys = entity.itfSysMgr.GetSystem(eEntitySys.E_ES_NPC_AI);
            }
            else if (entity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
            {
                sys = entity.itfSysMgr.GetSystem(eEntitySys.E_ES_MONSTER_AI);
            }
            else if (entity.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
            {
                sys = entity.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI);
            }

            if (sys != null)
            {
                sys.itfEnable = bEnable;
                // Besides toggling, the main player's AI state is also cleared to null.
                if (strGUID.CompareTo("MainPlayer") == 0)
                {
                    PlayerAISys PlayerAi = sys as PlayerAISys;
                    if (PlayerAi != null)
                    {
                        // 设置NONE状态
                        PlayerAi.itfAIState = null;
                    }
                }
            }
        }
    }
    /// <summary>
    /// E_Position converts screen fractions to a point, casts a ray from the 3D camera and fires a
    /// scene-touch event at the hit point. Other types look up an entity, record it as the last
    /// touched entity, fire an entity-touch event and call OnPickedUp; types with no case do
    /// nothing.
    /// </summary>
    public void TouchTargetPosition(object taskIdObj,object targetTypeObj,object targetIdObj,object targetPosX,object targetPosY)
    {
        int nTaskId = int.Parse(taskIdObj.ToString());
        e3DWidgetType eTargetType = (e3DWidgetType)Enum.Parse(typeof(e3DWidgetType), targetTypeObj.ToString());
        string targetType = targetIdObj.ToString();
        float targetX =  float.Parse(targetPosX.ToString());
        float targetY = float.Parse(targetPosY.ToString());
        if (eTargetType == e3DWidgetType.E_Position)
        {
            float camareZ = UICamera.mainCamera.transform.position.z;
            UnityEngine.Vector3 tempTargetPos = new UnityEngine.Vector3(targetX * UnityEngine.Screen.width, targetY * UnityEngine.Screen.height, camareZ);
            UnityEngine.Ray sceneRaty = Global.GetSingel().itf3DCramera.ScreenPointToRay(tempTargetPos);
            UnityEngine.RaycastHit hitInfo;
            if (UnityEngine.Physics.Raycast(sceneRaty, out hitInfo))
            {
                // The event is dropped while the main player's object is inactive. This is checked
                // only after the ray has hit something.
                if (!Global.GetSingel().itfMianPlayer.itfObjTarget.activeSelf)
                {
                    return;
                }
                tagSenceTouch senceTouh = new tagSenceTouch();
                senceTouh.vTouchPos = hitInfo.point;
                senceTouh.m_bShowTouch = true;
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_SENCE_TOUCH, senceTouh);
            }
        }
        else {
            Entity targetEntity = null;
            
            switch (eTargetType)
            {
                case e3DWidgetType.E_Monster:
                case e3DWidgetType.E_NPC:
                case e3DWidgetType.E_Player:
                    targetEntity = GetEntity(targetType);
                    break;
                case e3DWidgetType.E_Drop:
                    targetEntity = GetDropItem(targetIdObj.ToString());
                    break;
                case e3DWidgetType.E_MapNPC:
                    // The id must be an integer here, or int.Parse throws FormatException.
                    targetEntity = GetMapNpc(int.Parse(targetType));
                    break;
            }
            if (targetEntity != null)
            {
                Global.itfLastTouchEntity = targetEntity;

                tagEntityTouch entityClick = new tagEntityTouch();
                entityClick.entityTarget = targetEntity;
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ENTITY_TOUCH, entityClick);
                targetEntity.OnPickedUp();
            }
        }
    }

    /// <summary>
    /// Enters a mercenary dungeon for the given level and difficulty. Both are parsed as uint, so
    /// negative or non-numeric text throws.
    /// </summary>
    public void IntoRealMap(object taskIdObj, object levelIdObj, object difctlIdObj)
    {
        uint levelId = uint.Parse(levelIdObj.ToString());
        uint difctlId = uint.Parse(difctlIdObj.ToString());

        MapSys MapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        if (MapSys != null)
        {
            // 如果有雇佣兵
            tagMercenaryInfor[] hireMerccenary = BaseMap.TransferMercenary();
            // With mercenaries present, the hash gets a "mercenary" key holding them. Without any,
            // the key is an empty string paired with a null value.
            Hashtable assistant = Utility.Hash(
                "map_type", MapType.Dungeon,
                "map_id", levelId,
                "Difficulty",difctlId,
                "dungeon_type", DungeonType.Mercenary,
                hireMerccenary != null ? "mercenary" : string.Empty, hireMerccenary);
            MapSys.EnterMap(assistant);
        }
    }

    public void ShowJoystick(object taskIdObj, object bShowObj)
    {
        bool ShowJt = false;
        // Text that isn't a bool leaves ShowJt false, which hides the joystick.
        bool.TryParse(bShowObj.ToString(),out ShowJt);
        JoystickSys sys = Global.GetSingel().GetSys(GlobalSys.Joystick) as JoystickSys;
        if(sys != null)
            sys.JoystickUI(ShowJt);
    }

    public void StopRunningNode(int nodeId)
    {
        // An unknown id is ignored. A known task is destroyed but stays in the dictionary.
        if (m_dicCurActiveTasks.ContainsKey(nodeId))
        {
            m_dicCurActiveTasks[nodeId].Destory();
        }
    }

    #region Destory
    /// <summary>
    /// Destroys every active task and drops all references, including the singleton. IsExits then
    /// returns false, and the next GetSingel builds a new manager.
    /// </summary>
    public void Destory()
    {
        if (m_dicCurActiveTasks != null)
        {
            foreach (TaskEvent item in m_dicCurActiveTasks.Values)
            {
                item.Destory();
            }
        }        
        m_Fighter = null;
        m_dicCurActiveTasks = null;
        OnFinishTaskEvent = null;
        g_Mgr = null;
    }
    #endregion
}
