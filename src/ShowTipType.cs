/*
 * Byte-backed enums for the item tip panel: what kind of tip to show, which panel opened it, and
 * which action buttons it offers. TipBtnType is also the parameter type of OnCheckedCallBack. Each
 * enum starts with a NONE member at zero and ends with a MAX member.
 */
#region U3D
public enum ShowTipPanelType : byte
{
    E_TIP_NONE = 0x00,
    E_TIP_EQUIP,
    E_TIP_DIAMOND,
    E_TIP_ITEM,
    E_TIP_Depot,
    E_TIP_BODY,
    /// <summary>
    /// E_TIP_MAX is 6, the number of members before it.
    /// </summary>
    E_TIP_MAX,
}

public enum ShowTipSourcePanelType : byte
{
    E_SOURCE_NONE = 0x00,
    E_SOURCE_BAG,
    E_SOURCE_EQUIP_CAST,
    E_SOURCE_EQUIP_RE_CAST,
    E_SOURCE_GEM_MIX,
    E_SOURCE_GEM_MOSAIC_SCROLL,
    E_SOURCE_GEM_MOSAIC_OPERATOR,
    E_CHAT,
    E_CHAT_PLAYER_INFOR,
    E_SOURCE_ACHOUSE_BUY,
    E_SOURCE_ACHOUSE_SALE_List,
    E_SOURCE_ACHOUSE_SALE_Bag,
    E_SOURCE_ACTIVITY,
    E_SOURCE_GUILD,
    E_SOURCE_MAX,
}

public enum TipBtnType : byte
{
    E_TIPBTN_NONE = 0,
    E_TIPBTN_SHOW,      // 展示
    E_TIPBTN_USE,       // 使用
    E_TIPBTN_REPLACE,   // 替换
    E_TIPBTN_UNLOAD,    // 卸下
    E_TIPBTN_TAKEDOWN,  // 下架
    E_TIPBTN_CAST,      // 锻造
    E_TIPBTN_RE_CAST,   // 重铸
    E_TIPBTN_MATERIALS, // 材料合成
    E_TIPBTN_TAKEIN,    // 存入
    E_TIPBTN_EQUIP,     // 装备
    E_TIPBTN_MOSAIC,    // 镶嵌
    E_TIPBTN_AC_SALE,   // 拍卖
    E_TIPBTN_CALL,      //	召唤
    E_TIPBTN_FRGMT_SALE,//	碎片回收
    E_TIPBTN_MAX,
}
#endregion
