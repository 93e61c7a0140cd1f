/*
 * Builds an equipment item's stats from its config row and its dynamic property bag.
 * CalculateBaseMianPropert parses config columns into BaseMianPropertList. CalculateMianPropert
 * scales that list by the forge bonus and the wearer's body-part bonus into MianPropertList and
 * the main dictionary. CalculateDicRandAddPpt and CalculateDicGemAddPpt fill the random and gem
 * dictionaries from RandPropertList and GemList. CalculateEquipAdd then sums all three
 * dictionaries for one stat. InitData must run first, because it creates the property bag and the
 * dictionaries the other methods read.
 */
using System;
using System.Collections.Generic;
using AnyPlay;

/// <summary>
/// 装备类
/// </summary>
public class Equip: Item
{
	/// <summary>
	/// Per-instance values kept here include the stat lists, the combat scores, the casting level
	/// and the socketed gem ids.
	/// </summary>
	private Property<eEquipDynPropert> m_dynPropert;          //Item动态属性
	/// <summary>
	/// InitData does not create this config row, so it stays null until a caller assigns it through
	/// itfDataPropert.
	/// </summary>
	private Property<eEquipDataPropert> m_dataPropert;        //装备道具数据配置
	//装备镶嵌的宝石附加属性集
	private Dictionary<string, tagAddPropert> m_dicGemAddPpt;
	//装备主属性附加属性集
	private Dictionary<string, tagAddPropert> m_dicMainAddPpt;
	//装备随机属性附加属性集
	private Dictionary<string, tagAddPropert> m_dicRandAddPpt;

	/// <summary>
	/// Returns null until InitData has run.
	/// </summary>
	public Property<eEquipDynPropert> itfDynPropert
	{
		get{return m_dynPropert;}
	}
	
	public Property<eEquipDataPropert> itfDataPropert
	{
		get{return m_dataPropert;}
		set{m_dataPropert = value;}
	}

	/// 初始化

	public override void InitData()
	{
		base.InitData ();
		
		// Each object is created only when missing, so calling InitData again keeps the existing
		// bag and dictionary contents.
		if(null == m_dynPropert)
		{
			m_dynPropert = new Property<eEquipDynPropert>();
		}

		if(null == m_dicGemAddPpt)
		{
			m_dicGemAddPpt = new Dictionary<string, tagAddPropert>();
		}

		if(null == m_dicMainAddPpt)
		{
			m_dicMainAddPpt = new Dictionary<string, tagAddPropert>();
		}

		if(null == m_dicRandAddPpt)
		{
			m_dicRandAddPpt = new Dictionary<string, tagAddPropert>();
		}

		// The item type is assigned after base initialization returns.
		base.itfItemType = eItemType.Equip;
	}

	public override void Destory()
	{
		base.Destory ();
	}

	/// 计算最初始的装备基础属性

	public void CalculateBaseMianPropert()
	{
		// With no config row nothing is written, so any earlier BaseMianPropertList stays as it
		// was.
		if(null != itfDataPropert)
		{
			List<tagItemAddPropert> listPpt = new List<tagItemAddPropert>();
			
			// Walks every config column from Strengt through MovingSpeed by enum order; a column holding
			// "0" means the stat is absent. The enum must keep stat columns contiguous in that
			// range.
			for(eEquipDataPropert i=eEquipDataPropert.Strengt; i<=eEquipDataPropert.MovingSpeed; ++i)
			{
				//配置的技能属性
				string strPpt = itfDataPropert.ToString(i);
				
				//常规附魔属性
				if(strPpt.CompareTo("0") == 0)
					continue;
				
				// A cell with no "&" is a flat number; a cell containing "&" is a percentage.
				tagItemAddPropert tagPpt = new tagItemAddPropert();
				
				//数值类型
				if(strPpt.IndexOf("&") == -1)
				{
					tagPpt.eStly = eItemAddStyle.Number;
					tagPpt.fVal = float.Parse(strPpt);
				}
				//百分比类型
				else
				{
					tagPpt.eStly = eItemAddStyle.Percent;
					// Only the text before the first "&" is parsed, so a cell of 1.2&5 gives 1.2;
					// float.Parse throws FormatException on non-numeric text.
					tagPpt.fVal = float.Parse(strPpt.Split(new string[]{"&"}, StringSplitOptions.RemoveEmptyEntries)[0]);
				}
				
				// The stat name is the enum member's name, which is the key the dictionaries and
				// the gem slot table match on.
				tagPpt.strPptName = i.ToString();
				
				listPpt.Add(tagPpt);
			}
			
			//设置装备基础属性
			itfDynPropert.SetVal<List<tagItemAddPropert>>(eEquipDynPropert.BaseMianPropertList, listPpt);
		}

	}

