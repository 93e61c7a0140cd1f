/*
 * Runs one step of a guide task as a stage machine over eGuideTaskStuts: None, Start, Working,
 * EndBefor and End. The constructor splits four '&'-separated strings into condition, action,
 * success-condition and finish-action lists. Each stage passes its strings to
 * TaskEventManager.RunMethod, with this step as target for conditions and success conditions, and
 * the manager as target for actions. The public Check* methods either call CheckStuts at once when
 * their test already holds, or save their arguments, subscribe a handler that calls CheckStuts on
 * a matching event, and record that handler in m_dicCurBindeEvent. RunFinishAction reports
 * completion through OnDisable, and Destory removes whatever is still subscribed.
 */
using GameDef;
using AnyPlay;
using System;
using System.Collections.Generic;
using UnityEngine;
using Gate = GameDef.DBCounter.GateList.Gate;

public class TaskEvent
{
    /// <summary>
    /// Read from the ParentId property and only exposed through itfParnetId; nothing else in this
    /// class uses it.
    /// </summary>
    private int m_nParentId;

    /// <summary>
    /// Step id read from the ChildId property. It is passed to every RunMethod call, and it is the
    /// key every event handler uses to fetch its saved arguments, so a Check* caller must pass this
    /// same id as taskIdObj.
    /// </summary>
    private int m_nGuid;

    /// <summary>
    /// Read from the Index property; exposed through itfIndex and not used inside the class.
    /// </summary>
    private int m_nIndexOfParent;

    /// <summary>
    /// Read from the After property; exposed through itfNextId and not used inside the class.
    /// </summary>
    private int m_nNextId;

    /// <summary>
    /// Arguments of the pending wait, keyed by the task id each Check* method parses. Each key
    /// holds one array, so a second Check* with the same id replaces the first one's arguments.
    /// Handlers read the slot by m_nGuid with the indexer, which throws KeyNotFoundException if no
    /// Check* stored it.
    /// </summary>
    private Dictionary<int, object[]> m_dicMethodEventParamers;

    /// <summary>
    /// Maps an event id to the handler subscribed for it, so Destory can unsubscribe whatever has
    /// not fired yet. Each handler removes or unbinds its own entry once it matches.
    /// </summary>
    private Dictionary<int, tagEventData.CallBackFuntion> m_dicCurBindeEvent;

    /// <summary>
    /// Conditions to be met before the actions run. The constructor fills it and Destory sets it to
    /// null.
    /// </summary>
    private List<string> m_listConditions;

    /// <summary>
    /// Actions run on entering Working, with the manager as RunMethod target.
    /// </summary>
    private List<string> m_listActions;

    /// <summary>
    /// Conditions checked after the actions, handed out on entering EndBefor.
    /// </summary>
    private List<string> m_listSuccessConditions;

    /// <summary>
    /// Actions run on reaching End, just before completion is reported.
    /// </summary>
    private List<string> m_listFinishAction;

    /// <summary>
    /// Current stage, on which CheckStuts and every stage method dispatch. The &gt;= tests depend
    /// on the enum's numeric order: any value at least E_Task_Working counts as past the start of
    /// the actions.
    /// </summary>
    private eGuideTaskStuts m_ETaskStuts;

    public int itfGuid
    {
        get
        {
            return this.m_nGuid;
        }
    }

    /// <summary>
    /// Settable from outside. Because CheckStuts dispatches on this value, setting it changes which
    /// stage the next CheckStuts call runs.
    /// </summary>
    public eGuideTaskStuts itfTaskStuts
    {
        get
        {
            return this.m_ETaskStuts;
        }
        set
        {
            this.m_ETaskStuts = value;
        }
    }

    public int itfParnetId
    {
        get
        {
            return this.m_nParentId;
        }
    }

    public int itfNextId
    {
        get
        {
            return this.m_nNextId;
        }
    }

    public int itfIndex
    {
        get
        {
            return this.m_nIndexOfParent;
        }
    }

    /// <summary>
    /// Returns the live list, not a copy, as the three getters below also do, so a caller's changes
    /// affect this step. All four return null after Destory.
    /// </summary>
    public List<string> itfConditions
    {
        get
        {
            return this.m_listConditions;
        }
    }

    public List<string> itfActions
    {
        get
        {
            return this.m_listActions;
        }
    }

    public List<string> itfSucContions
    {
        get
        {
            return this.m_listSuccessConditions;
        }
    }

    public List<string> itfFinishActions
    {
        get
        {
            return this.m_listFinishAction;
        }
    }

    /// <summary>
    /// Being private, it leaves the data constructor as the only way for other classes to build a
    /// step.
    /// </summary>
    private TaskEvent()
    {
    }

    /// <summary>
    /// Builds a step from one row of task-event data, in stage E_Task_None with empty bind tables.
    /// No condition or action runs until CheckStuts is first called.
    /// </summary>
    public TaskEvent(Property<eTaskEventDataProperty> taskEventData)
    {
        List<string> listConditions = new List<string>();
        List<string> listActions = new List<string>();
        List<string> listSucCondtions = new List<string>();
        List<string> listFinishActions = new List<string>();
        // Each of the four strings is split on '&' below. A null or empty string leaves its list
        // empty, and the matching stage then passes straight through.
        string strActiveCondition = taskEventData.ToString(eTaskEventDataProperty.ActiveCondition);
        string strBeginAction = taskEventData.ToString(eTaskEventDataProperty.BeginAction);
        string strSuccessCondition = taskEventData.ToString(eTaskEventDataProperty.SuccesedCondition);
        string strFinishedAction = taskEventData.ToString(eTaskEventDataProperty.FinishedAction);
        if (!string.IsNullOrEmpty(strActiveCondition))
        {
            // Split keeps empty parts: "A&&B" gives "A", "" and "B", so a doubled or trailing '&'
            // adds an empty string that the stage still passes to RunMethod.
            string[] array = strActiveCondition.Split("&".ToCharArray());
            if (array != null)
            {
                foreach (string item in array)
                {
                    listConditions.Add(item);
                }
            }
        }
        if (!string.IsNullOrEmpty(strBeginAction))
        {
            string[] array = strBeginAction.Split("&".ToCharArray());
            if (array != null)
            {
                foreach (string item2 in array)
                {
                    listActions.Add(item2);
                }
            }
        }
        if (!string.IsNullOrEmpty(strSuccessCondition))
        {
            string[] array = strSuccessCondition.Split("&".ToCharArray());
            if (array != null)
            {
                foreach (string item3 in array)
                {
                    listSucCondtions.Add(item3);
                }
            }
        }
        if (!string.IsNullOrEmpty(strFinishedAction))
        {
            string[] array = strFinishedAction.Split("&".ToCharArray());
            if (array != null)
            {
                foreach (string item4 in array)
                {
                    listFinishActions.Add(item4);
                }
            }
        }
        this.m_nParentId = taskEventData.ToInt(eTaskEventDataProperty.ParentId);
        // ChildId becomes the step's own id, not the parent id.
        this.m_nGuid = taskEventData.ToInt(eTaskEventDataProperty.ChildId);
        this.m_nIndexOfParent = taskEventData.ToInt(eTaskEventDataProperty.Index);
        this.m_nNextId = taskEventData.ToInt(eTaskEventDataProperty.After);
        this.m_listConditions = listConditions;
        this.m_listActions = listActions;
        this.m_listSuccessConditions = listSucCondtions;
        this.m_listFinishAction = listFinishActions;
        // Starting at None makes the first CheckStuts call go to OnEnable and hand out the
        // conditions.
        this.m_ETaskStuts = eGuideTaskStuts.E_Task_None;
        // Both tables start empty and are only filled by the Check* methods.
        this.m_dicMethodEventParamers = new Dictionary<int, object[]>();
        this.m_dicCurBindeEvent = new Dictionary<int, tagEventData.CallBackFuntion>();
    }

