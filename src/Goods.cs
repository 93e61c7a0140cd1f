/*
 * Gives a plain goods item its own dynamic property bag and a config row assigned from outside,
 * and tags the item type as Goods during initialization.
 */
using AnyPlay;

/// <summary>
/// 物品类
/// </summary>
public class Goods: Item
{
	private Property<eGoodsDynPropert> m_dynPropert;          //Item动态属性
	private Property<eGoodsDataPropert> m_dataPropert;        //物品道具数据配置

	public Property<eGoodsDynPropert> itfDynPropert
	{
		get{return m_dynPropert;}
	}
	
	public Property<eGoodsDataPropert> itfDataPropert
	{
		get{return m_dataPropert;}
		set{m_dataPropert = value;}
	}

	/// 初始化

	public override void InitData()
	{
		base.InitData ();
		
		if(null == m_dynPropert)
		{
			m_dynPropert = new Property<eGoodsDynPropert>();
		}

		// The type is set after base initialization, and the bag is created only if missing.
		base.itfItemType = eItemType.Goods;
	}

	public override void Destory()
	{
		base.Destory ();
	}
}
