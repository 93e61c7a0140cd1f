/*
 * Builds a clickable world map of story chapters and lets the player move their major city to
 * another open chapter. Start finds the template button, the chapter system and the map parent,
 * works out the newest unlocked chapter from the player's cleared gate count, then calls
 * CreatMapChapter, which clones the template once per chapter and marks it locked or open with its
 * level requirement and position. Clicking an open chapter checks the role level, asks for
 * confirmation, then animates the glow effect to the chosen node before sending the new city id to
 * the map system. Chapter state for later clicks is read back from the labels written while
 * building.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

using AnyPlay;

/// <summary>
/// Chapter-selection panel whose nodes are built at Start and driven by button clicks.
/// </summary>
public class SelectMainChapterPanel : BasePanel
{
    // 章节系统
    private SelectChapterEntitySys sysSelectChapter = null;

    private int m_curLockLevel = 0;  // 当前解锁关卡

    /// <summary>
    /// Template button that CreatMapChapter clones once per chapter; it is not itself placed on the
    /// map.
    /// </summary>
    private GameObject m_objTest = null;     // obj Test
    private GameObject m_objMove = null;
    /// <summary>
    /// Stays -1 if no chapter qualifies; otherwise Start stores the last chapter, in list order,
    /// whose first level id is within reach.
    /// </summary>
    private int        m_nNowUnLockChapterId = -1;
    /// <summary>
    /// Parent of every cloned chapter node and of the glow effect, filled by InitPanel.
    /// </summary>
    private GameObject m_objMap = null;          // 地图

    /// <summary>
    /// Glow instance created for the chapter matching the player's current city; the click handler
    /// tweens it to the newly chosen chapter.
    /// </summary>
    GameObject objEffPerfab = null;         //跳转特效

    /// <summary>
    /// Chapter node whose background was enlarged as the current city, shrunk back when another
    /// city is confirmed.
    /// </summary>
    private GameObject m_objLastSelectMainChapter = null;   //上一次选择的章节

    /// <summary>
    /// The unlocked chapter id must be computed before CreatMapChapter runs, because it decides
    /// which node shows the new marker.
    /// </summary>
    void Start()
    {
        m_objTest = GuiManager.GetPanelObj(gameObject, "ButtonTest");
        m_objMove = GuiManager.GetPanelObj(gameObject, "ButtonMove");

        // If the chapter system is missing the panel stays empty, since nothing below runs.
        sysSelectChapter = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_SELECT_CHAPTER) as SelectChapterEntitySys;
        if (sysSelectChapter == null)
            return;

        InitPanel();

        List<GameDef.DBCounter.GateList.Gate> hGateList = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<GameDef.DBCounter.GateList.Gate>>(ePlayerDynPropert.GateList);
        int nLevel = 0;
        if (hGateList != null)
        {
            // The reachable level id is the gate count plus 10000; with 5 gates it is 10005, and
            // with no gate list it stays 0 so every chapter counts as locked.
            nLevel = hGateList.Count + 10000;
        }
        // The loop stops at the first chapter whose first level is out of reach, so chapters
        // listed after it are never considered.
        foreach (tagChapterInfor pInfor in sysSelectChapter.itfListTagChapterInfor)
        {
            if (pInfor.m_ListtagLevelInfor == null)
            {
                continue;
            }
            if (pInfor.m_ListtagLevelInfor[0].m_nLevelId > nLevel)
            {
                break;
            }
            if (pInfor.m_ListtagLevelInfor[0].m_nLevelId <= nLevel)
            {
                m_nNowUnLockChapterId = pInfor.m_nChapterId;
            }
        }
        CreatMapChapter();

    }

    public void    OnDestroy()
    {
        
    }

    private void InitPanel()
    {
        if(m_objMap == null)
        {
            m_objMap = GuiManager.GetPanelObj(gameObject, "SpriteMapBack");
        }
    }

    // 关闭按钮点击
    public void OnCloseBtnClick()
    {
        GuiManager.GetSingel().ShowPanelObj("SelectMainChapterPanel", false, true, true);
    }

    /// <summary>
    /// Clones, labels and positions one node per chapter that has level data, and highlights the
    /// one matching the player's major city.
    /// </summary>
    public void CreatMapChapter()
    {
        List<GameDef.DBCounter.GateList.Gate> hGateList = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<GameDef.DBCounter.GateList.Gate>>(ePlayerDynPropert.GateList);
        int nLevel = 0;
        if (hGateList != null)
        {
            nLevel = hGateList.Count + 10000;
            m_curLockLevel = nLevel; // 当前解锁的关卡Id
        }
        int nIndex = 0;
        GameObject objLastOpen = null;
        int nCityId = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.MajorCityID);
        foreach (tagChapterInfor pInfor in sysSelectChapter.itfListTagChapterInfor)
        {
            if(pInfor.m_ListtagLevelInfor == null)
            {
                continue;
            }
            // Each chapter gets its own copy of the template; its ObjLock and ObjOpen children
            // decide which face is shown.
            GameObject objChapter = Instantiate(m_objTest) as GameObject;
            GameObject objLock = GuiManager.GetPanelObj(objChapter, "ObjLock");
            GameObject objOpen = GuiManager.GetPanelObj(objChapter, "ObjOpen");
            // A template missing either child stops the whole build, so later chapters are not
            // created.
            if (objLock == null || objOpen == null)
            {
                return;
            }

            // The city level limit is stored as two numbers joined by '&'; the first is also the
            // minimum role level checked here and on click.
            string[] strSp = pInfor.m_strMajorCityLvLimt.Split('&');

            // The localized text is used as a format string that receives both limits from strSp.
            string strColor = "*<28718>*";
            DataManager.GetSingel().AdaptationLabelLanguage(ref strColor);

            int nRoleLevel = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Level);

            // With a reachable id of 10005, a chapter starting at 10003 opens and one starting at
            // 10008 stays locked.
            if (pInfor.m_ListtagLevelInfor[0].m_nLevelId > nLevel)//章节内最小关卡大于当前解锁关卡，则为锁住情况
            {
                objLock.SetActive(true);
                // Locked chapters always show the requirement in black NGUI colour tags, whatever
                // the role level.
                strColor = "[000000]" + strColor + "[-]"; 
            }
            else
            {
                objOpen.SetActive(true);
                UILabel label = GuiManager.GetComponentOnParent<UILabel>(objOpen, "LabelChapterId");
                if (label != null)
                {
                    label.text = pInfor.m_nChapterId.ToString();
                }
                UILabel labelCity = GuiManager.GetComponentOnParent<UILabel>(objOpen, "LabelCityId");
                if (labelCity != null)
                {
                    labelCity.text = pInfor.m_nMajorCityId.ToString();
                }
                UILabel labelName = GuiManager.GetComponentOnParent<UILabel>(objOpen, "LabelChapterName");
                if (labelName != null)
                {
                    labelName.text = "*<" + pInfor.m_nChapterNameId.ToString() + ">*";
                }
                // The new marker appears only when the newest unlocked chapter differs from the
                // one the system last recorded, and it is recorded only when the marker exists, so
                // the marker shows once per unlock.
                if (m_nNowUnLockChapterId == int.Parse(label.text) && m_nNowUnLockChapterId - sysSelectChapter.itfLastUnLockMapChapterId != 0)//如果当前解锁的就是这一章，就播一次动画
                {
                    GameObject objNew = GuiManager.GetPanelObj(objChapter, "LabelNew");
                    if (objNew != null)
                    {
                        objNew.SetActive(true);
                        sysSelectChapter.itfLastUnLockMapChapterId = m_nNowUnLockChapterId;
                    }
                    objLastOpen = objChapter;
                }
                // Open chapters whose level requirement is above the role level show it in red,
                // others in black.
                if(nRoleLevel < int.Parse(strSp[0]))
                {
                    strColor = "[ff0000]" + strColor + "[-]";
                }
                else
                {
                    strColor = "[000000]" + strColor + "[-]";
                }
            }
           

            // LabelLock keeps the raw first limit so the click handler can compare it with the
            // role level later.
            UILabel labelLock = GuiManager.GetComponentOnParent<UILabel>(objChapter, "LabelLock");
            UILabel labelLockRecom = GuiManager.GetComponentOnParent<UILabel>(objLock, "LabelRecommed");
            UILabel labelOpenRecom = GuiManager.GetComponentOnParent<UILabel>(objOpen, "LabelOpenRecommed");
            
            if (labelLock != null && labelLockRecom != null && labelOpenRecom != null)
            {
                labelLock.text = strSp[0];
                labelLockRecom.text   = string.Format(strColor, int.Parse(strSp[0]), int.Parse(strSp[1]));
                labelOpenRecom.text = string.Format(strColor, int.Parse(strSp[0]), int.Parse(strSp[1]));
            }
            // Nodes are named Chapter1, Chapter2 and so on, counting only chapters that had level
            // data.
            objChapter.name = "Chapter" + (nIndex + 1).ToString();
            objChapter.transform.parent = m_objMap.transform;

            // The position string holds local x and y joined by '&', relative to the map.
            string[] strPos = pInfor.m_strChapterPos.Split('&');
            objChapter.transform.localPosition = new Vector3(float.Parse(strPos[0]), float.Parse(strPos[1]), 0.0f);
            objChapter.transform.localScale = Vector3.one;

            objChapter.SetActive(true);

            // Only the chapter for the player's current city gets the glow, the highlight sprite
            // and full background scale.
            if(pInfor.m_nMajorCityId == nCityId)//大章节id为当前角色大章节id
            {
                objEffPerfab = CreateEffect("EF_MajorcityGlow");
                if(objEffPerfab != null)
                {
                    objEffPerfab.SetActive(true);
                    objEffPerfab.transform.parent = m_objMap.transform;
                    objEffPerfab.transform.localPosition = objChapter.transform.localPosition;
                }

                GameObject objBg = GuiManager.GetPanelObj(objOpen, "Background");
                if(objBg != null)
                {
                    UISprite spriteBackground = objBg.GetComponent<UISprite>();
                    if(spriteBackground != null)
                    {
                        spriteBackground.spriteName = "icon_Crystal2";
                    }
                    objBg.transform.localScale = Vector3.one;
                }
                m_objLastSelectMainChapter = objChapter;
            }
            nIndex += 1;
        }
    }

    /// <summary>
    /// Bound to each chapter node; obj is the clicked clone, and all its data comes from the labels
    /// written in CreatMapChapter.
    /// </summary>
    public void OnMapChapterBtnClick(GameObject obj)
    {
        GameObject objLock = GuiManager.GetPanelObj(obj, "ObjLock");
        GameObject objOpen = GuiManager.GetPanelObj(obj, "ObjOpen");
        if (objLock == null || objOpen == null)
        {
            return;
        }
        // A locked chapter shows only ObjLock, so the click is ignored.
        if (objLock.activeInHierarchy && !objOpen.activeInHierarchy)
        {
            return;
        }

        UILabel labelChapterId = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelChapterId");
        UILabel labelMajorcityId = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelCityId");
        UILabel labelChapterName = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelChapterName");
        UILabel labelLock = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelLock");
        if (labelMajorcityId == null || labelChapterId == null || labelChapterName == null || labelLock == null)
        {
            return;
        }

        int nRoleLevel = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Level);
        // The role level must reach the first limit stored in LabelLock, otherwise a message box
        // is shown and nothing moves.
        if (nRoleLevel < int.Parse(labelLock.text))
        {
            MessageBoxPanel.GetSingel().Pop("*<28719>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");  //请提升等级
            return;
        }

        List<GameDef.DBCounter.GateList.Gate> hGateList = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<GameDef.DBCounter.GateList.Gate>>(ePlayerDynPropert.GateList);
        int nLevel = 0;
        if (hGateList != null)
        {
            nLevel = hGateList.Count + 10000;
            m_curLockLevel = nLevel; // 当前解锁的关卡Id
        }
        int nCityId = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.MajorCityID);
        // Choosing the city the player already has does nothing.
        if (nCityId == int.Parse(labelMajorcityId.text))
        {
            return;
        }





        // Runs only when the player confirms; it chains the glow move, the background scale-up and
        // finally the server request.
        OnMessageBoxCallBack delYes = (tagBaseEvent baseEvent) =>
            {
                // Disables clicks on every map child so no other chapter can be chosen while the
                // animation runs.
                OnEffectMoveCloseBoxCollider();
                MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                if (mapSys != null)
                {
                    // The glow moves to the chosen node over 0.9 seconds; without a glow the
                    // follow-up runs at once.
                    TweenPosition tween = objEffPerfab != null ? TweenPosition.Begin(objEffPerfab, 0.9f, obj.transform.localPosition) : null;
                    EventDelegate.Callback callBack = delegate()
                        {
                            GameObject objBg = GuiManager.GetPanelObj(obj, "Background");
                            if (objBg != null)
                            {
                                UISprite spriteBackground = objBg.GetComponent<UISprite>();
                                if (spriteBackground != null)
                                {
                                    spriteBackground.spriteName = "icon_Crystal2";
                                }
                                TweenScale tweenScale = TweenScale.Begin(objBg, 0.3f, Vector3.one);
                                EventDelegate.Callback tweenCallBack = delegate()
                                    {
                                        MapSys sys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                                        if (sys != null)
                                        {
                                            // The city change is sent only after the 0.3 second
                                            // scale tween finishes.
                                            sys.C2SMajorCityID(int.Parse(labelMajorcityId.text));
                                        }
                                    };
                                // The last argument makes the callback fire once and then be
                                // removed from onFinished.
                                EventDelegate.Add(tweenScale.onFinished, tweenCallBack,true);
                            }
                        };
                    if (tween != null)
                    {
                        EventDelegate.Add(tween.onFinished, callBack,true);
                    }
                    else
                    {
                        callBack();
                    }

                    // The previous city's node goes back to the normal sprite and shrinks to 0.6
                    // scale, the size non-current nodes use.
                    GameObject objLastBg = GuiManager.GetPanelObj(m_objLastSelectMainChapter, "Background");
                    if (objLastBg != null)
                    {
                        UISprite spriteBackground = objLastBg.GetComponent<UISprite>();
                        if (spriteBackground != null)
                        {
                            spriteBackground.spriteName = "icon_Crystal";//要将上一次放大的东西复位
                        }
                        TweenScale tweenScale = TweenScale.Begin(objLastBg, 0.3f, new Vector3(0.6f, 0.6f, 1.0f));
                    }


                }
            };

        // The localized prompt receives the chapter name from the clicked node's label.
        string strTips = "*<28665>*";
        DataManager.GetSingel().AdaptationLabelLanguage(ref strTips);
        string wordInfo = string.Format(strTips, labelChapterName.text);
        MessageBoxPanel.GetSingel().Pop(wordInfo, eMessageBoxStly.YES_OR_NO, delYes, null, null, "*<28129>*", "*<28039>*");

    }

  
    /// <summary>
    /// Walks only the map's direct children, which include the cloned chapters and the glow effect.
    /// </summary>
    public void OnEffectMoveCloseBoxCollider()
    {
        foreach (Transform tran in m_objMap.transform)
        {
            BoxCollider boxCollier = tran.gameObject.GetComponent<BoxCollider>();
            if (boxCollier != null)
            {
                boxCollier.enabled = false;
            }
        }
    }

    /// <summary>
    /// Loads an effect prefab from the particle path and returns a new instance, or logs and
    /// returns null when the prefab is not found.
    /// </summary>
    public GameObject CreateEffect(string strEffect)
    {
        GameObject node = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_PARTICLE, strEffect);
        if (node != null)
        {
            return Instantiate(node) as GameObject;
        }
        LogManager.Log("没有" + strEffect + "的特效！");
        return null;
    }

}