    /// <summary>
    /// Entered from CheckStuts only while the stage is None or Start. The first pass moves None to
    /// Start and hands out the conditions. A later pass at Start means something called CheckStuts
    /// again, so the actions begin. With no conditions, the step starts and goes on to the actions
    /// in the same call.
    /// </summary>
    private void OnEnable()
    {
        if (this.m_listConditions != null && this.m_listConditions.Count > 0)
        {
            if (this.m_ETaskStuts == eGuideTaskStuts.E_Task_None)
            {
                // Set before the loop, so a condition that calls CheckStuts during the loop
                // already sees Start and moves on to the actions.
                this.m_ETaskStuts = eGuideTaskStuts.E_Task_Start;
                foreach (string current in this.m_listConditions)
                {
                    // Conditions get this step as RunMethod target, while actions get the manager.
                    // This step's public Check* methods all end in CheckStuts, either directly or
                    // from their event handler.
                    TaskEventManager.GetSingel().RunMethod(this, this.m_nGuid, current);
                }
            }
            else
            {
                if (this.m_ETaskStuts == eGuideTaskStuts.E_Task_Start)
                {
                    // Start with conditions already handed out: a call back at this stage starts
                    // the actions.
                    this.RunActions();
                }
            }
        }
        else
        {
            // No conditions: mark the step started and go directly to the actions.
            this.m_ETaskStuts = eGuideTaskStuts.E_Task_Start;
            this.RunActions();
        }
    }

    /// <summary>
    /// From Start, moves to Working, runs the actions and then calls CheckStuts, which at Working
    /// continues to OnEndBefor in the same call chain. Called at Working, it goes to OnEndBefor
    /// directly. With no actions, the stage is set to Working first so that OnEndBefor's Working
    /// test passes.
    /// </summary>
    private void RunActions()
    {
        if (this.m_listActions != null && this.m_listActions.Count > 0)
        {
            if (this.m_ETaskStuts == eGuideTaskStuts.E_Task_Start)
            {
                // Set before the loop, so a CheckStuts call made during the actions goes to
                // OnEndBefor rather than back to OnEnable.
                this.m_ETaskStuts = eGuideTaskStuts.E_Task_Working;
                foreach (string current in this.m_listActions)
                {
                    // Actions get the manager as target, so their methods run on TaskEventManager
                    // rather than on this step.
                    TaskEventManager.GetSingel().RunMethod(TaskEventManager.GetSingel(), this.m_nGuid, current);
                }
                  // Actions are not waited for: after the loop, the step moves on to the success
                  // conditions at once.
                  this.CheckStuts();
                } else {
                    if (this.m_ETaskStuts == eGuideTaskStuts.E_Task_Working)
                    {
                        this.OnEndBefor();
                    }
                }
                } else {
                    // Working must be set first, because OnEndBefor only hands out success
                    // conditions from Working.
                    this.m_ETaskStuts = eGuideTaskStuts.E_Task_Working;
                    this.OnEndBefor();
                }
            }

            /// <summary>
            /// Single entry point that moves the step on from its current stage: None or Start go
            /// through OnEnable, and Working or later go through OnEndBefor. No count of met
            /// conditions is kept, so the first condition to call this at Start begins the actions,
            /// and the first success condition to call it at EndBefor finishes the step. Check*
            /// methods and event handlers call it when their test holds.
            /// </summary>
            public void CheckStuts()
            {
                if (this.m_ETaskStuts == eGuideTaskStuts.E_Task_None || this.m_ETaskStuts == eGuideTaskStuts.E_Task_Start)
                {
                    this.OnEnable();
                }
                else
                {
                    if (this.m_ETaskStuts >= eGuideTaskStuts.E_Task_Working)
                    {
                        this.OnEndBefor();
                    }
                }
            }

            /// <summary>
            /// From Working, moves to EndBefor and hands out the success conditions with this step
            /// as target. A later call at EndBefor or beyond goes to RunFinishAction. With no
            /// success conditions, it sets EndBefor and finishes in the same call.
            /// </summary>
            private void OnEndBefor()
            {
                if (this.m_listSuccessConditions != null && this.m_listSuccessConditions.Count > 0)
                {
                    if (this.m_ETaskStuts == eGuideTaskStuts.E_Task_Working)
                    {
                        // Set before the loop, so a success condition met during the loop finds
                        // EndBefor and goes on to RunFinishAction.
                        this.m_ETaskStuts = eGuideTaskStuts.E_Task_EndBefor;
                        foreach (string current in this.m_listSuccessConditions)
                        {
                            // Success conditions get this step as target, as the start conditions
                            // do.
                            TaskEventManager.GetSingel().RunMethod(this, this.m_nGuid, current);
                        }
                    }
                    else
                    {
                        // A call back at EndBefor or later lands here, and one such call is enough
                        // to finish the step.
                        if (this.m_ETaskStuts >= eGuideTaskStuts.E_Task_EndBefor)
                        {
                            this.RunFinishAction();
                        }
                    }
                }
                else
                {
                    // EndBefor must be set before RunFinishAction, which only runs the finish
                    // actions from that stage.
                    this.m_ETaskStuts = eGuideTaskStuts.E_Task_EndBefor;
                    this.RunFinishAction();
                }
                }

                  /// <summary>
                  /// From EndBefor, sets End, runs the finish actions with the manager as target,
                  /// and then reports completion. When the list is non-empty, OnDisable is reached
                  /// whatever the stage was on entry, even if the actions were skipped.
                  /// </summary>
                  private void RunFinishAction() {
                      if (this.m_listFinishAction != null && this.m_listFinishAction.Count > 0)
                      {
                          if (this.m_ETaskStuts == eGuideTaskStuts.E_Task_EndBefor)
                          {
                              this.m_ETaskStuts = eGuideTaskStuts.E_Task_End;
                              foreach (string current in this.m_listFinishAction)
                              {
                                  TaskEventManager.GetSingel().RunMethod(TaskEventManager.GetSingel(), this.m_nGuid, current);
                              }
                          }
                          this.OnDisable();
                      }
                      else
                      {
                          this.m_ETaskStuts = eGuideTaskStuts.E_Task_End;
                          this.OnDisable();
                      }
                  }

