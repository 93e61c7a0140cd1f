namespace AnyPlay
{
    /// <summary>
    /// One system of an entity (move, skill, bag, AI, ...) or of the game (Global's login, map,
    /// shop, ...), kept by a SystemManager under its type id. The virtuals are the phases the
    /// manager fans out; every one does nothing here.
    /// </summary>
    public class BaseSystem
    {
        private System.Enum m_eSysType;
        private Entity m_Entity;
        private bool m_bEnable = true;

        /// <summary>
        /// The id this system is kept and looked up under (eEntitySys or GlobalSys).
        /// </summary>
        public System.Enum itfSysType
        {
            get { return m_eSysType; }
        }

        /// <summary>
        /// The entity the system belongs to; null for the game's global systems.
        /// </summary>
        public Entity itfEntity
        {
            get { return m_Entity; }
            set { m_Entity = value; }
        }

        /// <summary>
        /// Whether the system is switched on; systems read it themselves (the AI resets and does
        /// nothing while off). Starts on.
        /// </summary>
        public bool itfEnable
        {
            get { return m_bEnable; }
            set { m_bEnable = value; }
        }

        /// <summary>
        /// Sets the type id and the owner; false keeps the caller from adding the system.
        /// </summary>
        public virtual bool InitData(System.Enum eSysType, Entity entity = null)
        {
            m_eSysType = eSysType;
            m_Entity = entity;
            return true;
        }

        /// <summary>
        /// Runs once every system of the owner has been added, so systems can look each other up.
        /// </summary>
        public virtual void BackInit() { }

        public virtual void PerOnTimer() { }

        public virtual void OnTimer() { }

        public virtual void BackOnTimer() { }

        public virtual void OnEntityDead() { }

        public virtual void OnReConnection() { }

        public virtual void PerChangeMap() { }

        public virtual void BackChangeMap() { }

        public virtual void Destory() { }
    }
}
