using System.Collections.Generic;

namespace AnyPlay
{
    /// <summary>
    /// Singleton event hub. Handlers subscribe under an enum id (a message id from MsgId.eMsgType
    /// or a game event from eEventDef; ids of different enums never meet) and FireEvent calls them
    /// in subscription order. A handler removed during a fire is not called afterwards in that
    /// fire; one added during a fire is first called by the next fire.
    /// </summary>
    public class EventServerMgr
    {
        private static EventServerMgr g_Mgr = null;

        private Dictionary<System.Enum, List<tagEventData>> m_dicEvent = new Dictionary<System.Enum, List<tagEventData>>();

        public static EventServerMgr GetSingel()
        {
            if (g_Mgr == null)
            {
                g_Mgr = new EventServerMgr();
            }
            return g_Mgr;
        }

        public static bool IsExits()
        {
            return g_Mgr != null;
        }

        /// <summary>
        /// bOnce: the handler is removed when it is first called.
        /// </summary>
        public void SubscribeEvent(System.Enum eEventId, tagEventData.CallBackFuntion callBack, bool bOnce = false)
        {
            List<tagEventData> lst;
            if (!m_dicEvent.TryGetValue(eEventId, out lst))
            {
                lst = new List<tagEventData>();
                m_dicEvent.Add(eEventId, lst);
            }
            tagEventData data = new tagEventData();
            data.callBack = callBack;
            data.bOnce = bOnce;
            lst.Add(data);
        }

        /// <summary>
        /// Removes one subscription of this handler (same target and method) under the id.
        /// </summary>
        public void UnSubscribeEvent(System.Enum eEventId, tagEventData.CallBackFuntion callBack)
        {
            List<tagEventData> lst;
            if (m_dicEvent.TryGetValue(eEventId, out lst))
            {
                for (int i = 0; i < lst.Count; ++i)
                {
                    if (lst[i].callBack == callBack)
                    {
                        lst[i].bRemoved = true;
                        lst.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        public bool IsExit(System.Enum eEventId, tagEventData.CallBackFuntion callBack)
        {
            List<tagEventData> lst;
            if (m_dicEvent.TryGetValue(eEventId, out lst))
            {
                for (int i = 0; i < lst.Count; ++i)
                {
                    if (lst[i].callBack == callBack)
                        return true;
                }
            }
            return false;
        }

        public void FireEvent(System.Enum eEventId, tagBaseEvent baseEvent)
        {
            List<tagEventData> lst;
            if (!m_dicEvent.TryGetValue(eEventId, out lst) || lst.Count == 0)
                return;

            if (baseEvent != null)
                baseEvent.itfEnumEventId = eEventId;

            tagEventData[] arrData = lst.ToArray();
            for (int i = 0; i < arrData.Length; ++i)
            {
                tagEventData data = arrData[i];
                if (data.bRemoved)
                    continue;
                if (data.bOnce)
                {
                    data.bRemoved = true;
                    lst.Remove(data);
                }
                if (data.callBack != null)
                    data.callBack(baseEvent);
            }
        }

        /// <summary>
        /// Drops every subscription (a fire in progress calls no one further) and the singleton;
        /// the next GetSingel builds a new, empty hub.
        /// </summary>
        public void Destory()
        {
            foreach (List<tagEventData> lst in m_dicEvent.Values)
            {
                for (int i = 0; i < lst.Count; ++i)
                    lst[i].bRemoved = true;
            }
            m_dicEvent.Clear();
            if (g_Mgr == this)
                g_Mgr = null;
        }
    }
}