                  /// <summary>
                  /// Reports this step as finished to TaskEventManager. It unsubscribes nothing;
                  /// leftover handlers and the delay timer are removed by Destory.
                  /// </summary>
                  public void OnDisable() {
                      TaskEventManager.GetSingel().SuccseTaskEvent(this);
                  }

                  /// <summary>
                  /// Meets at once when the main player's stat already reaches the target;
                  /// otherwise it waits for stat-change events. TitleList is tested by membership,
                  /// and every other stat is read as an int and compared with &gt;=. Example: with
                  /// target 30 and current value 25, the test fails and a handler is subscribed; an
                  /// event with new value 30 then passes in the handler.
                  /// </summary>
                  public void CheckMainPlayerProperty(object taskIdObj, object protertyTypeObj, object succesValueObj)
                  {
                      // int.Parse throws FormatException on non-numeric text, and Enum.Parse below
                      // throws on a name that is not an ePlayerDynPropert member, both before
                      // anything is subscribed.
                      int nTaskId = int.Parse(taskIdObj.ToString());
                      int propertyValue = int.Parse(succesValueObj.ToString());
                      string stringPropertyType = protertyTypeObj.ToString();
                      bool bSucces = false;
                      ePlayerDynPropert ePropertyType = (ePlayerDynPropert)Enum.Parse(typeof(ePlayerDynPropert), stringPropertyType.ToString());
                      // CompareTo is a culture-sensitive comparison; a result of 0 here means the
                      // stat name is TitleList.
                      if (stringPropertyType.ToString().CompareTo(ePlayerDynPropert.TitleList.ToString()) == 0)
                      {
                          List<int> titleList = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<int>>(ePropertyType);
                          if (titleList != null && titleList.Contains(propertyValue))
                          {
                              bSucces = true;
                          }
                      }
                      else
                      {
                          int curVal = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePropertyType);
                          bSucces = (curVal >= propertyValue);
                      }
                      if (bSucces)
                      {
                          this.CheckStuts();
                      }
                      else
                      {
                          // Saves the stat name and the parsed target for
                          // OnMainPlayerDynpropertChangedCallBack, which reads them from slots 1
                          // and 2.
                          object[] oParams = new object[]
                          {
                              taskIdObj,
                              stringPropertyType,
                              propertyValue
                          };
                          // Replaces any arguments saved earlier under the same id. Every Check*
                          // method uses this same replace-or-add step.
                          if (this.m_dicMethodEventParamers.ContainsKey(nTaskId))
                          {
                              this.m_dicMethodEventParamers[nTaskId] = oParams;
                          }
                          else
                          {
                              this.m_dicMethodEventParamers.Add(nTaskId, oParams);
                          }
                          EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, new tagEventData.CallBackFuntion(this.OnMainPlayerDynpropertChangedCallBack), false);
                          // CheckChapterSucces also binds to the E_EVENT_PLAYER_DYNPROPERT_CHANGE key, so a handler that is already
                          // bound is combined with this one rather than added, which would throw a
                          // duplicate-key exception.
                          if (this.m_dicCurBindeEvent.ContainsKey((int)eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE))
                          {
                              this.m_dicCurBindeEvent[(int)eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE] += new tagEventData.CallBackFuntion(this.OnMainPlayerDynpropertChangedCallBack);
                          }
                          else
                          {
                              this.m_dicCurBindeEvent.Add((int)eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, new tagEventData.CallBackFuntion(this.OnMainPlayerDynpropertChangedCallBack));
                          }
                      }
                  }

                  /// <summary>
                  /// Meets at once when the panel exists under the GUI root and is active;
                  /// otherwise it saves the name and bCreate and waits for panel-activation events.
                  /// bool.Parse accepts only "true" or "false", in any letter case, and throws on
                  /// any other text.
                  /// </summary>
                  public void CheckPanelOpend(object taskIdObj, object panelNameObj, object bCreateObj) {
                      int nTaskId = int.Parse(taskIdObj.ToString());
                      string panelName = panelNameObj.ToString();
                      bool bCreate = bool.Parse(bCreateObj.ToString());
                      GameObject objRoot = GuiManager.GetSingel().GetRoot();
                      if (objRoot != null)
                      {
                          GameObject objTarget = GuiManager.GetPanelObj(objRoot, panelName);
                          // A panel that is found but inactive falls through to waiting, as a
                          // missing panel or missing root does.
                          if (objTarget != null && NGUITools.GetActive(objTarget))
                          {
                              this.CheckStuts();
                              return;
                          }
                      }
                      object[] oParams = new object[]
                      {
                          taskIdObj,
                          panelName,
                          bCreate
                      };
                      if (this.m_dicMethodEventParamers.ContainsKey(nTaskId))
                      {
                          this.m_dicMethodEventParamers[nTaskId] = oParams;
                      }
                      else
                      {
                          this.m_dicMethodEventParamers.Add(nTaskId, oParams);
                      }
                      EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_GUI_ACTIVE_PANEL, new tagEventData.CallBackFuntion(this.OnPanelActivedCallBack), false);
                      // Dictionary.Add throws if the E_EVENT_GUI_ACTIVE_PANEL key is already bound on this step, so only one
                      // panel-open wait can be pending per step. The same holds for each Add with
                      // a fixed key below.
                      this.m_dicCurBindeEvent.Add((int)eEventDef.E_EVENT_GUI_ACTIVE_PANEL, new tagEventData.CallBackFuntion(this.OnPanelActivedCallBack));
                  }

                  /// <summary>
                  /// Never meets at once: it always subscribes and waits for the destroy event of
                  /// the named panel, whether or not that panel is open now.
                  /// </summary>
                  public void CheckPanelClosed(object taskIdObj, object panelNameObj) {
                      int nTaskId = int.Parse(taskIdObj.ToString());
                      string panelName = panelNameObj.ToString();
                      object[] oParams = new object[]
                      {
                          taskIdObj,
                          panelName
                      };
                      if (this.m_dicMethodEventParamers.ContainsKey(nTaskId))
                      {
                          this.m_dicMethodEventParamers[nTaskId] = oParams;
                      }
                      else
                      {
                          this.m_dicMethodEventParamers.Add(nTaskId, oParams);
                      }
                      EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_GUI_DESTORY_PANEL, new tagEventData.CallBackFuntion(this.OnPanelClosedCallBack), false);
                      this.m_dicCurBindeEvent.Add((int)eEventDef.E_EVENT_GUI_DESTORY_PANEL, new tagEventData.CallBackFuntion(this.OnPanelClosedCallBack));
                  }

                  /// <summary>
                  /// Waits for a monster-relive event whose GUID equals the given text; no
                  /// immediate check is made.
                  /// </summary>
                  public void CheckMonsterActive(object taskIdObj, object tagerGuid) {
                      int nTaskId = int.Parse(taskIdObj.ToString());
                      string strTagetGuid = tagerGuid.ToString();
                      object[] oParams = new object[]
                      {
                          taskIdObj,
                          tagerGuid
                      };
                      if (this.m_dicMethodEventParamers.ContainsKey(nTaskId))
                      {
                          this.m_dicMethodEventParamers[nTaskId] = oParams;
                      }
                      else
                      {
                          this.m_dicMethodEventParamers.Add(nTaskId, oParams);
                      }
                      EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE, new tagEventData.CallBackFuntion(this.OnMonsterActiveCallBack), false);
                      this.m_dicCurBindeEvent.Add((int)eEventDef.E_EVENT_MONSTER_RELIVE, new tagEventData.CallBackFuntion(this.OnMonsterActiveCallBack));
                  }

                  /// <summary>
                  /// Same as CheckMonsterActive, but for the relive-begin event. It has its own
                  /// bind key, yet it saves its arguments into the same per-task slot.
                  /// </summary>
                  public void CheckMonsterActiveBegin(object taskIdObj, object tagerGuid) {
                      int nTaskId = int.Parse(taskIdObj.ToString());
                      string strTagetGuid = tagerGuid.ToString();
                      object[] oParams = new object[]
                      {
                          taskIdObj,
                          tagerGuid
                      };
                      if (this.m_dicMethodEventParamers.ContainsKey(nTaskId))
                      {
                          this.m_dicMethodEventParamers[nTaskId] = oParams;
                      }
                      else
                      {
                          this.m_dicMethodEventParamers.Add(nTaskId, oParams);
                      }
                      EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE_BEGIN, new tagEventData.CallBackFuntion(this.OnMonsterActiveBeginCallBack), false);
                      this.m_dicCurBindeEvent.Add((int)eEventDef.E_EVENT_MONSTER_RELIVE_BEGIN, new tagEventData.CallBackFuntion(this.OnMonsterActiveBeginCallBack));
                  }

                  /// <summary>
                  /// Matches on the GUID saved in slot 1. On a match it sets the saved arguments to
                  /// null, so any other handler of this step that reads the slot afterwards skips.
                  /// It then unbinds itself and advances the step.
                  /// </summary>
                  private void OnMonsterActiveCallBack(tagBaseEvent baseEvent) {
                      tagMonsterRelive tagMonsterReliveEvent = baseEvent as tagMonsterRelive;
                      if (tagMonsterReliveEvent != null)
                      {
                          object[] oParams = this.m_dicMethodEventParamers[this.m_nGuid];
                          if (oParams != null && baseEvent != null)
                          {
                              string strTargetMonsterGuid = oParams[1].ToString();
                              if (strTargetMonsterGuid.CompareTo(tagMonsterReliveEvent.szGUID) == 0)
                              {
                                  this.m_dicMethodEventParamers[this.m_nGuid] = null;
                                  this.m_dicCurBindeEvent.Remove((int)eEventDef.E_EVENT_MONSTER_RELIVE);
                                  EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE, new tagEventData.CallBackFuntion(this.OnMonsterActiveCallBack));
                                  this.CheckStuts();
                              }
                          }
                      }
                  }

                  /// <summary>
                  /// Waits for a click on the named widget, compared by name in
                  /// OnWidgetClickCallBack; no immediate check is made.
                  /// </summary>
                  public void CheckWidgetClick(object taskIdObj, object widgetNameObj) {
                      int nTaskId = int.Parse(taskIdObj.ToString());
                      string strTargetWidget = widgetNameObj.ToString();
                      object[] oParams = new object[]
                      {
                          taskIdObj,
                          strTargetWidget
                      };
                      if (this.m_dicMethodEventParamers.ContainsKey(nTaskId))
                      {
                          this.m_dicMethodEventParamers[nTaskId] = oParams;
                      }
                      else
                      {
                          this.m_dicMethodEventParamers.Add(nTaskId, oParams);
                      }
                      EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_GUI_CLICK_WIDGET, new tagEventData.CallBackFuntion(this.OnWidgetClickCallBack), false);
                      this.m_dicCurBindeEvent.Add((int)eEventDef.E_EVENT_GUI_CLICK_WIDGET, new tagEventData.CallBackFuntion(this.OnWidgetClickCallBack));
                  }

                  /// <summary>
                  /// Meets at once when the bag already holds an item of the given type and sid;
                  /// otherwise it waits for item-creation events. If the bag system is missing, it
                  /// neither advances nor subscribes, so the step stays at its current stage.
                  /// </summary>
                  public void CheckHasedItem(object taskIdObj, object itemTypeObj, object itemSidObj) {
                      int nTaskId = int.Parse(taskIdObj.ToString());
                      string strItemType = itemTypeObj.ToString();
                      int nItemSid = int.Parse(itemSidObj.ToString());
                      // Enum.Parse throws when the type name is not an eItemType member.
                      eItemType itemType = (eItemType)Enum.Parse(typeof(eItemType), strItemType);
                      BagEntitySys bagSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
                      if (!(bagSys == null))
                      {
                          Item item = bagSys.itfItemMgr.FindItemBySid(itemType, nItemSid);
                          if (item != null)
                          {
                              this.CheckStuts();
                          }
                          else
                          {
                              // Slot 2 holds the sid that OnItemCreateCallBack compares with the
                              // created item.
                              object[] oParams = new object[]
                              {
                                  taskIdObj,
                                  strItemType,
                                  nItemSid
                              };
                              if (this.m_dicMethodEventParamers.ContainsKey(nTaskId))
                              {
                                  this.m_dicMethodEventParamers[nTaskId] = oParams;
                              }
                              else
                              {
                                  this.m_dicMethodEventParamers.Add(nTaskId, oParams);
                              }
                              EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CREATE, new tagEventData.CallBackFuntion(this.OnItemCreateCallBack), false);
                              this.m_dicCurBindeEvent.Add((int)eEventDef.E_EVENT_PLAYER_ITEM_CREATE, new tagEventData.CallBackFuntion(this.OnItemCreateCallBack));
                          }
                      }
                  }

                  /// <summary>
                  /// Meets at once when the player is already in the target map; otherwise it waits
                  /// for scene changes.
                  /// </summary>
                  public void CheckTargetMap(object taskIdObj, object mapIdObj) {
                      int nTaskId = int.Parse(taskIdObj.ToString());
                      int nMapId = int.Parse(mapIdObj.ToString());
                      MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                      // The id is cast to uint, so a negative id wraps: -1 becomes 4294967295.
                      if (mapSys != null && mapSys.itfMap != null && mapSys.InMap((uint)nMapId))
                      {
                          this.CheckStuts();
                      }
                      else
                      {
                          object[] oParams = new object[]
                          {
                              taskIdObj,
                              nMapId
                          };
                          if (this.m_dicMethodEventParamers.ContainsKey(nTaskId))
                          {
                              this.m_dicMethodEventParamers[nTaskId] = oParams;
                          }
                          else
                          {
                              this.m_dicMethodEventParamers.Add(nTaskId, oParams);
                          }
                          EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_SENCE_CHANGED, new tagEventData.CallBackFuntion(this.OnCurMapChangedCallBack), false);
                          this.m_dicCurBindeEvent.Add((int)eEventDef.E_EVENT_SENCE_CHANGED, new tagEventData.CallBackFuntion(this.OnCurMapChangedCallBack));
                      }
                  }

                  /// <summary>
                  /// Always waits. The GUID argument is saved as given; OnEntityDiedCallBack splits
                  /// it on ':' at the first destroy event and replaces slot 1 with the resulting
                  /// array.
                  /// </summary>
                  public void CheckEntityDied(object taskIdObj, object entityGuidObj) {
                      int nTaskId = int.Parse(taskIdObj.ToString());
                      object[] oParams = new object[]
                      {
                          taskIdObj,
                          entityGuidObj
                      };
                      if (this.m_dicMethodEventParamers.ContainsKey(nTaskId))
                      {
                          this.m_dicMethodEventParamers[nTaskId] = oParams;
                      }
                      else
                      {
                          this.m_dicMethodEventParamers.Add(nTaskId, oParams);
                      }
                      EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_DESTROY_LIST, new tagEventData.CallBackFuntion(this.OnEntityDiedCallBack), false);
                      this.m_dicCurBindeEvent.Add((int)eEventDef.E_EVENT_ENTITY_DESTROY_LIST, new tagEventData.CallBackFuntion(this.OnEntityDiedCallBack));
                  }

                  /// <summary>
                  /// Waits a delay in seconds measured with Time.unscaledTime, so slowing or
                  /// pausing through Time.timeScale does not stretch it. Unlike the other checks,
                  /// slot 0 holds the start time and slot 1 the delay, not the task id. The timer
                  /// is not recorded in m_dicCurBindeEvent, so Destory removes it separately.
                  /// </summary>
                  public void CheckTimeDelay(object taskIdObj, object delayObj) {
                      int nTaskId = int.Parse(taskIdObj.ToString());
                      float fDelaySecond = float.Parse(delayObj.ToString());
                      float fStartTime = Time.unscaledTime;
                      object[] oParams = new object[]
                      {
                          fStartTime,
                          fDelaySecond
                      };
                      if (this.m_dicMethodEventParamers.ContainsKey(nTaskId))
                      {
                          this.m_dicMethodEventParamers[nTaskId] = oParams;
                      }
                      else
                      {
                          this.m_dicMethodEventParamers.Add(nTaskId, oParams);
                      }
                      // TimeDelayCallBack measures the elapsed time itself and unsubscribes only
                      // once the delay has passed.
                      TimerMgr.GetSingel().SubscribeTimer(0.1f, new TimerData.CallBackFuntion(this.TimeDelayCallBack));
                  }

                  /// <summary>
                  /// Waits for a created scroll-view item for which GetTransformChild, given
                  /// "LabelSid" and the saved sid, returns a child. The sid is stored unparsed.
                  /// </summary>
                  public void CheckScrollViewItemCreate(object taskIdObj, object sidObj) {
                      int nTaskId = int.Parse(taskIdObj.ToString());
                      object[] oParams = new object[]
                      {
                          taskIdObj,
                          sidObj
                      };
                      if (this.m_dicMethodEventParamers.ContainsKey(nTaskId))
                      {
                          this.m_dicMethodEventParamers[nTaskId] = oParams;
                      }
                      else
                      {
                          this.m_dicMethodEventParamers.Add(nTaskId, oParams);
                      }
                      EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_GUI_SCORLLVIEW_ITEM_CREATE, new tagEventData.CallBackFuntion(this.OnScrollViewCreateCallBack), false);
                      this.m_dicCurBindeEvent.Add((int)eEventDef.E_EVENT_GUI_SCORLLVIEW_ITEM_CREATE, new tagEventData.CallBackFuntion(this.OnScrollViewCreateCallBack));
                  }

                  /// <summary>
                  /// Events with a null objItem are ignored. The sid text is first parsed here, so
                  /// int.Parse throws at this point if it was not numeric.
                  /// </summary>
                  private void OnScrollViewCreateCallBack(tagBaseEvent baseEvent) {
                      tagGuiScorllViewItemCreate pEvent = baseEvent as tagGuiScorllViewItemCreate;
                      if (pEvent != null && pEvent.objItem != null)
                      {
                          object[] oParams = this.m_dicMethodEventParamers[this.m_nGuid];
                          if (oParams != null)
                          {
                              int nSid = int.Parse(oParams[1].ToString());
                              Transform child = TaskEventManager.GetSingel().GetTransformChild(pEvent.objItem, "LabelSid", nSid);
                              if (child != null)
                              {
                                  EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_GUI_SCORLLVIEW_ITEM_CREATE, new tagEventData.CallBackFuntion(this.OnScrollViewCreateCallBack));
                                  this.m_dicCurBindeEvent.Remove((int)eEventDef.E_EVENT_GUI_SCORLLVIEW_ITEM_CREATE);
                                  this.CheckStuts();
                              }
                          }
                      }
                  }

                  /// <summary>
                  /// Example: started at 12.0 with a delay of 1.5, a tick at 13.4 fails (1.4 &lt;
                  /// 1.5), and the first tick at 13.5 or later unsubscribes and advances. Both
                  /// saved values round-trip through ToString and float.Parse.
                  /// </summary>
                  private void TimeDelayCallBack() {
                      float fCurtime = Time.unscaledTime;
                      object[] oParams = this.m_dicMethodEventParamers[this.m_nGuid];
                      if (oParams != null)
                      {
                          float fStartTime = float.Parse(oParams[0].ToString());
                          float fDelaySencod = float.Parse(oParams[1].ToString());
                          if (fCurtime - fStartTime >= fDelaySencod)
                          {
                              TimerMgr.GetSingel().UnSubscribeTimer(new TimerData.CallBackFuntion(this.TimeDelayCallBack));
                              this.CheckStuts();
                          }
                      }
                  }

                  /// <summary>
                  /// Waits for an auto-pickup whose dropped item's ShowName equals the given text;
                  /// no immediate check is made.
                  /// </summary>
                  public void CheckDropItem(object taskIdObj, object itemNameIdObj) {
                      int nTaskId = int.Parse(taskIdObj.ToString());
                      string strItemNameId = itemNameIdObj.ToString();
                      object[] oParams = new object[]
                      {
                          taskIdObj,
                          strItemNameId
                      };
                      if (this.m_dicMethodEventParamers.ContainsKey(nTaskId))
                      {
                          this.m_dicMethodEventParamers[nTaskId] = oParams;
                      }
                      else
                      {
                          this.m_dicMethodEventParamers.Add(nTaskId, oParams);
                      }
                      EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_AUTO_PICKUP, new tagEventData.CallBackFuntion(this.OnDropItemCallBack), false);
                      this.m_dicCurBindeEvent.Add((int)eEventDef.E_EVENT_ENTITY_AUTO_PICKUP, new tagEventData.CallBackFuntion(this.OnDropItemCallBack));
                  }

                  /// <summary>
                  /// Meets at once when the GateList count plus 10000 exceeds the target id;
                  /// otherwise it waits for GateList changes. Example: 3 gates give 10003, so
                  /// target 10002 passes and target 10003 waits. Text that is not a number leaves
                  /// the target at 0, which any non-null list passes.
                  /// </summary>
                  public void CheckChapterSucces(object taskIdObj, object chapterIdObj) {
                      int nTaskId = int.Parse(taskIdObj.ToString());
                      int nTargetChapterId = 0;
                      int.TryParse(chapterIdObj.ToString(), out nTargetChapterId);
                      List<Gate> curChapterList = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<Gate>>(ePlayerDynPropert.GateList);
                      if (curChapterList != null && curChapterList.Count + 10000 > nTargetChapterId)
                      {
                          this.CheckStuts();
                      }
                      else
                      {
                          object[] oParams = new object[]
                          {
                              taskIdObj,
                              nTargetChapterId
                          };
                          if (this.m_dicMethodEventParamers.ContainsKey(nTaskId))
                          {
                              this.m_dicMethodEventParamers[nTaskId] = oParams;
                          }
                          else
                          {
                              this.m_dicMethodEventParamers.Add(nTaskId, oParams);
                          }
                          // Shares the player-stat event and the E_EVENT_PLAYER_DYNPROPERT_CHANGE bind key with
                          // CheckMainPlayerProperty, so the handler is combined into any delegate
                          // already bound.
                          EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, new tagEventData.CallBackFuntion(this.OnDnyPropertyChanged), false);
                          if (this.m_dicCurBindeEvent.ContainsKey((int)eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE))
                          {
                              this.m_dicCurBindeEvent[(int)eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE] += new tagEventData.CallBackFuntion(this.OnDnyPropertyChanged);
                          }
                          else
                          {
                              this.m_dicCurBindeEvent.Add((int)eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, new tagEventData.CallBackFuntion(this.OnDnyPropertyChanged));
                          }
                      }
                  }

                  /// <summary>
                  /// Ignores changes that are not to the main player's GateList, then repeats
                  /// CheckChapterSucces's count test against the target saved in slot 1.
                  /// </summary>
                  private void OnDnyPropertyChanged(tagBaseEvent baseEvent) {
                      object[] oParams = this.m_dicMethodEventParamers[this.m_nGuid];
                      if (oParams != null && baseEvent != null)
                      {
                          tagEntityDynPropertChange dynPropertyEvent = baseEvent as tagEntityDynPropertChange;
                          if (dynPropertyEvent != null && dynPropertyEvent.entityTarget == Global.GetSingel().itfMianPlayer && dynPropertyEvent.eType.ToString().CompareTo(ePlayerDynPropert.GateList.ToString()) == 0)
                          {
                              int nTargetChapterId = 0;
                              int.TryParse(oParams[1].ToString(), out nTargetChapterId);
                              List<Gate> curChapterList = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<Gate>>(ePlayerDynPropert.GateList);
                              if (curChapterList != null && curChapterList.Count + 10000 > nTargetChapterId)
                              {
                                  // If this was the only handler on the key, the removal leaves
                                  // the key mapped to null rather than removing it.
                                  if (this.m_dicCurBindeEvent.ContainsKey((int)eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE))
                                  {
                                      // Only this handler is removed from the combined E_EVENT_PLAYER_DYNPROPERT_CHANGE
                                      // delegate, which leaves any stat-check handler bound for
                                      // Destory.
                                      this.m_dicCurBindeEvent[(int)eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE] -= new tagEventData.CallBackFuntion(this.OnDnyPropertyChanged);
                                  }
                                  EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, new tagEventData.CallBackFuntion(this.OnDnyPropertyChanged));
                                  this.CheckStuts();
                              }
                          }
                      }
                  }

                  /// <summary>
                  /// Compares the picked-up item's ShowName with the text in slot 1. The slot is
                  /// left in place after a match.
                  /// </summary>
                  private void OnDropItemCallBack(tagBaseEvent baseEvent) {
                      tagDropItemAutoPick dropItemEvent = baseEvent as tagDropItemAutoPick;
                      if (dropItemEvent != null)
                      {
                          string strItemNameId = dropItemEvent.Item.itfDynPropert.ToString(eDropItemDynPropert.ShowName);
                          object[] oParams = this.m_dicMethodEventParamers[this.m_nGuid];
                          if (oParams != null && baseEvent != null && strItemNameId.CompareTo(oParams[1].ToString()) == 0)
                          {
                              this.m_dicCurBindeEvent.Remove((int)eEventDef.E_EVENT_ENTITY_AUTO_PICKUP);
                              EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_AUTO_PICKUP, new tagEventData.CallBackFuntion(this.OnDropItemCallBack));
                              this.CheckStuts();
                          }
                      }
                  }

                  /// <summary>
                  /// Waits until every GUID in the saved ':'-separated list has appeared in destroy
                  /// events, over any number of events.
                  /// </summary>
                  private void OnEntityDiedCallBack(tagBaseEvent baseEvent) {
                      bool flag = true;
                      tagEntityDestoryList entityDestoryEvent = baseEvent as tagEntityDestoryList;
                      if (entityDestoryEvent != null)
                      {
                          object[] oParams = this.m_dicMethodEventParamers[this.m_nGuid];
                          string[] strListMonsters = null;
                          // On the first event, slot 1 still holds the raw text, which is split
                          // and written back. Later events reuse the same array, so GUIDs already
                          // cleared stay cleared.
                          if (oParams[1].GetType() == typeof(string))
                          {
                              // Example: "m1:m2::m3" becomes m1, m2 and m3, because
                              // RemoveEmptyEntries drops the empty part.
                              strListMonsters = oParams[1].ToString().Split(new string[]
                              {
                                  ":"
                              }, StringSplitOptions.RemoveEmptyEntries);
                              oParams[1] = strListMonsters;
                          }
                          else
                          {
                              strListMonsters = (oParams[1] as string[]);
                          }
                          if (strListMonsters == null)
                          {
                              LogManager.LogError("OnEntityDiedCallBack's paramers erreo!");
                          }
                          else
                          {
                              // Each destroyed entity blanks the matching GUID, and bSucces ends
                              // true only if every slot is empty. Example: with m1, m2 and m3
                              // saved, an event destroying m2 leaves m1, empty and m3, and the
                              // wait continues; a later event listing m1 and then m3 finishes on
                              // m3.
                              foreach (tagEntityDestoryList.tagEntityDestoryData curEvent in entityDestoryEvent.listDestoryData)
                              {
                                  if (oParams != null && baseEvent != null)
                                  {
                                      bool bSucces = true;
                                      for (int i = 0; i < strListMonsters.Length; i++)
                                      {
                                          if (strListMonsters[i].CompareTo(curEvent.strGUID) == 0)
                                          {
                                              strListMonsters[i] = string.Empty;
                                          }
                                          // flag is always true, so this tests that the slot is
                                          // empty.
                                          bSucces &= (string.IsNullOrEmpty(strListMonsters[i]) == flag);
                                      }
                                      if (bSucces)
                                      {
                                          this.m_dicCurBindeEvent.Remove((int)eEventDef.E_EVENT_ENTITY_DESTROY_LIST);
                                          EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_DESTROY_LIST, new tagEventData.CallBackFuntion(this.OnEntityDiedCallBack));
                                          this.CheckStuts();
                                          // Returns at once, so no further destroy data in this
                                          // event is processed after the step has advanced.
                                          return;
                                      }
                                  }
                              }
                              // Slot 1 already refers to this array; the write keeps the partly
                              // cleared list for the next event.
                              oParams[1] = strListMonsters;
                          }
                      }
                  }

                  /// <summary>
                  /// Matches the destroyed panel's name with the name saved in slot 1.
                  /// </summary>
                  private void OnPanelClosedCallBack(tagBaseEvent baseEvent) {
                      tagGuiDestoryPanel tagGuiDestoryPanelEvent = baseEvent as tagGuiDestoryPanel;
                      if (tagGuiDestoryPanelEvent != null)
                      {
                          object[] oParams = this.m_dicMethodEventParamers[this.m_nGuid];
                          if (oParams != null && baseEvent != null)
                          {
                              string strTargetPanelName = oParams[1].ToString();
                              if (tagGuiDestoryPanelEvent.strPanelName.CompareTo(strTargetPanelName) == 0)
                              {
                                  this.m_dicCurBindeEvent.Remove((int)eEventDef.E_EVENT_GUI_DESTORY_PANEL);
                                  EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_GUI_DESTORY_PANEL, new tagEventData.CallBackFuntion(this.OnPanelClosedCallBack));
                                  this.CheckStuts();
                              }
                          }
                      }
                  }

                  /// <summary>
                  /// Slot 1 holds the map id saved as an int, so TryParse of its text gives the
                  /// same value back, and that value is compared with the event's current map id.
                  /// </summary>
                  private void OnCurMapChangedCallBack(tagBaseEvent baseEvent) {
                      tagMapChanged tagMapChangedEvent = baseEvent as tagMapChanged;
                      if (tagMapChangedEvent != null)
                      {
                          object[] oParams = this.m_dicMethodEventParamers[this.m_nGuid];
                          if (oParams != null && baseEvent != null)
                          {
                              int nTargetMapId = 0;
                              int.TryParse(oParams[1].ToString(), out nTargetMapId);
                              if (tagMapChangedEvent.nCurMapId == nTargetMapId)
                              {
                                  this.m_dicCurBindeEvent.Remove((int)eEventDef.E_EVENT_SENCE_CHANGED);
                                  EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_SENCE_CHANGED, new tagEventData.CallBackFuntion(this.OnCurMapChangedCallBack));
                                  this.CheckStuts();
                              }
                          }
                      }
                  }

                  /// <summary>
                  /// Ignores items created for any player other than the main one. The created
                  /// item's sid comes from a per-type field: Depot uses its dynamic Sid, Equip, Gem
                  /// and Goods use their data Index, and any other type leaves -1.
                  /// </summary>
                  private void OnItemCreateCallBack(tagBaseEvent baseEvent) {
                      tagPlayerItemCreate playerItemEvent = baseEvent as tagPlayerItemCreate;
                      if (!(playerItemEvent == null))
                      {
                          if (!(playerItemEvent.playerTarget != Global.GetSingel().itfMianPlayer))
                          {
                              object[] oParams = this.m_dicMethodEventParamers[this.m_nGuid];
                              if (oParams != null && baseEvent != null)
                              {
                                  // Slot 2 holds the sid saved by CheckHasedItem.
                                  int nSid = int.Parse(oParams[2].ToString());
                                  int nCreaetSid = -1;
                                  if (playerItemEvent.eType == eItemType.Depot)
                                  {
                                      nCreaetSid = ((Depot)playerItemEvent.itemTarget).itfDynPropert.ToInt(eDepotDynPropert.Sid);
                                  }
                                  else
                                  {
                                      if (playerItemEvent.eType == eItemType.Equip)
                                      {
                                          nCreaetSid = ((Equip)playerItemEvent.itemTarget).itfDataPropert.ToInt(eEquipDataPropert.Index);
                                      }
                                      else
                                      {
                                          if (playerItemEvent.eType == eItemType.Gem)
                                          {
                                              nCreaetSid = ((Gem)playerItemEvent.itemTarget).itfDataPropert.ToInt(eGemDataPropert.Index);
                                          }
                                          else
                                          {
                                              if (playerItemEvent.eType == eItemType.Goods)
                                              {
                                                  nCreaetSid = ((Goods)playerItemEvent.itemTarget).itfDataPropert.ToInt(eGoodsDataPropert.Index);
                                              }
                                          }
                                      }
                                  }
                                  // Only the numbers are compared; the item type saved in slot 1
                                  // is not checked here. Example: saved sid 205 matches an Equip
                                  // whose Index is 205.
                                  if (nSid == nCreaetSid)
                                  {
                                      this.m_dicCurBindeEvent.Remove((int)eEventDef.E_EVENT_PLAYER_ITEM_CREATE);
                                      EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CREATE, new tagEventData.CallBackFuntion(this.OnItemCreateCallBack));
                                      this.CheckStuts();
                                  }
                              }
                          }
                      }
                  }

                  /// <summary>
                  /// Matches the clicked widget name with the name saved in slot 1.
                  /// </summary>
                  private void OnWidgetClickCallBack(tagBaseEvent baseEvent) {
                      object[] oParams = this.m_dicMethodEventParamers[this.m_nGuid];
                      if (oParams != null && baseEvent != null)
                      {
                          tagGuiClickWidget ClickEvent = baseEvent as tagGuiClickWidget;
                          if (ClickEvent != null)
                          {
                              string widgetNmae = oParams[1].ToString();
                              if (widgetNmae.CompareTo(ClickEvent.strWidgetName) == 0)
                              {
                                  this.m_dicCurBindeEvent.Remove((int)eEventDef.E_EVENT_GUI_CLICK_WIDGET);
                                  EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_GUI_CLICK_WIDGET, new tagEventData.CallBackFuntion(this.OnWidgetClickCallBack));
                                  this.CheckStuts();
                              }
                          }
                      }
                  }

                  /// <summary>
                  /// Unlike the other handlers, it checks that the slot exists before reading it.
                  /// An event is skipped when its panel name differs, or when bCreate is true and
                  /// the event is a deactivation. Otherwise the panel is looked up under the GUI
                  /// root, and the wait ends only if the panel is actually active.
                  /// </summary>
                  private void OnPanelActivedCallBack(tagBaseEvent baseEvent) {
                      if (!(this.m_dicMethodEventParamers == null || !this.m_dicMethodEventParamers.ContainsKey(this.m_nGuid)))
                      {
                          object[] oParams = this.m_dicMethodEventParamers[this.m_nGuid];
                          if (oParams != null && baseEvent != null)
                          {
                              tagGuiActivePanel tagActivateEvent = baseEvent as tagGuiActivePanel;
                              if (tagActivateEvent != null)
                              {
                                  bool flag4 = bool.Parse(oParams[2].ToString());
                                  string strPanelName = oParams[1].ToString();
                                  tagGuiActivePanel.ePanelActiveType eType = tagActivateEvent.eActiveType;
                                  // When bCreate is false, a deactivation of the panel still
                                  // reaches the live check, which then decides by the panel's
                                  // current active state.
                                  if (!((flag4 && eType == tagGuiActivePanel.ePanelActiveType.ePAT_Deactive) || strPanelName.CompareTo(tagActivateEvent.strPanelName) != 0))
                                  {
                                      string activePanelName = oParams[1].ToString();
                                      GameObject objRoot = GuiManager.GetSingel().GetRoot();
                                      if (objRoot != null)
                                      {
                                          GameObject thVeryPanel = GuiManager.GetPanelObj(objRoot, strPanelName);
                                          if (thVeryPanel != null)
                                          {
                                              bool bAcvive = NGUITools.GetActive(thVeryPanel);
                                              if (bAcvive)
                                              {
                                                  this.m_dicCurBindeEvent.Remove((int)eEventDef.E_EVENT_GUI_ACTIVE_PANEL);
                                                  EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_GUI_ACTIVE_PANEL, new tagEventData.CallBackFuntion(this.OnPanelActivedCallBack));
                                                  this.CheckStuts();
                                              }
                                          }
                                      }
                                  }
                              }
                          }
                      }
                  }

                  /// <summary>
                  /// Ignores events for other entities and other stats. Unlike the immediate check,
                  /// it uses the event's new value rather than reading the stat again: TitleList by
                  /// membership, and other stats as an int compared with &gt;= against the target.
                  /// </summary>
                  private void OnMainPlayerDynpropertChangedCallBack(tagBaseEvent baseEvent) {
                      object[] oParams = this.m_dicMethodEventParamers[this.m_nGuid];
                      if (oParams != null && baseEvent != null)
                      {
                          tagEntityDynPropertChange dynPropertyEvent = baseEvent as tagEntityDynPropertChange;
                          if (dynPropertyEvent != null && dynPropertyEvent.entityTarget == Global.GetSingel().itfMianPlayer)
                          {
                              string stringPropertyType = oParams[1].ToString();
                              string curPropertyType = dynPropertyEvent.eType.ToString();
                              if (stringPropertyType.CompareTo(curPropertyType) == 0)
                              {
                                  int propertyVal = int.Parse(oParams[2].ToString());
                                  if (curPropertyType.CompareTo(ePlayerDynPropert.TitleList.ToString()) == 0)
                                  {
                                      // The cast throws InvalidCastException if newVal is not a
                                      // List<int>.
                                      List<int> titleList = (List<int>)dynPropertyEvent.newVal;
                                      if (titleList != null && titleList.Contains(propertyVal))
                                      {
                                          // The E_EVENT_PLAYER_DYNPROPERT_CHANGE entry must exist here;
                                          // CheckMainPlayerProperty always binds it before
                                          // subscribing.
                                          this.m_dicCurBindeEvent[(int)eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE] -= new tagEventData.CallBackFuntion(this.OnMainPlayerDynpropertChangedCallBack);
                                          EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, new tagEventData.CallBackFuntion(this.OnMainPlayerDynpropertChangedCallBack));
                                          this.CheckStuts();
                                      }
                                  }
                                  else
                                  {
                                      // newVal is parsed from its text, so int.Parse throws if the
                                      // new value is not an integer.
                                      int curVal = int.Parse(dynPropertyEvent.newVal.ToString());
                                      if (curVal >= propertyVal)
                                      {
                                          this.m_dicCurBindeEvent[(int)eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE] -= new tagEventData.CallBackFuntion(this.OnMainPlayerDynpropertChangedCallBack);
                                          EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, new tagEventData.CallBackFuntion(this.OnMainPlayerDynpropertChangedCallBack));
                                          this.CheckStuts();
                                      }
                                  }
                              }
                          }
                      }
                  }

                  /// <summary>
                  /// Same flow as OnMonsterActiveCallBack, but for the relive-begin event,
                  /// including setting the saved arguments to null on a match.
                  /// </summary>
                  private void OnMonsterActiveBeginCallBack(tagBaseEvent baseEvent) {
                      tagMonsterRelive tagMonsterReliveEvent = baseEvent as tagMonsterRelive;
                      if (tagMonsterReliveEvent != null)
                      {
                          object[] oParams = this.m_dicMethodEventParamers[this.m_nGuid];
                          if (oParams != null && baseEvent != null)
                          {
                              string strTargetMonsterGuid = oParams[1].ToString();
                              if (strTargetMonsterGuid.CompareTo(tagMonsterReliveEvent.szGUID) == 0)
                              {
                                  this.m_dicMethodEventParamers[this.m_nGuid] = null;
                                  this.m_dicCurBindeEvent.Remove((int)eEventDef.E_EVENT_MONSTER_RELIVE_BEGIN);
                                  EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE_BEGIN, new tagEventData.CallBackFuntion(this.OnMonsterActiveBeginCallBack));
                                  this.CheckStuts();
                              }
                          }
                      }
                  }

                  /// <summary>
                  /// Releases the step. It unsubscribes every handler still recorded in
                  /// m_dicCurBindeEvent, stops the delay timer if it is registered, and then drops
                  /// all collections. Once the lists are null, the stage methods treat each as
                  /// empty, so a later CheckStuts runs straight through to OnDisable.
                  /// </summary>
                  public void Destory() {
                      if (this.m_dicCurBindeEvent != null)
                      {
                          // Iterating Keys is allowed here, because the loop only calls
                          // EventServerMgr and does not change this dictionary.
                          foreach (int curEvent in this.m_dicCurBindeEvent.Keys)
                          {
                              // The stored value for the E_EVENT_PLAYER_DYNPROPERT_CHANGE key can be a combined delegate, and it is
                              // passed through as one delegate.
                              if (EventServerMgr.GetSingel().IsExit((eEventDef)curEvent, this.m_dicCurBindeEvent[curEvent]))
                              {
                                  EventServerMgr.GetSingel().UnSubscribeEvent((eEventDef)curEvent, this.m_dicCurBindeEvent[curEvent]);
                              }
                          }
                      }
                      // The timer is not in m_dicCurBindeEvent, so it is checked here on its own.
                      if (TimerMgr.GetSingel().IsExit(new TimerData.CallBackFuntion(this.TimeDelayCallBack)))
                      {
                          TimerMgr.GetSingel().UnSubscribeTimer(new TimerData.CallBackFuntion(this.TimeDelayCallBack));
                      }
                      // Handlers read these tables, so every handler must be unsubscribed above
                      // before the tables are set to null.
                      this.m_dicMethodEventParamers = null;
                      this.m_dicCurBindeEvent = null;
                      this.m_listConditions = null;
                      this.m_listActions = null;
                      this.m_listSuccessConditions = null;
                      this.m_listFinishAction = null;
                  }
              }
