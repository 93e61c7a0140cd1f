/*
 * Shows an in-battle dialogue line, either beside a 3D actor model on the left or right, or as
 * plain text with no model, revealed by a typewriter effect. Start looks up the child widgets once
 * and sets the init flag only if the required ones are found. RefreshTalk stores its arguments in
 * fields, so a call made before Start is replayed by Start, and it only touches widgets once the
 * flag is set. A click closes the panel, but only after successful init.
 */
using UnityEngine;
using System;
using AnyPlay;
/// <summary>
/// 描述：战斗中与 npc 的对白
/// </summary>
public class GuideTalkPanel : BasePanel
{
    //可能用 model 展示
    GameObject m_objModelRoot;

    //有可能不是用 model 展示
    GameObject m_objNoModel;

    //左边的角色
    GameObject m_objLeftActor;

    //右边的角色
    GameObject m_objRightActor;

    //名称
    UILabel m_uiName;

    //对白内容
    UILabel m_uiContext;

    //打字效果的脚本
    TypewriterEffect m_uiWriter;

    //对白内容（非模式）
    UILabel m_uiNoModelContext;

    //打字效果的脚本（非模式）
    TypewriterEffect m_uiNoModelWriter;

    //面板
    bool m_bPanelInitSucces;

    //任务事件
    TaskEvent m_owenerTask;

    //对白的方式
    eGuideTalkType m_eTalkType;

    //语言包 id
    int m_nLanguageId;

    //角色的名字
    string m_strActorName;

    //角色的大小
    float m_nActorSize;

    public GuideTalkPanel()
        : base()
    {
    }
	
	public override void OnInit()
    {
        base.OnInit();

        itfNeedInitEff = false;
    }

	// Use this for initialization
	void Start () 
    {
        // Each lookup is guarded by a null check, so references that are already assigned are
        // kept. The actor and label lookups search under the Model and NoModel roots, so those two
        // roots must be found first.
        if (m_objModelRoot == null)
        {
            m_objModelRoot = GuiManager.GetPanelObj(gameObject, "Model");
        }

        if (m_objNoModel == null)
        {
            m_objNoModel = GuiManager.GetPanelObj(gameObject, "NoModel");
        }
        
        if (m_objLeftActor == null)
        {
            m_objLeftActor = GuiManager.GetPanelObj(m_objModelRoot, "LeftActor");
        }
    
        if (m_objRightActor == null)
        {
            m_objRightActor = GuiManager.GetPanelObj(m_objModelRoot, "RightActor");
        }

        if (m_uiName == null)
        {
            m_uiName = GuiManager.GetComponentOnParent<UILabel>(m_objModelRoot, "LabelTalkName");
        }
    
        if (m_uiContext == null)
        {
            m_uiContext = GuiManager.GetComponentOnParent<UILabel>(m_objModelRoot, "LabelTalkContext");
        }
    
        if (m_uiWriter == null)
        {
            m_uiWriter = GuiManager.GetComponentOnParent<TypewriterEffect>(m_objModelRoot, "LabelTalkContext");
        }

        if (m_uiNoModelContext == null)
        {
            m_uiNoModelContext = GuiManager.GetComponentOnParent<UILabel>(m_objNoModel, "LabelTalkContext");
        }

        if (m_uiNoModelWriter == null)
        {
            m_uiNoModelWriter = GuiManager.GetComponentOnParent<TypewriterEffect>(m_objNoModel, "LabelTalkContext");
        }

        // If any widget listed here is missing, the flag stays false, so RefreshTalk only caches
        // its arguments and clicks are ignored.
        if (m_objLeftActor == null || m_objRightActor == null || m_uiContext == null || m_uiWriter == null || m_objModelRoot == null || m_objNoModel == null || m_uiNoModelContext == null || m_uiNoModelWriter == null)
        {
            LogManager.LogError("GuideTalkPanel 's widget has error!");
            return;
        }
        m_bPanelInitSucces = true;

        //面板已经初始化完成，但是却缺少对白的内容
        if (m_owenerTask != null && m_nLanguageId > 0 && string.IsNullOrEmpty(m_strActorName) == false && m_nActorSize > 0)
        {
            // Replays a talk cached by an earlier RefreshTalk. The guard needs a positive language
            // id, a non-empty actor name and a positive size, so a None-type talk with an empty
            // actor name is not replayed here.
            RefreshTalk(m_owenerTask, m_eTalkType, m_nLanguageId, m_strActorName, m_nActorSize);
        }
    }

