using UnityEngine;
using AnyPlay;

/// <summary>
/// A buffer running on an entity (BufferEntitySys): its table row, its script call and its timer.
/// </summary>
public class tagBufferData
{
    public class TimeData
    {
        public float fAllTime;          // seconds left
        public float fTimer;            // seconds between script runs
        public float fAllTimeDelta;     // seconds since the last script run
        public float fLastRunTime;      // Time.realtimeSinceStartup of the last update
    }

    public Property<eBufferDataPropert> pptData;
    public int nIndex;
    public string strMethodName;
    public object[] objParameteies;
    public eBufferStyle eStyle;
    public bool bRunOnce;
    public TimeData timeData;
    public int nCtlStates;
    public GameObject objOriginEffect;
    public GameObject objBoneEffect;
}
