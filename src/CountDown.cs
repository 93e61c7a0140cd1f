/*
 * Counts down named timers on the shared timer manager. CountDownManager keeps one entry per GUID:
 * AddToLst creates a CountDown, initialises it and subscribes its tick at the step interval, while
 * FromGUIDRemove and OnDestroy unsubscribe and drop entries. Each tick subtracts the step, reports
 * the remaining time and GUID to the callback, and stops itself once the time drops below zero.
 * The finished entry stays in the list, so its GUID cannot be added again until removed.
 */
using System;
using System.Collections.Generic;
using AnyPlay;

public class CountDownManager
{
    /// <summary>
    /// m_fCount records the starting time only; the running value lives in the CountDown object.
    /// </summary>
    public struct CountDownInfo
    {
        public string m_szGUID;
        public CountDown m_objCount;
        public float m_fCount;
    }

    public List<CountDownInfo> m_lstCountDown;

    public CountDownManager()
    {
        if (null == m_lstCountDown)
        {
            m_lstCountDown = new List<CountDownInfo>();
        }
    }

    /// <summary>
    /// Linear search returning the first matching index, or -1.
    /// </summary>
    private int InLst(string guid)
    {
        if (null != m_lstCountDown)
        {
            for (int i = 0; i < m_lstCountDown.Count; i++)
            {
                if (m_lstCountDown[i].m_szGUID.Equals(guid))
                {
                    return i;
                }
            }
        }
        return -1;
    }

    public bool FromGUIDRemove(string guid)
    {
        int index = InLst(guid);

        if (index != -1)
        {
            if (null != m_lstCountDown)
            {
                if (null != m_lstCountDown[index].m_objCount)
                {
                    m_lstCountDown[index].m_objCount.OnDestroy();
                }

                m_lstCountDown.RemoveAt(index);

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns false with no callback, when an entry for the GUID already exists (it is left
    /// untouched), or after OnDestroy has nulled the list.
    /// </summary>
    public bool AddToLst(string guid, float count, float step, CountDown.CallBack call_back = null)
    {
        if (null == call_back)
        {
            return false;
        }
        
        if (null != m_lstCountDown)
        {
            int index = InLst(guid);

            if (index == -1)
            {
                CountDownInfo newCountDown;
                newCountDown = new CountDownInfo();

                newCountDown.m_fCount = count;
                newCountDown.m_szGUID = guid;
                if (null == newCountDown.m_objCount)
                {
                    newCountDown.m_objCount = new CountDown();
                }
                if (null != newCountDown.m_objCount)
                {
                    // The countdown is started before the entry is added to the list.
                    newCountDown.m_objCount.InitData(count, step, guid);
                    newCountDown.m_objCount.BeginCountDown(call_back);

                    m_lstCountDown.Add(newCountDown);

                    return true;
                }

                return false;
            }
        }

        return false;
    }

    public void OnDestroy()
    {
        if (null != m_lstCountDown)
        {
            for (int i = 0; i < m_lstCountDown.Count; i++)
            {
                if (null != m_lstCountDown[i].m_objCount)
                {
                    m_lstCountDown[i].m_objCount.OnDestroy();
                }
            }
            m_lstCountDown.Clear();
            // Once nulled, later adds return false and removals find nothing.
            m_lstCountDown = null;
        }
    }

}

public class CountDown
{
    public delegate void CallBack(float times, string guid);

    public string m_szGUID;

    // 总时间
    private float m_fCount = 0;

    private float m_fStep = 1;

    // 回调
    public CallBack UpdateCountDown = null;

    public CountDown()
    {
    }

    public void InitData(float count, float step, string guid = "")
    {
        m_szGUID = guid;
        m_fCount = count;
        m_fStep = step;
    }

    public void BeginCountDown(CallBack call_back)
    {
        UpdateCountDown = call_back;

        // The timer is subscribed only once per object, so a second BeginCountDown just swaps the
        // callback.
        if (TimerMgr.GetSingel().IsExit(Count) == false)
            TimerMgr.GetSingel().SubscribeTimer(m_fStep, Count);
    }

    public void OnDestroy()
    {
        if (TimerMgr.IsExits() && TimerMgr.GetSingel().IsExit(Count))
        {
            TimerMgr.GetSingel().UnSubscribeTimer(Count);
        }
    }

    private void Count()
    {
        // With count 3 and step 1 the callback sees 2, 1, 0, then -1, after which the timer is
        // unsubscribed.
        m_fCount -= m_fStep;

        if (null != UpdateCountDown)
        {
            UpdateCountDown(m_fCount, m_szGUID);
        }

        // Strictly below zero, so reaching exactly 0 still gets one more tick.
        if (m_fCount < 0)
        {
            // Callback cleared so any further call to Count reports nothing.
            UpdateCountDown = null;
            OnDestroy();
        }
    }
}
