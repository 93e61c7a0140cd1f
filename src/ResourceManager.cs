/*
 * Caches assets loaded from Unity's Resources folders in a lazily created singleton, keyed by
 * folder prefix plus name. LoadResources checks the cache with GetCacheAssest, falls back to
 * Resources.Load and stores only non-null results through AddCacheAssest. With no manager it loads
 * nothing and returns null. The path constants are the prefixes callers pass in. Destory empties
 * the cache, drops the singleton and asks Unity to unload unused assets; a later GetSingel builds
 * a fresh, empty manager.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 用于资源的管理
/// </summary>
public class ResourceManager
{
    private Dictionary<string, UnityEngine.Object> m_dicCacheLoad = null;
    
    private static ResourceManager g_Mgr;

    public static string STR_PATH_DATA = "Data/";
    public static string STR_PATH_PANEL = "2D/GUI/Panel/";
    public static string STR_PATH_ATLAS = "2D/GUI/Atlas/";
    public static string STR_PATH_SINGLE = "2D/GUI/Single/";
    /// <summary>
    /// Static initializers run in text order, so the prefixes built from others (logo, male,
    /// female, equipment) must stay below the fields they use, or that part of the path would be
    /// missing.
    /// </summary>
    public static string STR_PATH_SINGLE_LOGO = STR_PATH_SINGLE + "Logo/";
    public static string STR_PATH_SKILL = "2D/GUI/SkillIcon/";       
    public static string STR_PATH_FONT = "2D/GUI/Font/";
    public static string STR_PATH_CAMERA = "Camera3D/";
    public static string STR_PATH_PLAYER = "3D/Character/Prefab/MainActor/";
    public static string STR_PATH_MAPNPC = "3D/Character/Prefab/MapNPC/";
    public static string STR_PATH_MONSTER = "3D/Character/Prefab/Monster/";
    public static string STR_PATH_PARTICLE = "3D/Effect/Prefab/";
    public static string STR_PATH_MALE = STR_PATH_PLAYER + "Male/";
    public static string STR_PATH_FAMALE = STR_PATH_PLAYER + "Famale/";
    public static string STR_PATH_EQUIP = STR_PATH_PLAYER + "Equipment/";
    public static string STR_PATH_DROPITEM = "3D/DropItem/Prefab/";
    public static string STR_PATH_SHADOW = "3D/Shadow/Prefab/";
    public static string STR_PATH_AUDIO = "Audio/";
    public static string STR_PATH_SKYBOX = "3D/SkyBox/Prefab/";
   public static string STR_PATH_METALENV = "3D/Character/Res/";


    public static string STR_SHADER_METAL = "Custom/Metal(support lightmap)";

	public static ResourceManager GetSingel()
	{
		if( g_Mgr == null )
		{
			g_Mgr = new ResourceManager();
			g_Mgr.Init( );
		}
			
		return g_Mgr;
	}
    public static bool IsExits()
    {
        return g_Mgr != null;
    }
	private void Init()
	{
        if (m_dicCacheLoad == null)
        {
            m_dicCacheLoad = new Dictionary<string, UnityEngine.Object>();
        }
	}
    /// <summary>
    /// 查询缓存信息
    /// </summary>
    /// <param name="strKey"></param>
    /// <param name="objAssest"></param>
    /// <returns></returns>
    public bool GetCacheAssest(string strKey, out UnityEngine.Object objAssest)
    {
        objAssest = null;
        if (m_dicCacheLoad != null)
        {
            return m_dicCacheLoad.TryGetValue(strKey, out objAssest);
        }
        return false;
    }
    /// <summary>
    /// 添加缓存
    /// </summary>
    /// <param name="strKey"></param>
    /// <param name="objAssest"></param>
    public void AddCacheAssest(string strKey,ref UnityEngine.Object objAssest)
    {
        if (m_dicCacheLoad != null)
        {
            // Dictionary.Add throws on an existing key; LoadResources adds only after a cache
            // miss, so its own calls never repeat a key.
            m_dicCacheLoad.Add(strKey, objAssest);
        }
    }
    /// <summary>
    /// 加载
    /// </summary>
    /// <param name="strPath"></param>
    /// <param name="strName"></param>
    /// <returns></returns>
    public static T LoadResources<T>(String strPath, String strName) where T : UnityEngine.Object
    {
        UnityEngine.Object obj = null;
        if (IsExits())
        {
            String sResPath = strPath + strName;
            // The key is path plus name and ignores T. A request for the same path as another type
            // gets the cached object, and `as T` turns it into null if the types differ.
            if (!GetSingel().GetCacheAssest(sResPath, out obj))
            {
                obj = Resources.Load(sResPath, typeof(T));
                // Failed loads are not cached, so a missing asset is looked up again on every
                // call.
                if (obj != null)
                {
                    GetSingel().AddCacheAssest(sResPath, ref obj);
                }
            }
        }
        return obj as T;

    }
    /// <summary>
    /// 得到StreamingAssets所在的路径
    /// </summary>
    /// <returns></returns>
    public static string GetStreamingAssetsPathTitel()
    {
        //缺省路径
        string strPath = string.Empty;
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            strPath = Application.streamingAssetsPath + "/";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            strPath ="file://"+ Application.streamingAssetsPath + "/";
        }
        else if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            strPath ="file://"+ Application.streamingAssetsPath + "/";
        }
        return strPath;
    }
    public void ClearCaacheAssest()
    {
        if (m_dicCacheLoad != null)
        {
            m_dicCacheLoad.Clear();
        }
    }
    /// <summary>
    /// Unloads unused assets and then forces a managed collection; Destory calls it.
    /// </summary>
    public static void GC()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
	/// <summary>
	/// The cache is cleared before GC, so the dictionary no longer references the objects when
	/// unused assets are unloaded.
	/// </summary>
	public void Destory()
	{
        ClearCaacheAssest();
        g_Mgr = null;
        GC();
    }
}
