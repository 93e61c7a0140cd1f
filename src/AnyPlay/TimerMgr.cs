using System.Collections.Generic;
using UnityEngine;

namespace AnyPlay
{
    /// <summary>
    /// One subscription held by TimerMgr: the handler, its interval in seconds (0 = every
    /// UpdateTime), when it last ran, and whether it was removed.
    /// </summary>
    public class TimerData
    {
        public delegate void CallBackFuntion();

        public CallBackFuntion callBack;
        public float fInterval;
        public float fLastTime;
        public bool bRemoved;
    }

    /// <summary>
    /// Singleton timer list, driven by GameMainObj.Update through UpdateTime once a frame. Time is
    /// real time (Time.realtimeSinceStartup), so Time.timeScale does not stretch the intervals. A
    /// timer runs at most once per UpdateTime; a timer of N seconds runs first N seconds after it
    /// was subscribed and then every N seconds. Handlers may subscribe and unsubscribe while timers
    /// run: a removed timer is not called afterwards in that pass, an added one first runs in the
    /// next UpdateTime.
    /// </summary>
    public class TimerMgr
    {
        private static TimerMgr g_Mgr = null;

        private List<TimerData> m_lstTimer = new List<TimerData>();

        public static TimerMgr GetSingel()
        {
            if (g_Mgr == null)
            {
                g_Mgr = new TimerMgr();
            }
            return g_Mgr;
        }

        public static bool IsExits()
        {
            return g_Mgr != null;
        }

        public void SubscribeTimer(float fSeconds, TimerData.CallBackFuntion callBack)
        {
            TimerData data = new TimerData();
            data.callBack = callBack;
            data.fInterval = fSeconds;
            data.fLastTime = Time.realtimeSinceStartup;
            m_lstTimer.Add(data);
        }

        /// <summary>
        /// Removes one subscription of this handler (same target and method).
        /// </summary>
        public void UnSubscribeTimer(TimerData.CallBackFuntion callBack)
        {
            for (int i = 0; i < m_lstTimer.Count; ++i)
            {
                if (m_lstTimer[i].callBack == callBack)
                {
                    m_lstTimer[i].bRemoved = true;
                    m_lstTimer.RemoveAt(i);
                    break;
                }
            }
        }

        public bool IsExit(TimerData.CallBackFuntion callBack)
        {
            for (int i = 0; i < m_lstTimer.Count; ++i)
            {
                if (m_lstTimer[i].callBack == callBack)
                    return true;
            }
            return false;
        }

        public void UpdateTime()
        {
            float fNow = Time.realtimeSinceStartup;
            TimerData[] arrTimer = m_lstTimer.ToArray();
            for (int i = 0; i < arrTimer.Length; ++i)
            {
                TimerData data = arrTimer[i];
                if (data.bRemoved)
                    continue;
                if (data.fInterval > 0)
                {
                    if (fNow - data.fLastTime < data.fInterval)
                        continue;
                    // Keeps the cadence (1 s timers stay on whole seconds); after a stall longer
                    // than one interval it starts again from now instead of catching up.
                    data.fLastTime += data.fInterval;
                    if (fNow - data.fLastTime >= data.fInterval)
                        data.fLastTime = fNow;
                }
                if (data.callBack != null)
                    data.callBack();
            }
        }

        /// <summary>
        /// Drops every timer (a pass in progress calls no one further) and the singleton.
        /// </summary>
        public void Destory()
        {
            for (int i = 0; i < m_lstTimer.Count; ++i)
                m_lstTimer[i].bRemoved = true;
            m_lstTimer.Clear();
            if (g_Mgr == this)
                g_Mgr = null;
        }
    }
}
