/*
 * Drives an NPC conversation panel in two stages. SetParams fills the NPC's name, title and talk
 * text from the NPC's data properties and shows only the name group with a continue button.
 * OnContinue then swaps to the function list, filling up to the NPC's function count with
 * description, icon and level lock. FunctionOne to FunctionFour check the player's highest
 * profession level against a per-function opening level, then either pop a message box or hide
 * this panel and open the child panel named in the NPC data. m_szChildUI remembers that child, and
 * when a panel-destroy event names it, DestroyPanel shows this panel again. Awake must run before
 * SetParams because it caches the per-slot components that ShowGroup writes to.
 */
using UnityEngine;
using AnyPlay;

public class NPCDialogPanel : BasePanel
{
    public GameObject m_objNPCNameGroup;       //npc显示姓名组
    public UILabel m_NPCTitle;                      //称号
    public UILabel m_NPCName;                   //NPC名称
    public UILabel m_NPCTalk;                    //对话内容

    public GameObject m_CloseBtn;        // 关闭按钮
    public GameObject m_ContinueBtn;   //点击继续按钮

    public GameObject m_Group;           //功能显示组
    public GameObject[] m_FunctionGroup;     // 包含的功能对象数组
	
    /// <summary>
    /// Name of the child panel this panel opened and hid itself for. It is empty when none is open,
    /// so DestroyPanel only re-shows this panel when that one child is destroyed.
    /// </summary>
    string m_szChildUI; //点击了此UI的子UI的名字
    MapNPC m_NPC = null;
    /// <summary>
    /// Stays -1 until SetParams reads the NPC's function count. OnContinue passes it to ShowGroup
    /// as the number of slots to fill, so a -1 fills no slots.
    /// </summary>
    int m_iCurFunctionNum;         //NPC此次需要显示的功能个数

    /// <summary>
    /// Child panel names that FunctionOne opens through ActivityDungeonSys.OpenUIPanel instead of
    /// GuiManager. SpecialUI matches against this list exactly.
    /// </summary>
    string[] m_szSpecialUI = new string[] { "ActivityDungeonPanel" }; //需要特殊处理的UI的名字

    /// <summary>
    /// These four arrays are indexed like m_FunctionGroup and are filled in Awake from each slot's
    /// children.
    /// </summary>
    UILabel[] m_FunctionCondition;          //等级限制描述
    UILabel[] m_FunctionDesc;            //功能描述
    UISprite[] m_FunctionLock;           //等级限制解锁图片
    UISprite[] m_FunctionSprite;            //功能图标
	
    public override void OnInit()
    {
        base.OnInit();
        itfNeedInitEff = false;
    }
	
