using System.Collections.Generic;
using UnityEngine;
using AnyPlay;

/// <summary>
/// Payload of E_EVENT_ENTITY_DESTROY_LIST: the entities that died in one sweep of EntityManager.
/// </summary>
public class tagEntityDestoryList : tagBaseEvent
{
    public class tagEntityDestoryData
    {
        public string strGUID;
        public uint nSid;
        public eEntityType eType;
        public eMonsterType eMonster;
        public bool bLockCreate;
        public Vector3 v3DeadPos;
    }

    public List<tagEntityDestoryData> listDestoryData;
}
