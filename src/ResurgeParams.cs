/*
 * Holds respawn details with no behaviour: display angle, action and fighter types, entity type,
 * relative position, leader, payload, and the old and new GUIDs.
 */
using UnityEngine;
using AnyPlay;
using ProtoBuf;

public class ResurgeParams
{
    public float m_fYAngle;         //重生后退的角度  !!!仅是表现
    public System.Enum m_eActionType;
    public System.Enum m_eFighterType;

    //实体类型
    public eEntityType m_eEntType;

    //重生后实体与目标的相对位置
    public UnityEngine.Vector3 m_vRelPos;

    //重生后队长
    public Entity m_Leader;

    //传递重生数据
    public object m_Data;

    //旧GUID(用于虐死伙伴处理使用)
    public string m_szSelfGUID;
    public string m_szNewGUID;
}
