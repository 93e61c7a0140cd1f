using UnityEngine;

namespace AnyPlay
{
    /// <summary>
    /// Base of every scene figure (Player, Monster, NPC, MapNPC, DropItem): its scene object, its
    /// systems and the flags EntityManager keeps. Subclasses add their own property sets.
    /// EntityManager calls InitData, then InitSystem, then the three timers every tick, OnDead
    /// when the entity is swept as dead and Destory when it is removed.
    /// </summary>
    public class Entity
    {
        private GameObject m_objTarget;
        private SystemManager m_SysMgr;
        private System.Enum m_eEntityType;
        private System.Enum m_eAttackGroupId;
        private bool m_bDead;
        private bool m_bEnable = true;
        private bool m_bLockCreate;
        private bool m_bMianPlayer;

        public GameObject itfObjTarget
        {
            get { return m_objTarget; }
            set { m_objTarget = value; }
        }

        public SystemManager itfSysMgr
        {
            get { return m_SysMgr; }
        }

        /// <summary>
        /// The kind of entity (eEntityType), set by the subclass's InitData.
        /// </summary>
        public System.Enum itfEntityType
        {
            get { return m_eEntityType; }
            set { m_eEntityType = value; }
        }

        /// <summary>
        /// The side the entity fights on (eEntityAttackGroup); null until a fighter sets it.
        /// </summary>
        public System.Enum itfAttackGroupId
        {
            get { return m_eAttackGroupId; }
            set { m_eAttackGroupId = value; }
        }

        /// <summary>
        /// Set when the entity dies or is to be removed; EntityManager's sweep removes it.
        /// </summary>
        public bool itfDead
        {
            get { return m_bDead; }
            set { m_bDead = value; }
        }

        public bool itfEnable
        {
            get { return m_bEnable; }
            set { m_bEnable = value; }
        }

        public bool itfLockCreate
        {
            get { return m_bLockCreate; }
            set { m_bLockCreate = value; }
        }

        public bool itfMianPlayer
        {
            get { return m_bMianPlayer; }
            set { m_bMianPlayer = value; }
        }

        public virtual void InitData()
        {
            if (m_SysMgr == null)
                m_SysMgr = new SystemManager();
        }

        /// <summary>
        /// The subclass adds its systems after this and then calls itfSysMgr.BackInit.
        /// </summary>
        public virtual void InitSystem(Entity entity)
        {
            if (m_SysMgr == null)
                m_SysMgr = new SystemManager();
        }

        public virtual void PerOnTimer()
        {
            if (m_SysMgr != null)
                m_SysMgr.PerOnTimer();
        }

        public virtual void OnTimer()
        {
            if (m_SysMgr != null)
                m_SysMgr.OnTimer();
        }

        public virtual void BackOnTimer()
        {
            if (m_SysMgr != null)
                m_SysMgr.BackOnTimer();
        }

        /// <summary>
        /// Tells every system the entity died.
        /// </summary>
        public virtual void OnDead()
        {
            if (m_SysMgr != null)
                m_SysMgr.OnEntityDead();
        }

        public virtual void OnPickedUp() { }

        /// <summary>
        /// Destroys the systems; the scene object is left to EntityManager.
        /// </summary>
        public virtual void Destory()
        {
            if (m_SysMgr != null)
                m_SysMgr.Destory();
        }
    }
}
