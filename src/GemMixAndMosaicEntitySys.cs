/*
 * Holds the selections made on the gem mixing and gem inlay screens and turns them into server
 * requests. The screens write material, equipment and gem identifiers through the itf properties
 * and then call a Send method, which reads those fields to fill the outgoing message. The mix cost
 * query is the only request with a reply handler here. It stores a one-shot callback that the
 * S2C_GEM_SyntOpen handler invokes with the diamond cost and then clears. Inlay requests first
 * look the equipment up through the bag system to decide which container it sits in.
 */
using UnityEngine;
using AnyPlay;
using GameMsg;


public class GemMixAndMosaicEntitySys : BaseSystem
{

    public OnGemMixPanelOpen callback;

    #region 界面变量

    public string itfFinalMixGemGuid
    {
        get { return strFinalMixGemGuid; }
        set { strFinalMixGemGuid = value; }
    }

    public string itfGemMixMaterialsGuid
    {
        get { return strGemMixMaterialsGuid; }
        set { strGemMixMaterialsGuid = value; }
    }

    public int itfGemMixMaterialsSid
    {
        get { return strGemMixMaterialsSid; }
        set { strGemMixMaterialsSid = value; }
    }

    public string itfMosaicEquipGuid
    {
        get { return strMosaicEquipGuid; }
        set { strMosaicEquipGuid = value; }
    }

    public int itfMosaicGemSid
    {
        get { return strMosaicGemSid; }
        set { strMosaicGemSid = value; }
    }

    public string itfMosaicGemGuid
    {
        get { return strMosaicGemGuid; }
        set { strMosaicGemGuid = value; }
    }

    public string itfGemMixMatersSourceObjName
    {
        get { return strGemMixMatersSourceObjName; }
        set { strGemMixMatersSourceObjName = value; }
    }

    /// <summary>
    /// These backing fields start empty or zero, and the Send methods read them directly, so the
    /// matching properties must be set before a request is sent.
    /// </summary>
    private string strFinalMixGemGuid = string.Empty;
    private string strGemMixMaterialsGuid = string.Empty;
    private int strGemMixMaterialsSid;
    private string strMosaicEquipGuid = string.Empty;
    private int strMosaicGemSid;
    private string strMosaicGemGuid = string.Empty;
    private string strGemMixMatersSourceObjName = string.Empty;

    /// <summary>
    /// The inlay Send methods store the callback here, and once a non-null callback is stored,
    /// later calls do not replace it.
    /// </summary>
    private OnGemMosaicAddCallBack GemMosaicAddCallBack;
    private OnGemMosaicDelCallBack GemMosaicDelCallBack;

    #endregion
   

    #region 基础接口

    public override bool InitData(System.Enum eSysType, Entity entity)
    {

        base.InitData(eSysType, entity);

        // The cost reply handler is registered only for the main player's entity, so cost queries
        // on any other entity never get their callback.
        if (itfEntity.itfMianPlayer == true)
        {
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_GEM_SyntOpen, MsgS2C_GEM_SyntOpenCallBack);
        }

