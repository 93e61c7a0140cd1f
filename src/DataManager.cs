/*
 * Holds the game's data tables in one lazily created shared instance. Each table is a
 * PropertyLoader read from a file under ResourceManager.STR_PATH_DATA and exposed through a
 * read-only itf property. InitData starts the _InitData coroutine on the GameMainObj singleton,
 * which loads the tables one per frame, raises nLoaderNum after each so progress can be read
 * against nAllNum, and finally invokes the stored end callback. Without GameMainObj only the
 * language table is loaded. The language helpers first emit '*<n>*' tokens and later swap them for
 * localized text from that table, choosing the column from GameMainObj's LanguageType.
 */
using UnityEngine;
using System.Collections;

using ProtoBuf;
using System.Xml.Serialization;

using System.Collections.Generic;
using AnyPlay;
/// <summary>
/// Not a MonoBehaviour, so it cannot run coroutines itself and borrows GameMainObj for that. Every
/// loader field starts null and is filled only by InitLanguageData or _InitData.
/// </summary>
public class DataManager
{

    /// <summary>
    /// Shared instance, set by GetSingel on first use and cleared by Destory. After Destory the
    /// next GetSingel builds a fresh instance, with every loader null and nLoaderNum back at 0.
    /// </summary>
    private static DataManager g_Mgr = null;

    private AnyPlay.PropertyLoader<eVesionDataProperty> m_vesionData = null;
    /// <summary>
    /// Filled either directly by InitLanguageData or as the second step of _InitData. The null
    /// check there keeps the second of these from loading the file again.
    /// </summary>
    private PropertyLoader<eLanguageDataPropert> m_loaderLanguageData = null;
    /// <summary>
    /// The surname and given-name tables reuse the language schema, so each row holds one string
    /// per language column; GetRandName reads them.
    /// </summary>
    private AnyPlay.PropertyLoader<eLanguageDataPropert> m_loaderRandSurnameData = null;
    private AnyPlay.PropertyLoader<eLanguageDataPropert> m_loaderRandNameData = null;
    private AnyPlay.PropertyLoader<ePlayerDataPropert> m_loaderPlayerData = null;
    private AnyPlay.PropertyLoader<eMonsterDataPropert> m_loaderMonsterData = null;
    private AnyPlay.PropertyLoader<eNpcDataPropert> m_loaderNpcData = null;
    private PropertyLoader<eSkillDataPropert> m_loaderSkillData = null;
    private AnyPlay.PropertyLoader<eEquipDataPropert> m_loaderEquipData = null;
    private PropertyLoader<eGoodsDataPropert> m_loaderGoodsData = null;
    private PropertyLoader<eGemDataPropert> m_loaderGemData = null;
    private PropertyLoader<eEquipCastExpDataPropert> m_loaderEquipCastExpData = null;
    private PropertyLoader<eMapDataPropert> m_loaderMapData = null;
    private PropertyLoader<eBufferDataPropert> m_loaderBufferData = null;
    /// <summary>
    /// The seven hurt-blood loaders share one schema and differ only in the file each one reads.
    /// </summary>
    private PropertyLoader<eHurtBloodDataPropert> m_loaderNormalHurtBloodData = null;
    private PropertyLoader<eHurtBloodDataPropert> m_loaderCriticalHurtBloodData = null;
    private PropertyLoader<eHurtBloodDataPropert> m_loaderCriticalBlockHurtBloodData = null;
    private PropertyLoader<eHurtBloodDataPropert> m_loaderNormalBlockHurtBloodData = null;
    private PropertyLoader<eHurtBloodDataPropert> m_loaderMissHurtBloodData = null;
    private PropertyLoader<eHurtBloodDataPropert> m_loaderReplayHurtBloodData = null;
    private PropertyLoader<eHurtBloodDataPropert> m_loaderAbsorbHurtBloodData = null;
    
    private PropertyLoader<eLevelSelectDataPropert> m_loaderLevelSelectData = null;
    private PropertyLoader<eBodyPartDataPropert> m_loaderBodyPartDataPropertData = null;
    
    private PropertyLoader<eDropItemDataPropert> m_loaderDropItemData = null;

    private PropertyLoader<eMapNPCDataPropert> m_loaderMapNPCData = null;
    private PropertyLoader<eEquipReCastDataPropert> m_loaderEquipReCastData = null;
    private PropertyLoader<eRewardDayDataPropert> m_loaderRewardDay = null;
    private PropertyLoader<eRewardWeekDataPropert> m_loaderRewardeRewardWeek = null;
    private PropertyLoader<eRewardPartakeDataPropert> m_loaderRewardPartake = null;  
    private PropertyLoader<eActivityRewardDataPropert> m_loaderActivityRewardData = null;
    private PropertyLoader<eTitleDataPropert> m_loaderTitleData = null;
    /// <summary>
    /// The task, plot and level event loaders likewise share the eTaskEventDataProperty schema and
    /// differ only in their file.
    /// </summary>
    private PropertyLoader<eTaskEventDataProperty> m_loaderTaskEventData = null;
    private PropertyLoader<eTaskEventDataProperty> m_loaderPoltEventData = null;
    private PropertyLoader<eTaskEventDataProperty> m_loaderLevelEventData = null;
    //佣兵强化属性
    private PropertyLoader<eMercyStrengLvToProtyAddDataPropert> m_loaderMercyStrengLvToProtyAddData = null;
    
