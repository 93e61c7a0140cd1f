/*
 * Depot item that lazily creates its own dynamic property store in InitData and sets its item type
 * to Depot; Destory only defers to the base.
 */
using AnyPlay;
using GameDef;

public class Depot : Item
{
    private Property<eDepotDynPropert> m_dynPropert;

    public Property<eDepotDynPropert> itfDynPropert { get { return m_dynPropert; } }

    public override void InitData()
    {
        base.InitData();

        if (m_dynPropert == null) { m_dynPropert = new Property<eDepotDynPropert>(); }

        base.itfItemType = eItemType.Depot;
    }

    public override void Destory()
    {
        base.Destory();
    }
}