    /// <summary>
    /// 刷新对白内容
    /// </summary>
    /// <param name="owner">对白的所有者</param>
    /// <param name="talkType">对白的方式</param>
    /// <param name="languageId">对白的内容(语言包 id)</param>
    /// <param name="actorName">角色的名字</param>
    public void RefreshTalk(TaskEvent owner, eGuideTalkType talkType,int languageId, string actorName, float actorSize)
    {
        // Arguments are cached before the init check so that Start can replay them later.
        m_owenerTask = owner;
        m_eTalkType = talkType;
        m_nLanguageId = languageId;
        m_strActorName = actorName;
        m_nActorSize = actorSize;
        
        //面板已经初始化完成
        if (m_bPanelInitSucces)
        {
            //播放声音

            AudioManager.GetSingel().PlaySound((eAudioID)46,false);
            
            // The None type hides the model root and shows the text-only root, while Left or Right
            // does the reverse.
            NGUITools.SetActive(m_objModelRoot, (talkType != eGuideTalkType.None));
            NGUITools.SetActive(m_objNoModel, (talkType == eGuideTalkType.None));

            if (talkType == eGuideTalkType.None)
            {
                m_uiNoModelContext.text = DataManager.GetSingel().GetLanguageString(languageId);
                // Restarts the typewriter so the new text is revealed from its first character.
                m_uiNoModelWriter.ResetToBeginning();
            }
            else
            {
                // Any type other than Left uses the right actor root.
                GameObject tempRootObj = (talkType == eGuideTalkType.Left) ? m_objLeftActor : m_objRightActor;

                // The scale goes on the actor root, and the model is reset to unit scale under it.
                // With actorSize 1.5, the model shows at 1.5 times its prefab size.
                tempRootObj.transform.localScale = new Vector3(actorSize, actorSize, actorSize);
            
                NGUITools.SetActive(m_objLeftActor, (talkType == eGuideTalkType.Left));
                NGUITools.SetActive(m_objRightActor, (talkType == eGuideTalkType.Right));
            
                //载入模型
                GameObject tempModelObj = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_MAPNPC, actorName);

                // If the prefab fails to load, the previous model stays in place.
                if (tempModelObj != null && tempRootObj != null)
                {
                    tempModelObj = Instantiate(tempModelObj) as GameObject;
                    // Naming the clone "oldActor" lets the next refresh find and destroy it.
                    tempModelObj.name = "oldActor";
                
                    // This lookup runs before the new clone is parented, so it can only find the
                    // model left by a previous refresh.
                    GameObject tempOldObj = GuiManager.GetPanelObj(tempRootObj, "oldActor");
                    if (tempOldObj != null)
                    {
                        Destroy(tempOldObj);
                    }
                    tempModelObj.transform.parent = tempRootObj.transform;
                    tempModelObj.transform.localPosition = Vector3.zero;
                    tempModelObj.transform.localScale = Vector3.one;
                    tempModelObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
                
                    // The navmesh agent is disabled so the display copy is not driven by
                    // navigation.
                    NavMeshAgent tempNavMesh = tempModelObj.GetComponent<NavMeshAgent>();
                    if (tempNavMesh != null)
                    {
                        tempNavMesh.enabled = false;
                    }
                    NGUITools.SetLayer(tempModelObj, 5);
                }

                //名称&内容
                string tempStr = DataManager.GetSingel().GetLanguageString(languageId);
                //适配不同的语言
                DataManager.GetSingel().AdaptationLabelLanguage(ref tempStr);
                // The text must have the form "name&content" with exactly one '&'. For example,
                // "Guard&Halt!" gives the name Guard and the content Halt!. With no '&' or more
                // than one, the labels keep their old text and the typewriter is not restarted.
                string[] strArr = tempStr.Split(new string[] { "&" }, System.StringSplitOptions.None);

                // A name part containing any '0' character is treated as a format string. For
                // example, "{0}" becomes the main player's name.
                if (strArr.Length == 2)
                {
                    //主角的名称
                    if (strArr[0].Contains("0"))
                    {
                        //获取主角名称
                        m_uiName.text = string.Format(strArr[0], Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.NAME));
                    }
                    else
                    {
                        m_uiName.text = strArr[0];
                    }
                    m_uiContext.text = strArr[1];

                    // Fixed at 15 characters per second, so a 30-character line takes about two
                    // seconds to reveal.
                    m_uiWriter.charsPerSecond = 15;
                
                    m_uiWriter.ResetToBeginning();
                }
            }
            
        }
    }
    
    /// <summary>
    /// 触摸/点击事件
    /// </summary>
    public void OnTargetClick()
    {
        // Clicks before successful init are ignored, so a panel with missing widgets is not closed
        // here.
        if (!m_bPanelInitSucces)
        {
            return;
        }
        
        //关闭面板
        GuiManager.GetSingel().DestoryPanelObj(gameObject, true);
    }

    void OnDestroy()
    {
    }

    
}