    /// <summary>
    /// Progress counter, raised by one after each table step in _InitData whether or not the load
    /// succeeded. It is an instance field, so it is zero again on the instance GetSingel creates
    /// after Destory.
    /// </summary>
    public int nLoaderNum = 0;
    /// <summary>
    /// Total number of steps. _InitData has exactly 35 increments and ends by setting nLoaderNum to
    /// this value, so the ratio nLoaderNum / nAllNum runs from 0 to 1. A new table step needs this
    /// raised by one.
    /// </summary>
    public static int nAllNum = 35;

    /// <summary>
    /// Completion signal with no arguments; the caller reads the loaded data afterwards through the
    /// itf properties.
    /// </summary>
    public delegate void OnLoaderEnd();
    /// <summary>
    /// Stored by InitData and invoked once, at the very end of _InitData. On the path without
    /// GameMainObj it is stored but nothing here calls it.
    /// </summary>
    private OnLoaderEnd m_EndCallBack = null;

	//===========
	public static DataManager GetSingel()
	{
		// Created on the first call; later calls return the same object until Destory clears the
		// reference.
		if (g_Mgr == null)
		{
			g_Mgr = new DataManager();
		}
		
		return g_Mgr;
	}
	
	/// <summary>
	/// Does nothing while g_Mgr is null, which is before any GetSingel or after Destory. With
	/// GameMainObj present it starts _InitData there and returns at once, and the tables arrive
	/// over later frames.
	/// </summary>
	public void InitData(OnLoaderEnd end)
	{
		if (g_Mgr != null)
		{
			m_EndCallBack = end;
			if (GameMainObj.GetSingel() != null)
			{
				GameMainObj.GetSingel().StartCoroutine(g_Mgr._InitData());
			}
			else
			{
				// Fallback path: only the language text is loaded, enough for _GetLanguageString
				// to work. Every other itf property stays null, and the end callback is not
				// invoked.
				g_Mgr.InitLanguageData();
			}
		}
	}
	
	/// <summary>
	/// True from the first GetSingel until Destory. It lets a caller check for the instance without
	/// creating it, as GetSingel would.
	/// </summary>
	public static bool IsExits()
	{
		return (g_Mgr != null);
	}

    /// <summary>
    /// Each itf property returns its loader field unchanged. A field stays null until _InitData
    /// reaches it (or InitLanguageData, for the language table), so reading one before the end
    /// callback can yield null.
    /// </summary>
    public PropertyLoader<eVesionDataProperty> itfVesionDataProperty
	{
		get
		{
			return m_vesionData;
		}
	}

    
	public PropertyLoader<eLanguageDataPropert> itfLanguageDataPropert
	{
		get
		{
			return m_loaderLanguageData;
		}
	}
	
	public PropertyLoader<eLanguageDataPropert> itfRandSurnameDataPropert
	{
		get
		{
			return m_loaderRandSurnameData;
		}
	}

	public PropertyLoader<eLanguageDataPropert> itfRandNameDataPropert
	{
		get
		{
			return m_loaderRandNameData;
		}
	}
	
	public PropertyLoader<ePlayerDataPropert> itfPlayerDataPropert
	{
		get
		{
			return m_loaderPlayerData;
		}
	}

	public PropertyLoader<eMonsterDataPropert> itfMonsterDataPropert
	{
		get
		{
			return m_loaderMonsterData;
		}
	}
	
	public PropertyLoader<eNpcDataPropert> itfNPCDataPropert
	{
		get
		{
			return m_loaderNpcData;
		}
	}
	
	public PropertyLoader<eSkillDataPropert> itfSkillDataPropert
	{
		get
		{
			return m_loaderSkillData;
		}
	}

	public PropertyLoader<eEquipDataPropert> itfEquipDataPropert
	{
		get
		{
			return m_loaderEquipData;
		}
	}

	public PropertyLoader<eGoodsDataPropert> itfGoodsDataPropert
	{
		get
		{
			return m_loaderGoodsData;
		}
	}

	public PropertyLoader<eGemDataPropert> itfGemDataPropert
	{
		get
		{
			return m_loaderGemData;
		}
	}

	public PropertyLoader<eMapDataPropert> itfMapDataPropert
	{
		get
		{
			return m_loaderMapData;
		}
	}

	public PropertyLoader<eDropItemDataPropert> itfDropItemData
	{
		get
		{
			return m_loaderDropItemData;
		}
	}

    public PropertyLoader<eHurtBloodDataPropert> itfNormalHurtBloodDataPropert
	{
		get
		{
			return m_loaderNormalHurtBloodData;
		}
	}

    public PropertyLoader<eHurtBloodDataPropert> itfCriticalHurtBloodDataPropert
	{
		get
		{
			return m_loaderCriticalHurtBloodData;
		}
	}

    public PropertyLoader<eHurtBloodDataPropert> itfCriticalBlockHurtBloodDataPropert
	{
		get
		{
			return m_loaderCriticalBlockHurtBloodData;
		}
	}

    public PropertyLoader<eHurtBloodDataPropert> itfNormalBlockHurtBloodDataPropert
	{
		get
		{
			return m_loaderNormalBlockHurtBloodData;
		}
	}

