using UnityEngine;

namespace AnyPlay
{
    /// <summary>
    /// Base of the bag's items (Equip, Gem, Goods, Depot); subclasses add their property sets and
    /// set the kind in InitData.
    /// </summary>
    public class Item
    {
        private System.Enum m_eItemType;
        private GameObject m_objTarget;

        /// <summary>
        /// The item's scene object, if it has one; ItemManager destroys it with the item.
        /// </summary>
        public GameObject itfObjTarget
        {
            get { return m_objTarget; }
            set { m_objTarget = value; }
        }

        /// <summary>
        /// The kind of item (eItemType).
        /// </summary>
        public System.Enum itfItemType
        {
            get { return m_eItemType; }
            set { m_eItemType = value; }
        }

        public virtual void InitData() { }

        public virtual void Destory() { }
    }
}