	/// 计算装备的主属性

	public void CalculateMianPropert(Entity itfEntity)
	{
		// Before InitData the dictionary is null and the method does nothing.
		if(null == m_dicMainAddPpt)
			return;
		
		// The dictionary is rebuilt on every call, so repeated calls replace the totals rather
		// than adding to them.
		m_dicMainAddPpt.Clear();
		
		//计算装备的主属性
		List<tagItemAddPropert> listPpt = itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.BaseMianPropertList);
		// If no base list was ever computed, the dictionary stays empty and MianPropertList is not
		// overwritten.
		if(null != listPpt)
		{
			//制造属性值
			float fCastVal = GetEquipCastAddPercent();
			
			List<tagItemAddPropert> listMianPpt = new List<tagItemAddPropert>();

			// Stays 0 (no bonus) unless the entity is a Player wearing this item and that body
			// slot has body-part config; positions outside the listed slots also keep 0.
			float fPlusPercent = 0;

			// A null or non-Player entity gets no body-part bonus.
			Player player = itfEntity as Player;
			if (player != null)
			{
				BagEntitySys bagSys = player.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
				if (bagSys != null && bagSys.itfItemMgr.IsUseEquip(this))
				{
					// PosLevel is indexed by equipment slot, and each entry is the row key into
					// the body-part table.
					int[] bodyPartArray = player.itfDynPropert.ToVal<int[]>(ePlayerDynPropert.PosLevel);
					if (bodyPartArray != null)
					{
						int iEquipPos = itfDataPropert.ToInt(eEquipDataPropert.EquipType);
						// A slot index at or past the array's end skips the lookup and leaves the
						// bonus at 0.
						if (iEquipPos < bodyPartArray.Length)
						{
							Property<eBodyPartDataPropert> tagBodyPartData = DataManager.GetSingel().itfBodyPartDataPropert.GetProperty(bodyPartArray[iEquipPos]);
							if (tagBodyPartData != null)
							{
								if (iEquipPos == (int)eEquipType.Head)
								{
									fPlusPercent = tagBodyPartData.ToFloat(eBodyPartDataPropert.Head_PropertyAddition);
								}
								else if (iEquipPos == (int)eEquipType.Necklace)
								{
									fPlusPercent = tagBodyPartData.ToFloat(eBodyPartDataPropert.Necklace_PropertyAddition);
								}
								else if (iEquipPos == (int)eEquipType.Body)
								{
									fPlusPercent = tagBodyPartData.ToFloat(eBodyPartDataPropert.Body_PropertyAddition);
								}
								else if (iEquipPos == (int)eEquipType.Ring)
								{
									fPlusPercent = tagBodyPartData.ToFloat(eBodyPartDataPropert.Ring_PropertyAddition);
								}
								else if (iEquipPos == (int)eEquipType.Back)
								{
									fPlusPercent = tagBodyPartData.ToFloat(eBodyPartDataPropert.Back_PropertyAddition);
								}
								else if (iEquipPos == (int)eEquipType.SubHand)
								{
									fPlusPercent = tagBodyPartData.ToFloat(eBodyPartDataPropert.SubHand_PropertyAddition);
								}
								else if (iEquipPos == (int)eEquipType.Artifact)
								{
									fPlusPercent = tagBodyPartData.ToFloat(eBodyPartDataPropert.Artifact_PropertyAddition);
								}
								else if (iEquipPos == (int)eEquipType.MainHand)
								{
									fPlusPercent = tagBodyPartData.ToFloat(eBodyPartDataPropert.MainHand_PropertyAddition);
								}
							}
						}
					}
				}
			}

			foreach(tagItemAddPropert tagPpt in listPpt)
			{				
				// Each entry is copied into a new object, so BaseMianPropertList keeps its
				// unscaled values for the next recalculation.
				tagItemAddPropert tagMPpt = new tagItemAddPropert();
				
				tagMPpt.eStly = tagPpt.eStly;
				tagMPpt.strPptName = tagPpt.strPptName;
				tagMPpt.fVal = tagPpt.fVal;

				// Forge scaling adds the base value times the cast bonus (the table's fraction); with
				// no forge level the bonus is 0. Example: base 100 at bonus 0.2 gives +20.
				tagMPpt.fVal += tagPpt.fVal * fCastVal; //装备强化等级属性
				// Body-part bonus is computed from the unscaled base, so the forge and body-part
				// bonuses add rather than multiply. Example: base 100, cast 0.2, plus 0.5 gives
				// 100+20+50=170, not 180.
				tagMPpt.fVal += tagPpt.fVal * fPlusPercent;//身体部位镶嵌魔魂获得的装备额外属性加成

				listMianPpt.Add(tagMPpt);
				
				tagAddPropert tagProperty = null;
				// Entries with the same stat name merge into one dictionary entry.
				if(!m_dicMainAddPpt.TryGetValue(tagMPpt.strPptName, out tagProperty))
				{
					tagProperty = new tagAddPropert();
					tagProperty.strPptName = tagMPpt.strPptName;
					
					m_dicMainAddPpt.Add(tagMPpt.strPptName, tagProperty);
				}
				
				// Flat and percent amounts accumulate in separate fields, and CalculateEquipAdd
				// applies them differently.
				if(tagMPpt.eStly == eItemAddStyle.Number)
				{
					tagProperty.fNumberVal += tagMPpt.fVal;
				}
				else if(tagMPpt.eStly == eItemAddStyle.Percent)
				{
					tagProperty.fPercentVal += tagMPpt.fVal;
				}
			}

			// CalculateCombat reads this list, so this method must run before it.
			itfDynPropert.SetVal<List<tagItemAddPropert>>(eEquipDynPropert.MianPropertList, listMianPpt);
		
		}
	}

	//计算装备的基础强力值
	public void CalculateBaseCombat()
	{
		// The score starts at 1 and adds each stat's combat value taken from the unscaled base
		// list and the random list.
		float fBaseAddVal = 1;//基础强力值

			//个人属性
		List<tagItemAddPropert> listMian = itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.BaseMianPropertList);
			if(null != listMian && listMian.Count > 0)
			{
				foreach(tagItemAddPropert tagItemPpt in listMian)
				{
					fBaseAddVal += ItemManager.GetPropertAddCombat(tagItemPpt);
				}
			}
			
			//个人随机属性
		List<tagItemAddPropert> listRandom = itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.RandPropertList);
			if(null != listRandom && listRandom.Count > 0)
			{
				foreach(tagItemAddPropert tagItemPpt in listRandom)
				{
					fBaseAddVal += ItemManager.GetPropertAddCombat(tagItemPpt);
				}
			}

		// The score never drops below 1, and the int cast truncates, so 57.9 is stored as 57.
		if(fBaseAddVal < 1)
		{
			fBaseAddVal = 1;

		}
			
		//设置装备基础强力值
		itfDynPropert.SetVal<int>(eEquipDynPropert.BaseCombat, (int)fBaseAddVal);
	}

	/// 计算装备强力值
	public void CalculateCombat()
	{
		//开始为基础值
		float fBaseAddVal = 1;
		//个人
		List<tagItemAddPropert> listMian = itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.MianPropertList);
		// Unlike CalculateBaseCombat, this score uses the scaled MianPropertList and also counts
		// socketed gems.
		if(null != listMian && listMian.Count > 0)
		{
			foreach(tagItemAddPropert tagItemPpt in listMian)
			{
				fBaseAddVal += ItemManager.GetPropertAddCombat(tagItemPpt);
			}
		}

		List<tagItemAddPropert> listRandom = itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.RandPropertList);
		if(null != listRandom && listRandom.Count > 0)
		{
			foreach(tagItemAddPropert tagItemPpt in listRandom)
			{
				fBaseAddVal += ItemManager.GetPropertAddCombat(tagItemPpt);
			}
		}

		//装备镶嵌宝石
		List<int> listGemSid = itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);
		if(null != listGemSid && listGemSid.Count > 0)
		{
			// EquipType is the row index into Gem.g_arryAddPosPptName, and each gem's GemType is
			// the column.
			int nEquipType = itfDataPropert.ToInt(eEquipDataPropert.EquipType);
			foreach(int nGemSid in listGemSid)
			{
				Property<eGemDataPropert> tagGemData = DataManager.GetSingel().itfGemDataPropert.GetProperty(nGemSid);
				if(null != tagGemData)
				{
					int nGemType = tagGemData.ToInt(eGemDataPropert.GemType);
					// Gem stats are recomputed from config by gem id instead of being read from
					// any stored gem object.
					List<tagItemAddPropert> listGemPpt = Gem.CalculateGemMianPropert(nGemSid);
					if(null != listGemPpt)
					{
						foreach(tagItemAddPropert gemPpt in listGemPpt)
						{
							// Only the gem stat named for this slot and gem type adds to the
							// score; the gem's other stats are ignored here.
							if(gemPpt.strPptName.CompareTo(Gem.g_arryAddPosPptName[nEquipType, nGemType]) == 0)
							{
								fBaseAddVal += ItemManager.GetPropertAddCombat(gemPpt);
							}
						}
					}
				}
			}
		}

		if(fBaseAddVal < 1)
		{
			fBaseAddVal = 1;
		}

		// The same floor of 1 and int truncation apply as in CalculateBaseCombat.
		itfDynPropert.SetVal<int>(eEquipDynPropert.Combat, (int)fBaseAddVal);
	}

	/// 得到装备的制造精炼

	private float GetEquipCastAddPercent()
	{
		// Levels of 0 or below add 0; a missing config row logs an error and also falls
		// back to 0.
		int nCastEnhanceLv = itfDynPropert.ToVal<int>(eEquipDynPropert.CastingLevel);
		if(nCastEnhanceLv > 0)
		{
			// The casting level is used directly as the row key in the casting table.
			Property<eEquipCastExpDataPropert> tagCastEnhance = DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(nCastEnhanceLv);
			if(null != tagCastEnhance)
			{
				// The fraction returned here becomes fCastVal in CalculateMianPropert.
				return tagCastEnhance.ToFloat(eEquipCastExpDataPropert.PropertyAdd);
			}
			else
			{
				LogManager.LogError("装备铸造配置表里没有 等级="+nCastEnhanceLv.ToString()+" 的配置！");
			}
		}
		
		return 0;
	}

	/// 计算此装备的全部属性

	public void CalculateAllPropert(Entity itfEntity)
	{
		// Main properties are rebuilt first so CalculateCombat reads the fresh MianPropertList;
		// the random and gem dictionaries are not refreshed here.
		CalculateMianPropert(itfEntity);
		CalculateCombat();
	}

	/// 计算一条装备属性：装备主属性 + 装备随机属性 + 镶嵌宝石属性

	public void CalculateEquipAdd(string strPptName, float fBaseVal, ref float fAddVal)
	{
		//主属性
		if(null != m_dicMainAddPpt && m_dicMainAddPpt.Count > 0)
		{
			tagAddPropert tagAdd = null;
			// fAddVal is added to and never reset, so callers can total several sources. Example:
			// flat 10, percent 0.1 and base 200 add 10 + 20 = 30.
			if(m_dicMainAddPpt.TryGetValue(strPptName, out tagAdd))
			{
				fAddVal += tagAdd.fNumberVal;

				// A percent total of zero or below adds nothing from the base value.
				if(tagAdd.fPercentVal > 0)
				{
					fAddVal += fBaseVal*tagAdd.fPercentVal;
				}
			}
		}

		//随机属性
		if(null != m_dicRandAddPpt && m_dicRandAddPpt.Count > 0)
		{
			tagAddPropert tagAdd = null;
			// The random dictionary is filled only by CalculateDicRandAddDpt-style rebuilding in
			// CalculateDicRandAddPpt; until that runs, it contributes nothing.
			if(m_dicRandAddPpt.TryGetValue(strPptName, out tagAdd))
			{
				fAddVal += tagAdd.fNumberVal;

				if(tagAdd.fPercentVal > 0)
				{
					fAddVal += fBaseVal*tagAdd.fPercentVal;
				}
			}
		}

		//宝石属性
		if(null != m_dicGemAddPpt && m_dicGemAddPpt.Count > 0)
		{
			tagAddPropert tagAdd = null;
			// Gem totals come only from CalculateDicGemAddPpt, which must run after GemList
			// changes.
			if(m_dicGemAddPpt.TryGetValue(strPptName, out tagAdd))
			{
				fAddVal += tagAdd.fNumberVal;

				if(tagAdd.fPercentVal > 0)
				{
					fAddVal += fBaseVal*tagAdd.fPercentVal;
				}
			}
		}
	}

	/// 计算装备镶嵌的宝石附加属性

	public void CalculateDicGemAddPpt()
	{
		if(null == m_dicGemAddPpt)
			return;
		
		// Clearing first makes each call a full rebuild from the current gem list.
		m_dicGemAddPpt.Clear();
		
		//镶嵌的宝石
		List<int> listGemSid = itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);
		if(null != listGemSid && listGemSid.Count > 0)
		{
			int nEquipType = itfDataPropert.ToInt(eEquipDataPropert.EquipType);

			foreach(int nGemSid in listGemSid)
			{
				// Each gem adds only the one stat chosen by this equipment type and the gem's
				// type.
				Gem.CalculateGemAdd(ref m_dicGemAddPpt, nGemSid, nEquipType);
			}
		}
	}

	/// 计算装备随机附加属性

	public void CalculateDicRandAddPpt()
	{
		if(null == m_dicRandAddPpt)
			return;
		
		// Clearing first makes each call a full rebuild from the current random list.
		m_dicRandAddPpt.Clear();
		
		List<tagItemAddPropert> listRand = itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.RandPropertList);
		if(null != listRand && listRand.Count > 0)
		{
			foreach(tagItemAddPropert tagPpt in listRand)
			{
				tagAddPropert tagProperty = null;
				if(!m_dicRandAddPpt.TryGetValue(tagPpt.strPptName, out tagProperty))
				{
					tagProperty = new tagAddPropert();
					tagProperty.strPptName = tagPpt.strPptName;

					m_dicRandAddPpt.Add(tagPpt.strPptName, tagProperty);
				}
				
				if(tagPpt.eStly == eItemAddStyle.Number)
				{
					tagProperty.fNumberVal += tagPpt.fVal;
				}
				else if(tagPpt.eStly == eItemAddStyle.Percent)
				//百分比属性的数值要减1 成为实际的多去的百分比
				{
					// Example: a random percent of 1.15 stores 0.15.
					tagProperty.fPercentVal += tagPpt.fVal-1;
				}
			}
		}
	}
}