    public PropertyLoader<eHurtBloodDataPropert> itfMissHurtBloodDataPropert
    {
        get
        {
            return m_loaderMissHurtBloodData;
        }
    }
    public PropertyLoader<eHurtBloodDataPropert> itfReplayHurtBloodDataPropert
    {
        get
        {
            return m_loaderReplayHurtBloodData;
        }
    }
    public PropertyLoader<eHurtBloodDataPropert> itfAbsorbHurtBloodDataPropert
    {
        get
        {
            return m_loaderAbsorbHurtBloodData;
        }
    }

	public PropertyLoader<eEquipCastExpDataPropert> itfEquipCastExpDataPropert
	{
		get
		{
			return m_loaderEquipCastExpData;
		}
	}

	public PropertyLoader<eBufferDataPropert> itfBufferDataPropert
	{
		get
		{
			return m_loaderBufferData;
		}
	}
	
	public PropertyLoader<eLevelSelectDataPropert> itfeLevelSelectDataPropert
	{
		get
		{
			return m_loaderLevelSelectData;
		}
	}
	
	public PropertyLoader<eBodyPartDataPropert> itfBodyPartDataPropert
	{
		get
		{
			return m_loaderBodyPartDataPropertData;
		}
	}
	public PropertyLoader<eMapNPCDataPropert> itfMapNPCData
	{
		get
		{
			return m_loaderMapNPCData;
		}
	}

	public PropertyLoader<eEquipReCastDataPropert> itfEquipReCastDataPropert
	{
		get
		{
			return m_loaderEquipReCastData;
		}
	}

	public PropertyLoader<eMercyStrengLvToProtyAddDataPropert> itfMercyStrengLvToProtyAddDataPropert
	{
		get
		{
			return m_loaderMercyStrengLvToProtyAddData;
		}
	}

    public PropertyLoader<eRewardDayDataPropert> itfloaderRewardDay
    {
        get
        {
            return m_loaderRewardDay;
        }
    }

    public PropertyLoader<eRewardPartakeDataPropert> itfloaderRewardPartake
    {
        get
        {
            return m_loaderRewardPartake;
        }
    }
    
    public PropertyLoader<eRewardWeekDataPropert> itfloaderRewardWeek
    {
        get
        {
            return m_loaderRewardeRewardWeek;
        }
    }

    public PropertyLoader<eActivityRewardDataPropert> itfActivityRewardDataPropert
    {
        get
        {
            return m_loaderActivityRewardData;
        }
    }

	public PropertyLoader<eTitleDataPropert> itfTitleDataPropert
	{
		get
		{
			return m_loaderTitleData;
		}
	}

	public PropertyLoader<eTaskEventDataProperty> itfTaskEventDataPropert
	{
		get
		{
			return m_loaderTaskEventData;
		}
	}

	public PropertyLoader<eTaskEventDataProperty> itfPoltEventDaraPropert
	{
		get
		{
			return m_loaderPoltEventData;
		}
	}

	public PropertyLoader<eTaskEventDataProperty> itfLevelEventDaraPropert
    {
        get
        {
            return m_loaderLevelEventData;
        }
    }
    
