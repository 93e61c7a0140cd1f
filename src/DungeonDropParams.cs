/*
 * Value struct holding one dropped item's display data: name, GUID, id, quality, colour and effect
 * flag.
 */
using UnityEngine;
#region Unity
// 定义全局结构体 

/// <summary>
/// 保存客服端信息
/// </summary>
public struct DungeonDropParams
{
    public string m_szItemName;
    public string m_szGUID;
    public int m_iID;
    public int m_iQuality;
    public bool m_bCan;
    public Color m_Color;
    public bool m_bEffect; //是否显示特效
}
#endregion