        return true;
    }

    public override void BackInit()
    {
    }

    public override void Destory()
    {
        // This unsubscribes only while the event manager still exists, mirroring the main-player
        // subscription in InitData.
        if (EventServerMgr.IsExits() == true)
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_GEM_SyntOpen, MsgS2C_GEM_SyntOpenCallBack);
        }
    }

    public override void OnReConnection()
    {
    }

    public override void OnTimer()
    {
    }
    #endregion

    #region 宝石合成
    public void SendGetNeddDiamondMsg(OnGemMixPanelOpen callBack)
    {
        // Only one pending callback is held, so a second request sent before the reply replaces
        // the first, and the reply invokes whichever one is stored.
        callback = callBack;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_GEM_SyntOpen);
    }

    private void MsgS2C_GEM_SyntOpenCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg MsgData = baseEvent as tagProtoMsg;
        if (MsgData == null)
            return;

        GameMsg.MsgS2C_GEM_SyntOpen MsgInfo = MsgData.GetMsg<GameMsg.MsgS2C_GEM_SyntOpen>();

        if (MsgInfo == null)
            return;

        // The callback is invoked once and then cleared, so a repeated reply with no new request
        // does nothing.
        if (callback != null)
        {
            callback((int)MsgInfo.costdiam); // 消耗钻石
            callback = null;
        }
    }

    public void SendGemGoldMixMsg()
    {
        GameMsg.MsgC2S_GEM_SyntByGold MsgInfo = new MsgC2S_GEM_SyntByGold();
        // The material sid is cast to uint for the message, and a gold mix sends nothing but this
        // gem id.
        MsgInfo.gemid = (uint)itfGemMixMaterialsSid;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_GEM_SyntByGold, MsgInfo);
    }

    public void SendGemDiamondMixMsg(int MaterialsNum)
    {
        GameMsg.MsgC2S_GEM_SyntByDiam MsgInfo = new MsgC2S_GEM_SyntByDiam();
        MsgInfo.gemid = (uint)itfGemMixMaterialsSid;
        // Diamond mixing also sends the material count passed in by the caller.
        MsgInfo.gemnum = (uint)MaterialsNum;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_GEM_SyntByDiam, MsgInfo);
    }
    #endregion

    #region 宝石镶嵌
    public void SendGemMosaicAddMsg(OnGemMosaicAddCallBack callBack)
    {
        if (GemMosaicAddCallBack == null)
        {
            GemMosaicAddCallBack = callBack;
        }


        BagEntitySys bagSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        if (bagSys == null)
            return;

        // Container code 1 means IsUseEquip found the equipment worn, and 2 means it is in the
        // bag. The same code chooses the lookup below and is sent to the server.
        int nType = bagSys.itfItemMgr.IsUseEquip(strMosaicEquipGuid) ? 1 : 2;

        Equip pEquip = null;
        if (nType == 2)
        {
            pEquip = bagSys.itfItemMgr.GetEquip(strMosaicEquipGuid);
        }
        else
        {
            pEquip = bagSys.itfItemMgr.GetUseEquip(strMosaicEquipGuid);
        }

        // If the bag system, the equipment or the gem is missing, the call ends silently and no
        // message is sent.
        if (pEquip == null)
            return;

        int nEquipColor = pEquip.itfDataPropert.ToInt(eEquipDataPropert.Quality);

        Gem pGem = bagSys.itfItemMgr.GetGem(strMosaicGemGuid);
        if (pGem == null)
            return;

        int nGemColor = pGem.itfDataPropert.ToInt(eGemDataPropert.Quality);


        GameMsg.MsgC2S_Equip_GemAdd MsgInfo = new MsgC2S_Equip_GemAdd();
        MsgInfo.container = (uint)nType;
        MsgInfo.equipguid = strMosaicEquipGuid;
        MsgInfo.gemguid = strMosaicGemGuid;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Equip_GemAdd, MsgInfo);
    }


    public void SendGemMosaicDelMsg(OnGemMosaicDelCallBack callBack)
    {
        if (GemMosaicDelCallBack == null)
        {
            GemMosaicDelCallBack = callBack;
        }
        BagEntitySys bagSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        if (bagSys == null)
            return;

        int nType = bagSys.itfItemMgr.IsUseEquip(strMosaicEquipGuid) ? 1 : 2;

        Equip pEquip = null;
        if (nType == 2)
        {
            pEquip = bagSys.itfItemMgr.GetEquip(strMosaicEquipGuid);
        }
        else
        {
            pEquip = bagSys.itfItemMgr.GetUseEquip(strMosaicEquipGuid);
        }

        if (pEquip == null)
            return;

        int nEquipColor = pEquip.itfDataPropert.ToInt(eEquipDataPropert.Quality);

        GameMsg.MsgC2S_Equip_GemDel MsgInfo = new MsgC2S_Equip_GemDel();
        MsgInfo.container = (uint)nType;
        MsgInfo.equipguid = strMosaicEquipGuid;
        // Removal identifies the gem by its sid from itfMosaicGemSid, not by a guid as the add
        // request does.
        MsgInfo.gemid = (uint)itfMosaicGemSid;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Equip_GemDel, MsgInfo);
    }


    private void S2C_Equip_GemDelCallBack(tagBaseEvent baseEvent)
    {
      
    }
    #endregion

}