	/// <summary>
	/// Loads language.txt only if the loader has not been created yet, so the call from _InitData
	/// after a direct call does nothing. On a failed load the loader stays assigned and only an
	/// error is logged, so a later call will not retry.
	/// </summary>
	public void InitLanguageData()
	{
		if (m_loaderLanguageData == null)
		{
			m_loaderLanguageData = new PropertyLoader<eLanguageDataPropert>();
			if (m_loaderLanguageData != null)
			{
				if (m_loaderLanguageData.LoadProperty(ResourceManager.STR_PATH_DATA + "language.txt", eLanguageDataPropert.Index) == false)
				{
					LogManager.LogError("语言包加载失败！");
				}
			}
		}
	}
	
	
	/// <summary>
	/// Loads every table in a fixed order, waiting one frame before each so the work is spread
	/// across frames. Each step follows the same pattern: skip if the loader exists, create it,
	/// call LoadProperty with a path and a column enum, log on false, then raise nLoaderNum. A
	/// failed load still counts as done and the sequence carries on, so the callback fires even
	/// after failures.
	/// </summary>
	private IEnumerator _InitData()
	{   
		//版本号
		yield return null;
		
		if (m_vesionData == null)
		{
			m_vesionData = new AnyPlay.PropertyLoader<eVesionDataProperty>();
			if (m_vesionData != null)
			{
				if (m_vesionData.LoadProperty(ResourceManager.STR_PATH_DATA + "version.txt", eVesionDataProperty.Index) == false)
					LogManager.LogError("版本号加载失败！");
			}
		}

		// The counter reads 1 after the version step and 2 after the language step, reaching 35
		// after the level-guide step.
		nLoaderNum += 1;

		// Each yield return null waits one frame: 35 before the steps plus two at the end, so at
		// least 37 frames pass before the callback runs.
		yield return null;
		
		//初始化语言包  
		InitLanguageData();
		
		nLoaderNum += 1;
        //---------------------------------------------------------------------------------
		yield return null;
		
		//初始化随机姓配置档
		if (m_loaderRandSurnameData == null)
		{
			// The column read from these rows later depends on the language current at the time
			// GetRandName is called, not at load time.
			m_loaderRandSurnameData = new AnyPlay.PropertyLoader<eLanguageDataPropert>();
			if (m_loaderRandSurnameData != null)
			{
                if (m_loaderRandSurnameData.LoadProperty(ResourceManager.STR_PATH_DATA + "surname.txt", eLanguageDataPropert.Index) == false)
                {
                    LogManager.LogError("随机姓配置档加载失败！");
                }
			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
		
		//初始化随机名配置档
		if (m_loaderRandNameData == null)
		{
			m_loaderRandNameData = new AnyPlay.PropertyLoader<eLanguageDataPropert>();
			if (m_loaderRandNameData != null)
			{
                if (m_loaderRandNameData.LoadProperty(ResourceManager.STR_PATH_DATA + "name.txt", eLanguageDataPropert.Index) == false)
                {
                    LogManager.LogError("随机名配置档加载失败！");
                }

			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
		
		//初始化玩家配置档
		if (m_loaderPlayerData == null)
		{
			m_loaderPlayerData = new AnyPlay.PropertyLoader<ePlayerDataPropert>();
			if (m_loaderPlayerData != null)
			{
				if (m_loaderPlayerData.LoadProperty(ResourceManager.STR_PATH_DATA + "Player.txt", ePlayerDataPropert.Index) == false)
				{
					LogManager.LogError("玩家配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
		
		//初始化怪物配置档
		if (m_loaderMonsterData == null)
		{
			m_loaderMonsterData = new AnyPlay.PropertyLoader<eMonsterDataPropert>();
			if (m_loaderMonsterData != null)
			{
				if (m_loaderMonsterData.LoadProperty(ResourceManager.STR_PATH_DATA + "monster.txt", eMonsterDataPropert.Index) == false)
				{
					LogManager.LogError("怪物配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
		
		//初始化NPC配置档
		if (m_loaderNpcData == null)
		{
			m_loaderNpcData = new AnyPlay.PropertyLoader<eNpcDataPropert>();
			if (m_loaderNpcData != null)
			{
				if (m_loaderNpcData.LoadProperty(ResourceManager.STR_PATH_DATA + "npc.txt", eNpcDataPropert.Index) == false)
				{
					LogManager.LogError("NPC配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;

		//---------------------------------------------------------------------------------
		yield return null;
		
		//初始化技能配置档
		if (m_loaderSkillData == null)
		{
			m_loaderSkillData = new AnyPlay.PropertyLoader<eSkillDataPropert>();
			if (m_loaderSkillData != null)
			{
				if (m_loaderSkillData.LoadProperty(ResourceManager.STR_PATH_DATA + "skill.txt", eSkillDataPropert.Index) == false)
				{
					LogManager.LogError("技能配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
	
		//初始化装备配置档
		if (m_loaderEquipData == null)
		{
			m_loaderEquipData = new AnyPlay.PropertyLoader<eEquipDataPropert>();
			if (m_loaderEquipData != null)
			{
				// The equip, item, gem, mapsettings, equipexp and dorpModle paths carry no .txt
				// suffix, unlike the other tables, and are passed to LoadProperty as written.
				if (m_loaderEquipData.LoadProperty(ResourceManager.STR_PATH_DATA + "equip", eEquipDataPropert.Index) == false)
				{
					LogManager.LogError("装备配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
		
		//初始化消耗品配置档
		if (m_loaderGoodsData == null)
		{
			m_loaderGoodsData = new AnyPlay.PropertyLoader<eGoodsDataPropert>();
			if (m_loaderGoodsData != null)
			{
				if (m_loaderGoodsData.LoadProperty(ResourceManager.STR_PATH_DATA + "item", eGoodsDataPropert.Index) == false)
				{
					LogManager.LogError("消耗品配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
		
		//初始化宝石配置档
		if (m_loaderGemData == null)
		{
			m_loaderGemData = new AnyPlay.PropertyLoader<eGemDataPropert>();
			if (m_loaderGemData != null)
			{
				if (m_loaderGemData.LoadProperty(ResourceManager.STR_PATH_DATA + "gem", eGemDataPropert.Index) == false)
				{
					LogManager.LogError("宝石配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
		//初始化地图配置档
		if (m_loaderMapData == null)
		{
			m_loaderMapData = new AnyPlay.PropertyLoader<eMapDataPropert>();
			if (m_loaderMapData != null)
			{
				// Map rows pass ID as the second LoadProperty argument where most tables pass
				// Index. Likewise, drop items pass type, body parts pass Index_lv and the three
				// reward tables pass Dan.
				if (m_loaderMapData.LoadProperty(ResourceManager.STR_PATH_DATA + "mapsettings", eMapDataPropert.ID) == false)
				{
					LogManager.LogError("地图配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
		
		//初始化装备铸造经验配置档
		if (m_loaderEquipCastExpData == null)
		{
			m_loaderEquipCastExpData = new AnyPlay.PropertyLoader<eEquipCastExpDataPropert>();
			if (m_loaderEquipCastExpData != null)
			{
				if (m_loaderEquipCastExpData.LoadProperty(ResourceManager.STR_PATH_DATA + "equipexp", eEquipCastExpDataPropert.Index) == false)
				{
					LogManager.LogError("装备铸造经验配置档加载失败！");
				}
			}
		}

		nLoaderNum += 1; 
		//---------------------------------------------------------------------------------	
		yield return null;
		
		//初始化掉落物品配置档
		if (m_loaderDropItemData == null)
		{
			m_loaderDropItemData = new AnyPlay.PropertyLoader<eDropItemDataPropert>();
			if (m_loaderDropItemData != null)
			{
				if (m_loaderDropItemData.LoadProperty(ResourceManager.STR_PATH_DATA + "dorpModle", eDropItemDataPropert.type) == false)
				{
					LogManager.LogError("地图配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
		
		//初始化Buffer配置档
		if (m_loaderBufferData == null)
		{
			m_loaderBufferData = new AnyPlay.PropertyLoader<eBufferDataPropert>();
			if (m_loaderBufferData != null)
			{
				if (m_loaderBufferData.LoadProperty(ResourceManager.STR_PATH_DATA + "buffer.txt", eBufferDataPropert.Index) == false)
				{
					LogManager.LogError("buffer配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
		
		//初始化普通伤害冒血配置档
		if (m_loaderNormalHurtBloodData == null)
		{
			// The next seven steps load the same hurt-blood schema from seven files, each into its
			// own loader, and each is read through its own itf property.
			m_loaderNormalHurtBloodData = new AnyPlay.PropertyLoader<eHurtBloodDataPropert>();
			if (m_loaderNormalHurtBloodData != null)
			{
				if (m_loaderNormalHurtBloodData.LoadProperty(ResourceManager.STR_PATH_DATA + "normalattack.txt", eHurtBloodDataPropert.Index) == false)
				{
					LogManager.LogError("普通伤害冒血配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
		
		//初始化普通格挡冒血配置档
		if (m_loaderNormalBlockHurtBloodData == null)
		{
			m_loaderNormalBlockHurtBloodData = new AnyPlay.PropertyLoader<eHurtBloodDataPropert>();
			if (m_loaderNormalBlockHurtBloodData != null)
			{
				if (m_loaderNormalBlockHurtBloodData.LoadProperty(ResourceManager.STR_PATH_DATA + "nablock.txt", eHurtBloodDataPropert.Index) == false)
				{
					LogManager.LogError("普通格挡冒血配置档加载失败！");
				}
			}
		}

        nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
		
		//初始化暴击伤害冒血配置档
		if (m_loaderCriticalHurtBloodData == null)
		{
			m_loaderCriticalHurtBloodData = new AnyPlay.PropertyLoader<eHurtBloodDataPropert>();
			if (m_loaderCriticalHurtBloodData != null)
			{
				if (m_loaderCriticalHurtBloodData.LoadProperty(ResourceManager.STR_PATH_DATA + "critattack.txt", eHurtBloodDataPropert.Index) == false)
				{
					LogManager.LogError("暴击伤害冒血配置档加载失败！");
				}
			}
			
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------
		yield return null;
		
		//初始化暴击格挡冒血配置档
		if (m_loaderCriticalBlockHurtBloodData == null)
		{
			m_loaderCriticalBlockHurtBloodData = new AnyPlay.PropertyLoader<eHurtBloodDataPropert>();
			if (m_loaderCriticalBlockHurtBloodData != null)
			{
				if (m_loaderCriticalBlockHurtBloodData.LoadProperty(ResourceManager.STR_PATH_DATA + "cablock.txt", eHurtBloodDataPropert.Index) == false)
				{
					LogManager.LogError("暴击格挡冒血配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;
        //---------------------------------------------------------------------------------
        yield return null;

        //初始化miss冒血配置档
        if (m_loaderMissHurtBloodData == null)
        {
            m_loaderMissHurtBloodData = new AnyPlay.PropertyLoader<eHurtBloodDataPropert>();
            if (m_loaderMissHurtBloodData != null)
            {
                if (m_loaderMissHurtBloodData.LoadProperty(ResourceManager.STR_PATH_DATA + "miss.txt", eHurtBloodDataPropert.Index) == false)
                {
                    LogManager.LogError("Miss冒血配置档加载失败！");
                }
            }
        }

        nLoaderNum += 1;
        //---------------------------------------------------------------------------------
        yield return null;

        //初始化恢复生命值冒血配置档
        if (m_loaderReplayHurtBloodData == null)
        {
            m_loaderReplayHurtBloodData = new AnyPlay.PropertyLoader<eHurtBloodDataPropert>();
            if (m_loaderReplayHurtBloodData != null)
            {
                if (m_loaderReplayHurtBloodData.LoadProperty(ResourceManager.STR_PATH_DATA + "reply.txt", eHurtBloodDataPropert.Index) == false)
                {
                    LogManager.LogError("恢复生命值冒血配置档加载失败！");
                }
            }
        }

        nLoaderNum += 1;
        //---------------------------------------------------------------------------------
        yield return null;

        //初始化吸收生命值冒血配置档
        if (m_loaderAbsorbHurtBloodData == null)
        {
            m_loaderAbsorbHurtBloodData = new AnyPlay.PropertyLoader<eHurtBloodDataPropert>();
            if (m_loaderAbsorbHurtBloodData != null)
            {
                if (m_loaderAbsorbHurtBloodData.LoadProperty(ResourceManager.STR_PATH_DATA + "absorb.txt", eHurtBloodDataPropert.Index) == false)
                {
                    LogManager.LogError("恢复生命值冒血配置档加载失败！");
                }
            }
        }

        nLoaderNum += 1;
        //---------------------------------------------------------------------------------
        yield return null;

		//初始化普通关卡选择配置档
		if (m_loaderLevelSelectData == null)
		{
			m_loaderLevelSelectData = new AnyPlay.PropertyLoader<eLevelSelectDataPropert>();
			if (m_loaderLevelSelectData != null)
			{
				if (m_loaderLevelSelectData.LoadProperty(ResourceManager.STR_PATH_DATA + "plottable.txt", eLevelSelectDataPropert.Index) == false)
				{
					LogManager.LogError("关卡选择配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;

        //初始化MapNPc配置档
		yield return null;
        if (m_loaderMapNPCData == null)
        {
            m_loaderMapNPCData = new AnyPlay.PropertyLoader<eMapNPCDataPropert>();
            if (m_loaderMapNPCData != null)
            {
                if (m_loaderMapNPCData.LoadProperty(ResourceManager.STR_PATH_DATA + "mapnpc.txt", eMapNPCDataPropert.Index) == false)
                {
                    LogManager.LogError("Map NPc配置档加载失败！");
                }
            }
        }

        nLoaderNum += 1;

        //初始化部位等级配置档
        yield return null;
        if (m_loaderBodyPartDataPropertData == null)
        {
            m_loaderBodyPartDataPropertData = new AnyPlay.PropertyLoader<eBodyPartDataPropert>();
            if (m_loaderBodyPartDataPropertData != null)
            {
                if (m_loaderBodyPartDataPropertData.LoadProperty(ResourceManager.STR_PATH_DATA + "position.txt", eBodyPartDataPropert.Index_lv) == false)
                {
                    LogManager.LogError("部位等级配置档加载失败！");
                }
            }
        }

		nLoaderNum += 1; 
		//---------------------------------------------------------------------------------	
		yield return null;
		
		//重铸条件配置档
		if (m_loaderEquipReCastData == null)
		{
			m_loaderEquipReCastData = new AnyPlay.PropertyLoader<eEquipReCastDataPropert>();
			if (m_loaderEquipReCastData != null)
			{
				if (m_loaderEquipReCastData.LoadProperty(ResourceManager.STR_PATH_DATA + "equipRandom.txt", eEquipReCastDataPropert.Index) == false)
				{
					LogManager.LogError("重铸配置档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1; 
		//---------------------------------------------------------------------------------	
		yield return null;

		//佣兵强化等级属性配置档
		if (m_loaderMercyStrengLvToProtyAddData == null)
		{
			m_loaderMercyStrengLvToProtyAddData = new AnyPlay.PropertyLoader<eMercyStrengLvToProtyAddDataPropert>();
			if (m_loaderMercyStrengLvToProtyAddData != null)
			{
				// Step 27 of 35; the remaining steps cover the reward, title and event-guide
				// tables.
				if (m_loaderMercyStrengLvToProtyAddData.LoadProperty(ResourceManager.STR_PATH_DATA + "devour.txt", eMercyStrengLvToProtyAddDataPropert.Index) == false)
				{
					LogManager.LogError("佣兵强化等级属性配置档加载失败！");
				}
			}
		}

		nLoaderNum += 1; 
		//---------------------------------------------------------------------------------	
		yield return null;

        //每日奖励配置
        if (m_loaderRewardDay == null)
        {
            m_loaderRewardDay = new AnyPlay.PropertyLoader<eRewardDayDataPropert>();
            if (m_loaderRewardDay != null)
            {
                if (m_loaderRewardDay.LoadProperty(ResourceManager.STR_PATH_DATA + "rewardday.txt", eRewardDayDataPropert.Dan) == false)
                {
                    LogManager.LogError("加载每日奖励加载失败！");
                }
            }
        }

        nLoaderNum += 1;
        //---------------------------------------------------------------------------------	
        yield return null;

        //每周奖励配置
        if (m_loaderRewardeRewardWeek == null)
        {
            m_loaderRewardeRewardWeek = new AnyPlay.PropertyLoader<eRewardWeekDataPropert>();
            if (m_loaderRewardeRewardWeek != null)
            {
                if (m_loaderRewardeRewardWeek.LoadProperty(ResourceManager.STR_PATH_DATA + "rewardweek.txt", eRewardWeekDataPropert.Dan) == false)
                {
                    LogManager.LogError("每周奖励配置档加载失败！");
                }
            }
        }

        nLoaderNum += 1;
        //---------------------------------------------------------------------------------	
        yield return null;

        //参与奖励配置
        if (m_loaderRewardPartake == null)
        {
            m_loaderRewardPartake = new AnyPlay.PropertyLoader<eRewardPartakeDataPropert>();
            if (m_loaderRewardPartake != null)
            {
                if (m_loaderRewardPartake.LoadProperty(ResourceManager.STR_PATH_DATA + "rewardpartake.txt", eRewardPartakeDataPropert.Dan) == false)
                {
                    LogManager.LogError("参与配置档加载失败！");
                }
            }
        }

        nLoaderNum += 1;
        //---------------------------------------------------------------------------------	
        yield return null;

        //活动奖励配置
        if (m_loaderActivityRewardData == null)
        {
            m_loaderActivityRewardData = new AnyPlay.PropertyLoader<eActivityRewardDataPropert>();
            if (m_loaderActivityRewardData != null)
            {
                if (m_loaderActivityRewardData.LoadProperty(ResourceManager.STR_PATH_DATA + "rewardid.txt", eActivityRewardDataPropert.Index) == false)
                {
                    LogManager.LogError("活动奖励配置档加载失败！");
                }
            }
        }

        nLoaderNum += 1;
        //---------------------------------------------------------------------------------	
        yield return null;
		//称号
		if (m_loaderTitleData == null)
		{
			m_loaderTitleData = new AnyPlay.PropertyLoader<eTitleDataPropert>();
			if (m_loaderTitleData != null)
			{
				if (m_loaderTitleData.LoadProperty(ResourceManager.STR_PATH_DATA + "title.txt", eTitleDataPropert.Index) == false)
				{
					LogManager.LogError("称号配置档加载失败！");
				}
			}
		}

		nLoaderNum += 1;
		//---------------------------------------------------------------------------------	
		yield return null;
		//任务事件提示
		if (m_loaderTaskEventData == null)
		{
			m_loaderTaskEventData = new AnyPlay.PropertyLoader<eTaskEventDataProperty>();
			if (m_loaderTaskEventData != null)
			{
				if (m_loaderTaskEventData.LoadProperty(ResourceManager.STR_PATH_DATA + "taskset.txt", eTaskEventDataProperty.Index) == false)
				{
					LogManager.LogError("任务事件配置档加载失败！");
				}
			}
		}

		nLoaderNum += 1;
		//---------------------------------------------------------------------------------	
		yield return null;
		//剧情引导 
		if (m_loaderPoltEventData == null)
		{
			m_loaderPoltEventData = new AnyPlay.PropertyLoader<eTaskEventDataProperty>();
			if (m_loaderPoltEventData != null)
			{
				if (m_loaderPoltEventData.LoadProperty(ResourceManager.STR_PATH_DATA + "poltset.txt", eTaskEventDataProperty.Index) == false)
				{
					LogManager.LogError("剧情引导档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------	
		yield return null;
		//等级功能引导 
		if (m_loaderLevelEventData == null)
		{
			m_loaderLevelEventData = new AnyPlay.PropertyLoader<eTaskEventDataProperty>();
			if (m_loaderLevelEventData != null)
			{
				if (m_loaderLevelEventData.LoadProperty(ResourceManager.STR_PATH_DATA + "levelGuid.txt", eTaskEventDataProperty.Index) == false)
				{
					LogManager.LogError("等级功能引导档加载失败！");
				}
			}
		}
		
		nLoaderNum += 1;
		//---------------------------------------------------------------------------------	
		yield return null;
		
		// Sets the counter to the total before the final frame wait. With the 35 steps above it
		// already equals nAllNum at this point.
		nLoaderNum = nAllNum;
		
		// One frame passes with nLoaderNum at the total before the end callback is invoked.
		yield return null;
		
		if (m_EndCallBack != null)
		{
			m_EndCallBack(); 
		}
	}
	
	/// <summary>
	/// Returns an empty string whatever the loaded state or the current language.
	/// </summary>
	public string GetLanguage()
	{
		return string.Empty;
	}
	
	/// <summary>
	/// Only drops the static reference. The loaders live on the old instance, and a _InitData
	/// already running keeps filling that old instance.
	/// </summary>
	public void Destory()
	{
		g_Mgr = null;
	}

	/// <summary>
	/// Does not look anything up. It returns the token form, so 42 gives '*&lt;42&gt;*', and
	/// AdaptationLabelLanguage later replaces that token with text from the language table.
	/// </summary>
	public string GetLanguageString(int nIndex)
	{
		return ("*<" + nIndex.ToString() + ">*");
	}
	
	/// <summary>
	/// Looks up row nIndex in the language table and returns that row's text for the current
	/// language, or an empty string when the row is missing. The language table must already be
	/// loaded, since itfLanguageDataPropert is dereferenced directly.
	/// </summary>
	public string _GetLanguageString(int nIndex)
	{
        Property<eLanguageDataPropert> tmp = itfLanguageDataPropert.GetProperty(nIndex);
		if (tmp != null)
		{
			eLanguageDataPropert pro = 
                eLanguageDataPropert.CHINA; //添加默认值，防止项目设置语言值的时候没有赋值，这里都没有语言包，会返回空
			// GameMainObj's LanguageType overrides the CHINA default whenever that object exists.
			if (GameMainObj.GetSingel() != null)
				pro = GameMainObj.GetSingel().LanguageType;

			// Index is the enum's lower bound, not a real language. It is treated like no choice
			// and falls back to CHINA.
			if (pro == eLanguageDataPropert.Index)
				pro = eLanguageDataPropert.CHINA;
			
			// ToString with a language enum reads that language's column from the row.
			return tmp.ToString(pro);
		}
		
		return string.Empty;
	}

	/// <summary>
	/// 改变语言类型（相对于现在的语言）
	/// </summary>
	/// <param name="eType">E type.</param>
	public static void ChangeLanguage(eLanguageDataPropert eType)
	{
		// Stores the new language on GameMainObj, where _GetLanguageString and GetRandName read
		// it, then asks GuiManager to refresh. The refresh also runs when GameMainObj is absent
		// and nothing was stored.
		if (GameMainObj.GetSingel() != null)
		{
			GameMainObj.GetSingel().LanguageType = eType;  
		}
		GuiManager.GetSingel().ChangeLanguage();
	}
	/// <summary>
	/// 语言包适配
	/// </summary>
	/// <param name="strVal"></param>
	public void AdaptationLabelLanguage(ref string  strVal)
	{
		// Returns with strVal unchanged on null or empty text, and when the language table is not
		// loaded. This also keeps _GetLanguageString from reaching a null loader.
		if (string.IsNullOrEmpty(strVal) || itfLanguageDataPropert == null)
			return;
		
		string strText = strVal;
		// Splitting on both markers yields the pieces between them. For example, 'Lv *<12>* up'
		// gives 'Lv ', '12' and ' up'; '12' parses and '*<12>*' is replaced. A piece outside the
		// markers that also parses as a number triggers a lookup whose Replace finds no such
		// token, so the text stays unchanged.
		string[] nIndexs = strText.Split(new string[] { "*<", ">*" }, System.StringSplitOptions.RemoveEmptyEntries);
		if (nIndexs.Length > 0)
		{
			for (int i = 0; i < nIndexs.Length; i++)
			{
				string strTemp = nIndexs[i];
				int nIndex = -1;
				if (int.TryParse(strTemp, out nIndex))
				{
					// Zero and negative numbers are skipped, so a token such as '*<0>*' stays in
					// the text.
					if (nIndex > 0)
					{
						string strTemp1 = _GetLanguageString(nIndex);
						// When the row is missing or its text is empty, the token is left in
						// place.
						if (string.IsNullOrEmpty(strTemp1) == false)
                        {
							// Replace acts on the whole of strVal, so every occurrence of the same
							// token is swapped at once. A later piece with the same number then
							// finds nothing left to replace.
							strVal = strVal.Replace("*<"+nIndex.ToString()+">*", strTemp1);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// 计算打造最大经验值
	/// </summary>
	/// <param name="sid">Sid.</param>
	/// <param name="castLV">Cast L.</param>
	public int CountMaxCastExp(int sid, int castLV)
	{


		// An unknown sid leaves the type at 0, so it reads the WhiteExp column.
		int tempCastExpType = 0;
		// Reads the Quality of goods row sid, then the cast-exp row with key castLV + 1, and picks
		// that row's column for the quality: 0 White, 1 Green, 2 Blue, 3 Yellow, 4 Gold. For
		// example, an item of Quality 2 at castLV 3 returns the BlueExp value of row 4.
		AnyPlay.Property<eGoodsDataPropert> ipropertyItem = GetSingel().itfGoodsDataPropert.GetProperty(sid);
		if (ipropertyItem != null)
		{
			tempCastExpType = ipropertyItem.ToInt(eGoodsDataPropert.Quality);
		}


		int  v_maxExpTemp = 0;
		// Both lookups go through GetSingel rather than this instance, so after Destory they act
		// on whichever instance GetSingel returns.
		AnyPlay.Property<eEquipCastExpDataPropert> castExpProperty = GetSingel().itfEquipCastExpDataPropert.GetProperty(castLV + 1);
		// A missing row, or a Quality value outside 0 to 4, returns 0.
		if (castExpProperty != null)
		{


			if (tempCastExpType == 0)
			{
				v_maxExpTemp = castExpProperty.ToInt(eEquipCastExpDataPropert.WhiteExp);
			}
			else if (tempCastExpType == 1)
			{
				v_maxExpTemp = castExpProperty.ToInt(eEquipCastExpDataPropert.GreenExp);
			}
			else if (tempCastExpType == 2)
			{
				v_maxExpTemp = castExpProperty.ToInt(eEquipCastExpDataPropert.BlueExp);
			}
			else if (tempCastExpType == 3)
			{
				v_maxExpTemp = castExpProperty.ToInt(eEquipCastExpDataPropert.YellowExp);
			}
			else if (tempCastExpType == 4)
			{
				v_maxExpTemp = castExpProperty.ToInt(eEquipCastExpDataPropert.GoldExp);
			}
		}

		return v_maxExpTemp;
	}
	/// <summary>
	/// 获取随机名字
	/// </summary>
	/// <returns>The rand name.</returns>
	public string GetRandName()
	{
        // Returns an empty string when GameMainObj is absent, since the language choice is read
        // from it.
        if (GameMainObj.GetSingel() != null)
        {
            eLanguageDataPropert pro = GameMainObj.GetSingel().LanguageType;
            if (pro == eLanguageDataPropert.Index)
                pro = eLanguageDataPropert.CHINA;
            // Unity's integer Random.Range excludes the upper bound, so each index runs from 0 to
            // Count - 1 and is then used as the row key in GetProperty.
            int nSurnameIndex = Random.Range(0, itfRandSurnameDataPropert.GetDictionary().Count);
            int nNameIndex = Random.Range(0, itfRandNameDataPropert.GetDictionary().Count);
            string strSurnameName = string.Empty;
            string strName = string.Empty;
            // Surname and name are read in the same language, so both parts come from matching
            // columns.
            strSurnameName = itfRandSurnameDataPropert.GetProperty(nSurnameIndex).ToString(pro);
            strName = itfRandNameDataPropert.GetProperty(nNameIndex).ToString(pro);
            // English puts the given name first with a dot before the surname: surname S and name
            // N give 'N.S'. Every other language joins surname then name with no separator, giving
            // 'SN'.
            if (pro == eLanguageDataPropert.ENGISH)
                return strName + "." + strSurnameName;
            else
                return strSurnameName + strName;
        }
        return string.Empty;
	}


}
