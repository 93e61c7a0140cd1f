namespace AnyPlay
{
    /// <summary>
    /// Base of every event payload fired through EventServerMgr (game events and received
    /// messages alike). FireEvent stamps the id it fires under into itfEnumEventId.
    /// </summary>
    public class tagBaseEvent
    {
        private System.Enum m_eEventId;

        public System.Enum itfEnumEventId
        {
            get { return m_eEventId; }
            set { m_eEventId = value; }
        }
    }

    /// <summary>
    /// One subscription held by EventServerMgr: the handler, whether it is dropped after its first
    /// call, and whether it was removed (so a fire in progress skips it).
    /// </summary>
    public class tagEventData
    {
        public delegate void CallBackFuntion(tagBaseEvent baseEvent);

        public CallBackFuntion callBack;
        public bool bOnce;
        public bool bRemoved;
    }
}
