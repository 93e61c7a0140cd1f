/*
 * Parses gem config rows into stat lists and works out what a socketed gem adds to equipment. A
 * gem contributes only the stat named by g_arryAddPosPptName, with the equipment type as the row
 * and the gem type as the column. Equip calls the static methods to score gems and to fill its gem
 * dictionary. Instances also keep their own parsed stat list in a dynamic property bag.
 */
using System;
using System.Collections.Generic;
using AnyPlay;


/// <summary>
/// 宝石类
/// </summary>
public class Gem: Item
{
	private Property<eGemDynPropert> m_dynPropert;
	/// <summary>
	/// This config row is not created by InitData and must be assigned through itfDataPropert.
	/// </summary>
	private Property<eGemDataPropert> m_dataPropert;

	//定义每种装备镶嵌宝石可以加载到的属性列，比如：
	//武器只可以镶嵌攻击魔力类型的宝石
	//静态数组，可以利用函数传递
	public static string[,] g_arryAddPosPptName = new string[,]{
		//武器
		{
			//暴击			攻击			魔法强度		破甲		命中
			"CritDamage", "PhysicalAttacks", "MagicAttack", "Break", "HitRate"
		},	
		//夜行衣
		{
			//暴击			攻击			魔法强度		破甲		命中
			"CritDamage", "PhysicalAttacks", "MagicAttack", "Break", "HitRate"
		},
		//腰带
		{
			//物理免疫		格挡率		魔法免疫		生命		冷却
			"PhysicalImmunity", "BlockRate", "MagicImmunity", "HP_MAX", "CoolDown"
		},
		//铠甲
		{
			//敏捷		力量			智力			体魄			全属性
			"Dexterity", "Strengt", "Intellect", "Constitution", "AllResistance"
		},
		//项链
		{
			//敏捷		力量			智力			体魄			全属性
			"Dexterity", "Strengt", "Intellect", "Constitution", "AllResistance"
		},
		//戒指
		{
			//敏捷		力量			智力			体魄			全属性
			"Dexterity", "Strengt", "Intellect", "Constitution", "AllResistance"
		},
		//法器
		{
			//敏捷		力量			智力			体魄			全属性
			"Dexterity", "Strengt", "Intellect", "Constitution", "AllResistance"
		},
		//鞋
		{
			//物理免疫		格挡率		魔法免疫		生命		冷却
			"PhysicalImmunity", "BlockRate", "MagicImmunity", "HP_MAX", "CoolDown"
		}
	};

	/// 动态属性

	public Property<eGemDynPropert> itfDynPropert
	{
		get{return m_dynPropert;}
	}
	
	/// 配置属性

	public Property<eGemDataPropert> itfDataPropert
	{
		get{return m_dataPropert;}
		set{m_dataPropert = value;}
	}

	/// 初始化

	public override void InitData()
	{
		base.InitData ();

		// The bag is created only when missing, so calling InitData again keeps stored values.
		if(null == m_dynPropert)
		{
			m_dynPropert = new Property<eGemDynPropert>();
		}

		base.itfItemType = eItemType.Gem;
	}

	public override void Destory()
	{
		base.Destory ();
	}

	/// 计算宝石加成属性

	public static List<tagItemAddPropert> CalculateGemMianPropert(int nGemSid)
	{
		// An unknown gem id has no row, and the method then returns null, which callers check.
		Property<eGemDataPropert> tagPropert = DataManager.GetSingel().itfGemDataPropert.GetProperty(nGemSid);
		if(null != tagPropert)
		{
			List<tagItemAddPropert> list = new List<tagItemAddPropert>();
			
			// Uses the same column rules as equipment: columns run in enum order from Strengt to
			// AllResistance, "0" means absent, and an "&" marks a percent whose value is the text
			// before it.
			for(eGemDataPropert i=eGemDataPropert.Strengt; i<=eGemDataPropert.AllResistance; ++i)
			{
				//配置的技能属性
				string strPpt = tagPropert.ToString(i);
				
				//常规附魔属性
				if(strPpt.CompareTo("0") == 0)
					continue;
				
				tagItemAddPropert tagAdd = new tagItemAddPropert();
				
				//数值类型
				if(strPpt.IndexOf("&") == -1)
				{
					tagAdd.eStly = eItemAddStyle.Number;
					tagAdd.fVal = float.Parse(strPpt);
				}
				//百分比类型
				else
				{
					tagAdd.eStly = eItemAddStyle.Percent;
					tagAdd.fVal = float.Parse(strPpt.Split(new string[]{"&"}, StringSplitOptions.RemoveEmptyEntries)[0]);
				}
				
				// The enum member name is what CalculateGemAdd compares against the slot table.
				tagAdd.strPptName = i.ToString();
				
				list.Add(tagAdd);
			}
			
			return list;
		}

		return null;
	}

	/// 计算宝石附加主要属性 - 镶嵌到装备上即可有作用

	public void CalculateMianPropert()
	{
		if(null != itfDataPropert)
		{
			// The gem's own Index column is used as its id for the shared config lookup.
			int nGemSid = itfDataPropert.ToInt(eGemDataPropert.Index);

			//计算宝石主属性
			List<tagItemAddPropert> listProperty = CalculateGemMianPropert(nGemSid);
			// If the row is missing, the stored MianPropertList is left unchanged.
			if(null != listProperty)
			{
				//设置宝石主属性
				itfDynPropert.SetVal<List<tagItemAddPropert>>(eGemDynPropert.MianPropertList, listProperty);
			}
		}
	}

	/// 计算宝石的加成属性

	public static void CalculateGemAdd(ref Dictionary<string, tagAddPropert> dicGemPpt, int nGemSid, int nEquipType)
	{
		if(null == dicGemPpt)
			return;
		
		//宝石的属性
		Property<eGemDataPropert> tagGemData = DataManager.GetSingel().itfGemDataPropert.GetProperty(nGemSid);
		if(null != tagGemData)
		{
			int nGemType = tagGemData.ToInt(eGemDataPropert.GemType);

			// The table has 8 rows and 5 columns, so an equipment type or gem type outside those
			// ranges throws IndexOutOfRangeException.
			string strPptName = g_arryAddPosPptName[nEquipType, nGemType];

			//宝石主属性
			List<tagItemAddPropert> listGemPpt = CalculateGemMianPropert(nGemSid);
			if(null != listGemPpt)
			{
				foreach(tagItemAddPropert gemPpt in listGemPpt)
				{
					// Only the stat matching the slot table entry is merged; every other stat the
					// gem has is skipped.
					if(gemPpt.strPptName.CompareTo(strPptName) == 0)
					{
						tagAddPropert tagProperty = null;
						if(!dicGemPpt.TryGetValue(gemPpt.strPptName, out tagProperty))
						{
							tagProperty = new tagAddPropert();
							tagProperty.strPptName = gemPpt.strPptName;
							
							dicGemPpt.Add(gemPpt.strPptName, tagProperty);
						}
						
						if(gemPpt.eStly == eItemAddStyle.Number)
						{
							tagProperty.fNumberVal += gemPpt.fVal;
						}
						else if(gemPpt.eStly == eItemAddStyle.Percent)
						//配表里的百分比数值多了1，所以在这里减去
						{
							// Example: a config percent of 1.3 adds 0.3 to the percent total.
							tagProperty.fPercentVal += gemPpt.fVal-1;
						}
					}
				}
			}
		}
	}
}