    // Use this for initialization
    void Awake()
    {
        if (m_FunctionGroup == null)
        {
            enabled = false;
            Debug.LogWarning("NPCDialogPanel m_FunctionGroup--->null");
        }

        m_FunctionCondition = new UILabel[m_FunctionGroup.Length];
        m_FunctionDesc = new UILabel[m_FunctionGroup.Length];
        m_FunctionSprite = new UISprite[m_FunctionGroup.Length];
        m_FunctionLock = new UISprite[m_FunctionGroup.Length];

        // Each slot object needs children named exactly "condition", "desc", "sprite" and "lock"
        // carrying these components, because the Find and GetComponent results are stored as they
        // come.
        for (int i = 0; i < m_FunctionGroup.Length; i++)
        {
            m_FunctionCondition[i] = m_FunctionGroup[i].transform.Find("condition").GetComponent<UILabel>();
            m_FunctionDesc[i] = m_FunctionGroup[i].transform.Find("desc").GetComponent<UILabel>();
            m_FunctionSprite[i] = m_FunctionGroup[i].transform.Find("sprite").GetComponent<UISprite>();
            m_FunctionLock[i] = m_FunctionGroup[i].transform.Find("lock").GetComponent<UISprite>();
        }

        // The close button's caption comes from language entry 28137, and is set only when a
        // UILabel exists under the button.
        UILabel CloseBtnLb = m_CloseBtn.GetComponentInChildren<UILabel>();
        if (CloseBtnLb != null)
        {
            CloseBtnLb.text = DataManager.GetSingel().GetLanguageString(28137);
        }

        m_iCurFunctionNum = -1;
        m_szChildUI = string.Empty;

        // Subscribed here and removed in OnDestroy, so the handler lives exactly as long as this
        // component.
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_GUI_DESTORY_PANEL, DestroyPanel);
    }

    void OnDestroy()
    {
        m_NPC = null;

        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_GUI_DESTORY_PANEL, DestroyPanel);
    }

    //删除掉了UI的消息处理
    private void DestroyPanel(tagBaseEvent baseEvent)
    {
        // Only tagGuiDestoryPanel events naming the remembered child re-show this panel, by its
        // own GameObject name. Clearing m_szChildUI afterwards keeps a later destroy of a
        // same-named panel from re-showing it again.
        if (baseEvent != null)
        {
            tagGuiDestoryPanel ed = baseEvent as tagGuiDestoryPanel;

            if ((ed != null) && ed.strPanelName.Equals(m_szChildUI))
            {
                GuiManager.GetSingel().ShowPanelObj(name, true);
                m_szChildUI = string.Empty;
            }
        }
    }

    public void SetParams(MapNPC npc)
    {
        m_NPC = npc;
        
        //这个名字是角色的全称(包括称号)，需要将称号和角色姓名分开显示（按钮“<”分开）
        string strName = "";
        // The Name property holds a language-string id. AdaptationLabelLanguage then rewrites the
        // resolved string in place through ref.
        strName = DataManager.GetSingel().GetLanguageString(m_NPC.itfDataPropert.ToInt(eMapNPCDataPropert.Name));
        DataManager.GetSingel().AdaptationLabelLanguage(ref strName);

        // The string is split at the first "<". For "AB<CD>" the name label gets "AB" and the
        // title gets "<CD>", keeping the "<". Without a "<" the title is cleared.
        int index = strName.IndexOf("<");
        if (index != -1)
        {
            m_NPCName.text = strName.Substring(0, index);
            m_NPCTitle.text = strName.Substring(index);
        }
        else
        {
            m_NPCName.text = strName;
            m_NPCTitle.text = "";
        }
        
        //npc对话
        m_NPCTalk.text = DataManager.GetSingel().GetLanguageString(m_NPC.itfDataPropert.ToInt(eMapNPCDataPropert.TakID));
		
		//功能数目
        if (m_NPC != null)
        {
            m_iCurFunctionNum = m_NPC.itfDataPropert.ToInt(eMapNPCDataPropert.FunctionNum);
        }

        // Passing true with the full slot count shows the name group and continue button and hides
        // the function group, the close button and every slot. A reused panel therefore starts
        // without the previous NPC's functions.
        ShowGroup(true, m_FunctionGroup.Length);    //将功能组全都设置为不显示
    }

    /// <summary>
    /// When off is true, the talk stage shows; when false, the function stage shows. The name group
    /// and continue button follow off, while m_Group, the close button and the first hide_num slots
    /// get the opposite. Slots are filled with data only when off is false, and slots at or past
    /// hide_num keep their previous active state.
    /// </summary>
    void ShowGroup(bool off, int hide_num)
    {
        if (m_objNPCNameGroup != null)
        {
            m_objNPCNameGroup.SetActive(off);
        }
    
        if (m_Group != null)
        {
            m_Group.SetActive(!off);
        }

        if (m_ContinueBtn != null)
        {
            m_ContinueBtn.SetActive(off);
        }

        int lvLimit = 0;
        // This is the player's highest profession level, compared against each slot's level below.
        int curLv = EntityManager.GetSingel().GetMainPlayerProfessionMaxLv();

        // When hide_num exceeds the slot count, no slot is touched, though the group objects above
        // and the close button below still switch.
        if (m_FunctionGroup.Length >= hide_num)
        {
            // Each service takes four consecutive properties from FunctionOneName: description,
            // sprite, level, then one skipped, hence the last step of 2. Service 0 reads offsets 0
            // to 2 and service 1 starts at offset 4.
            int num = (int)eMapNPCDataPropert.FunctionOneName;
            for (int i = 0; i < hide_num; i++)
            {
                m_FunctionGroup[i].SetActive(!off);
                if (!off)
                {
                    //NPC功能名字
                    m_FunctionDesc[i].text = DataManager.GetSingel().GetLanguageString(m_NPC.itfDataPropert.ToInt((eMapNPCDataPropert)num));
                    //NPC功能图片
                    num++;
                    m_FunctionSprite[i].spriteName = m_NPC.itfDataPropert.ToString((eMapNPCDataPropert)num);
                    //NPC功能等级限制
                    num++;
                    lvLimit = m_NPC.itfDataPropert.ToInt((eMapNPCDataPropert)num);
                    // The label shows the raw level number followed by language entry 29016; a
                    // level of 30 gives "30" plus that text.
                    m_FunctionCondition[i].text = m_NPC.itfDataPropert.ToInt((eMapNPCDataPropert)num) + DataManager.GetSingel().GetLanguageString(29016);

                    //    将不需要显示的UI隐藏掉
                    num += 2;
                    // The condition text and lock icon appear only while the player is below the
                    // slot's level. At exactly the required level, both are hidden.
                    m_FunctionCondition[i].gameObject.SetActive(curLv < lvLimit);
                    m_FunctionLock[i].gameObject.SetActive(curLv < lvLimit);
                }
            }            
        }     

        // The close button is visible only in the function stage.
        m_CloseBtn.SetActive(!off);
    }

    public void OnContinue()
    {
        ShowGroup(false, m_iCurFunctionNum);
    }

    public void OnClose()
    {
        // Hides this panel by its fixed name, then calls the NPC's OnPickedUp when SetParams has
        // set an NPC.
        GuiManager.GetSingel().ShowPanelObj("NPCDialogPanel",false,true,true);
        if (m_NPC!=null)
        {
            m_NPC.OnPickedUp();
        }  
    }

    /// <summary>
    /// 各功能按钮指向不同的UI
    /// </summary>
    public void FunctionOne()
    {
        // Level gate: if OpenClassOne is above the player's highest profession level, language
        // entry 28564 pops with only an OK button and this panel stays open; equal levels pass.
        // This field is separate from the level property ShowGroup uses for the lock icon.
        int lv = m_NPC.itfDataPropert.ToInt(eMapNPCDataPropert.OpenClassOne);
        int curLv = EntityManager.GetSingel().GetMainPlayerProfessionMaxLv();
        if (lv > curLv)
        {
            MessageBoxPanel.GetSingel().Pop(DataManager.GetSingel().GetLanguageString(28564), eMessageBoxStly.YES);
            return;
        }

        // Hides this panel before opening the child, and records the child name so DestroyPanel
        // can bring this panel back when that child is destroyed.
        GuiManager.GetSingel().ShowPanelObj(name,false);
        m_szChildUI = m_NPC.itfDataPropert.ToString(eMapNPCDataPropert.FunctionOne);

        GameObject panelObj = null;
        // Names in m_szSpecialUI open through the activity dungeon system. If that system is
        // absent, panelObj stays null, no child setup follows, and this panel remains hidden.
        if (SpecialUI(m_szChildUI))
        {
            ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
            if (sys != null)
            {
                panelObj = sys.OpenUIPanel(); // 开启ui显示界面
            }
        }
        else
        {
            panelObj = GuiManager.GetSingel().ShowPanelObj(m_szChildUI, true);    //开启ui显示界面
        }
        
        // The opened panel is preset: a gem panel found anywhere beneath it starts on its mix tab,
        // and a ShopPanel opened from this slot shows the tavern shop.
        if (panelObj != null)
        {
            GemMixAndMosaicPanel gemMixAndMosaicPanel = panelObj.GetComponentInChildren<GemMixAndMosaicPanel>();

            if (gemMixAndMosaicPanel != null)   //宝石镶嵌与合成界面
            {
                gemMixAndMosaicPanel.itfFirstShowpanel = eGemMix_MosaicType.E_MIX;
            }

            if (m_szChildUI.CompareTo("ShopPanel") == 0) //商店界面
            {
                ShopPanel shopPanel = panelObj.GetComponent<ShopPanel>();

                if (shopPanel != null)  //设置为酒馆商店
                {
                    shopPanel.itfShopChildPanelType = eShopChildPanelType.E_TavernShop;
                }
            }
        }
    }

    /// <summary>
    /// Returns true only when ui_name exactly equals an entry in m_szSpecialUI; a null name gives
    /// false.
    /// </summary>
    public bool SpecialUI(string ui_name)
    {
        for (int i = 0; i < m_szSpecialUI.Length; i++)
        {
            if (m_szSpecialUI[i].Equals(ui_name))
            {
                return true;
            }
        }

        return false;
    }

    public void FunctionTwo()
    {
        int lv = m_NPC.itfDataPropert.ToInt(eMapNPCDataPropert.OpenClassTwo);
        int curLv = EntityManager.GetSingel().GetMainPlayerProfessionMaxLv();
        if (lv > curLv)
        {
            MessageBoxPanel.GetSingel().Pop(DataManager.GetSingel().GetLanguageString(28564), eMessageBoxStly.YES);
            return;
        }

        GuiManager.GetSingel().ShowPanelObj(name, false);
        // Same flow as FunctionOne but with no special-UI path. A gem panel opened here starts on
        // its mosaic tab instead.
        m_szChildUI = m_NPC.itfDataPropert.ToString(eMapNPCDataPropert.FunctionTwo);

        GameObject panelObj = GuiManager.GetSingel().ShowPanelObj(m_szChildUI, true);    //开启ui显示界面
        if (panelObj != null)
        {
            GemMixAndMosaicPanel gemMixAndMosaicPanel = panelObj.GetComponentInChildren<GemMixAndMosaicPanel>();

            if (gemMixAndMosaicPanel != null)   
            {
                gemMixAndMosaicPanel.itfFirstShowpanel = eGemMix_MosaicType.E_MOSAIC;
            }
        }
    }

    public void FunctionThree()
    {
        int lv = m_NPC.itfDataPropert.ToInt(eMapNPCDataPropert.OpenClassThree);
        int curLv = EntityManager.GetSingel().GetMainPlayerProfessionMaxLv();
        if (lv > curLv)
        {
            MessageBoxPanel.GetSingel().Pop(DataManager.GetSingel().GetLanguageString(28564), eMessageBoxStly.YES);
            return;
        }

        GuiManager.GetSingel().ShowPanelObj(name, false);
        m_szChildUI = m_NPC.itfDataPropert.ToString(eMapNPCDataPropert.FunctionThree);

        //商店ui
        GameObject panelObj = GuiManager.GetSingel().ShowPanelObj(m_szChildUI, true);
        if (panelObj != null)
        {
            // Same ShopPanel check as FunctionOne, but this slot selects the gem shop.
            if (m_szChildUI.CompareTo("ShopPanel") == 0) //设置为宝石商店
            {
                ShopPanel shopPanel = panelObj.GetComponent<ShopPanel>();

                if (shopPanel != null)  
                {
                    shopPanel.itfShopChildPanelType = eShopChildPanelType.E_GemShop ;
                }
            }
        }
    }

    public void FunctionFour()
    {
        int lv = m_NPC.itfDataPropert.ToInt(eMapNPCDataPropert.OpenClassFour);
        int curLv = EntityManager.GetSingel().GetMainPlayerProfessionMaxLv();
        if (lv > curLv)
        {
            MessageBoxPanel.GetSingel().Pop(DataManager.GetSingel().GetLanguageString(28564), eMessageBoxStly.YES);
            return;
        }

        GuiManager.GetSingel().ShowPanelObj(name, false);
        // FunctionFour opens its child with no presetting afterwards.
        m_szChildUI = m_NPC.itfDataPropert.ToString(eMapNPCDataPropert.FunctionFour);

        GuiManager.GetSingel().ShowPanelObj(m_szChildUI, true);    //开启ui显示界面
    }

    public void FunctionFive()
    {
        int lv = m_NPC.itfDataPropert.ToInt(eMapNPCDataPropert.OpenClassFive);
        int curLv = EntityManager.GetSingel().GetMainPlayerProfessionMaxLv();
        if (lv > curLv)
        {
            MessageBoxPanel.GetSingel().Pop(DataManager.GetSingel().GetLanguageString(28564), eMessageBoxStly.YES);
            return;
        }

        // After passing the gate, this only hides the panel; it opens no child and leaves
        // m_szChildUI as it was.
        GuiManager.GetSingel().ShowPanelObj(name, false);
    }

}
