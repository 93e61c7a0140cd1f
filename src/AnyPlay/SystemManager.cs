using System.Collections.Generic;

namespace AnyPlay
{
    /// <summary>
    /// The systems of one entity (or of the game, in Global), in the order they were added; every
    /// fan-out calls them in that order. A system added or removed during a fan-out takes part
    /// from the next one.
    /// </summary>
    public class SystemManager
    {
        private List<BaseSystem> m_lstSystem = new List<BaseSystem>();

        public void AddSystem(BaseSystem sys)
        {
            if (sys != null)
                m_lstSystem.Add(sys);
        }

        /// <summary>
        /// The first system whose type id equals eSysType, or null.
        /// </summary>
        public BaseSystem GetSystem(System.Enum eSysType)
        {
            for (int i = 0; i < m_lstSystem.Count; ++i)
            {
                if (m_lstSystem[i].itfSysType != null && m_lstSystem[i].itfSysType.Equals(eSysType))
                    return m_lstSystem[i];
            }
            return null;
        }

        public T GetSystem<T>(System.Enum eSysType) where T : BaseSystem
        {
            return GetSystem(eSysType) as T;
        }

        public void BackInit()
        {
            foreach (BaseSystem sys in m_lstSystem.ToArray()) sys.BackInit();
        }

        public void PerOnTimer()
        {
            foreach (BaseSystem sys in m_lstSystem.ToArray()) sys.PerOnTimer();
        }

        public void OnTimer()
        {
            foreach (BaseSystem sys in m_lstSystem.ToArray()) sys.OnTimer();
        }

        public void BackOnTimer()
        {
            foreach (BaseSystem sys in m_lstSystem.ToArray()) sys.BackOnTimer();
        }

        public void OnEntityDead()
        {
            foreach (BaseSystem sys in m_lstSystem.ToArray()) sys.OnEntityDead();
        }

        public void PerChangeMap()
        {
            foreach (BaseSystem sys in m_lstSystem.ToArray()) sys.PerChangeMap();
        }

        public void BackChangeMap()
        {
            foreach (BaseSystem sys in m_lstSystem.ToArray()) sys.BackChangeMap();
        }

        /// <summary>
        /// Destroys every system and empties the manager.
        /// </summary>
        public void Destory()
        {
            BaseSystem[] arrSys = m_lstSystem.ToArray();
            m_lstSystem.Clear();
            foreach (BaseSystem sys in arrSys) sys.Destory();
        }
    }
}
