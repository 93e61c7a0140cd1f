/*
 * Draws a minimap overlay of role markers. On Awake it looks up its named child objects and
 * disables itself if any one is missing. Each marker is a clone of the template sprite, placed
 * under the mount point with an icon, depth and size chosen by role. Markers are stored in a
 * dictionary by name so that position updates and removal can find them later. Check compares the
 * four edge pivots with cached positions and raises m_bTransChange, which this class only resets
 * in Awake. LabelType is a small holder for a text plus two type tags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗地图panel控制。
/// </summary>
public class CampaignMapPanel : MonoBehaviour
{
	/// <summary>
	/// OnDestroy clears m_CMS.m_UI and then this field, so the system stops holding a panel that no
	/// longer exists.
	/// </summary>
	public CampaignMapSys m_CMS = null;

	public GameObject m_objTopPivot = null;
	public GameObject m_objLeftPivot = null;
	public GameObject m_objRightPivot = null;
	public GameObject m_objBottomPivot = null;

    public GameObject m_objMountPoint = null;
	public GameObject m_objPivot = null;
	public GameObject m_objTemplate = null;

	/// <summary>
	/// Keyed by role name. OnUpdatePos passes its guid as the key. When a name repeats, the first
	/// marker stays in the dictionary.
	/// </summary>
	public Dictionary<string, GameObject> m_dictObjs;

	/// <summary>
	/// These caches start at zero, so the first Check raises m_bTransChange for any pivot that is
	/// not at the origin.
	/// </summary>
	private Vector3 m_vLeft = Vector3.zero;
	private Vector3 m_vRight = Vector3.zero;
	private Vector3 m_vTop = Vector3.zero;
	private Vector3 m_vBottom = Vector3.zero;

	public bool m_bTransChange = false;

    /// <summary>
    /// Used for both width and height, so every marker is square.
    /// </summary>
    public int m_iBossSize = 32;
    public int m_iMainPlayerSize = 26;
    public int m_iNormalSize = 16;

    /// <summary>
    /// Higher sprite depth draws on top: boss 6, partner 3, main player 2.
    /// </summary>
    public int m_iBossDepth = 6;
    public int m_iEnemyDepth = 5;
    public int m_iTransferDepth = 4;
    public int m_iPartnerDepth = 3;
    public int m_iRoleDepth = 2;

    public string m_szEnemyIcon = "base_MapRed";
    public string m_szPartnerIcon = "base_MapBlue";
    public string m_szRoleIcon = "base_MapGreen";
    public string m_szTransferIcon = "icon_PortalCircle";
    public string m_szBossIcon = "icon_BOSSCircle";

	void Awake()
	{
		m_dictObjs = new Dictionary<string, GameObject>();
		Transform temp =  Global.GetTransformChild(gameObject,"Template");
		if(temp != null)
		{
			m_objTemplate = temp.gameObject;
		}


		temp = Global.GetTransformChild(gameObject,"MountPoint");
		if(temp != null)
		{
			m_objMountPoint = temp.gameObject;
		}
		temp = Global.GetTransformChild(gameObject,"Pivot");
		if(temp != null)
		{
			m_objPivot = temp.gameObject;
		}
		temp = Global.GetTransformChild(gameObject,"TopPivot");
		if(temp != null)
		{
			m_objTopPivot = temp.gameObject;
		}
		temp = Global.GetTransformChild(gameObject,"LeftPivot");
		if(temp != null)
		{
			m_objLeftPivot = temp.gameObject;
		}
		temp = Global.GetTransformChild(gameObject,"BottomPivot");
		if(temp != null)
		{
			m_objBottomPivot = temp.gameObject;
		}
		temp = Global.GetTransformChild(gameObject,"RightPivot");
		if(temp != null)
		{
			m_objRightPivot = temp.gameObject;
		}

		// If any lookup failed, the component is disabled. Its public methods can still be called
		// directly.
		if (m_objTemplate == null 
		    || m_objMountPoint == null
		    || m_objPivot == null
		    || m_objTopPivot == null
		    || m_objLeftPivot == null
		    || m_objRightPivot == null
		    || m_objBottomPivot == null)
		{
			this.enabled = false;
			UnityEngine.Debug.LogWarning("campaign map --->null");
		}

		this.m_bTransChange = false;
	}

	public void Check()
	{
		// Vector3.Equals compares exactly, so even a tiny movement counts as a change.
		if (!m_objLeftPivot.transform.position.Equals(m_vLeft))
		{
			m_vLeft = m_objLeftPivot.transform.position;
			m_bTransChange = true;
		}
		if (!m_objRightPivot.transform.position.Equals(m_vRight))
		{
			m_vRight = m_objRightPivot.transform.position;
			m_bTransChange = true;
		}
		if (!m_objTopPivot.transform.position.Equals(m_vTop))
		{
			m_vTop = m_objTopPivot.transform.position;
			m_bTransChange = true;
		}
		if (!m_objBottomPivot.transform.position.Equals(m_vBottom))
		{
			m_vBottom = m_objBottomPivot.transform.position;
			m_bTransChange = true;
		}
	}

    private GameObject CreateMapRole(string sprite_name,int depth, Vector3 pos,string obj_name,int size)
	{
		GameObject NewObj = UnityEngine.GameObject.Instantiate(m_objTemplate) as GameObject;
		if (NewObj)
		{
            UISprite us = NewObj.GetComponent<UISprite>();
			if (us != null)
			{
                us.spriteName = sprite_name;
                us.depth = depth;
                us.width = size;
                us.height = size;
			}
			// The world position is set after parenting and the local reset, so the given world
			// position is the one that remains.
			NewObj.transform.parent = m_objMountPoint.transform;
			Global.TransformLocalZero(NewObj.transform, true);
			NewObj.transform.position = pos;
			NewObj.name = obj_name;
		}
		return NewObj;
	}

	public void CreateMainPlayer(string name)
	{
        // The main player always appears at the pivot's position, not at a role position.
        GameObject main_player = CreateMapRole(m_szRoleIcon, m_iRoleDepth, m_objPivot.transform.position, name, m_iMainPlayerSize);
        // The marker fades to alpha 0 over one second. PingPong makes it blink back and forth
        // without end.
        TweenAlpha ta = TweenAlpha.Begin(main_player,1.0f ,0.0f);
        if(ta != null)
        {
            ta.style = UITweener.Style.PingPong;
            ta.method = UITweener.Method.EaseInOut;
        }
		//玩家自己的icon 
        AddDict(name, main_player);
	}

	private void AddDict(string name, GameObject go)
	{
		// A null name is logged and not stored, but the marker object already exists at this
		// point.
		if(name == null)
		{
			AnyPlay.LogManager.LogWarning("名字---》null");
			return;
		}

		if (m_dictObjs.ContainsKey(name))
		{
			UnityEngine.Debug.LogWarning("战斗地图role出现相同名字");
		}
		else
		{
			m_dictObjs.Add(name, go);
		}
	}
	//友军
    public void CreateSameFaction(CampaignMapSys.MapRole[] roles)
	{
		if (roles != null)
		{
			for (int i = 0,length = roles.Length; i < length; i++)
			{
                // Roles with a null name are skipped before any marker is created.
                if (roles[i].m_szName == null)
                    continue;
                AddDict(roles[i].m_szName, CreateMapRole(m_szPartnerIcon, m_iPartnerDepth, roles[i].m_vPos, roles[i].m_szName, m_iNormalSize));
			}
		}
	}
    
	//敌军
    public void CreateEnemyFaction(CampaignMapSys.MapRole[] roles)
	{
		if (roles == null)
		{
			return;
		}
		Monster m;
		int size;
		string spr_name;
		int depth;
		for (int i = 0, length = roles.Length; i < length; i++)
		{
            // Only roles with an entity get a marker. A null name is not checked here, so AddDict
            // receives it and logs it.
            if (roles[i].m_Ent == null)
			    continue;

			size = m_iNormalSize;
			spr_name = m_szEnemyIcon;
			// Non-boss enemies use the enemy icon at partner depth 3.
			depth = m_iPartnerDepth;

            if(roles[i].m_Ent is Monster)
            {
                m = roles[i].m_Ent as Monster;
                if (m != null)
                {
                    // Only a Monster whose Type property equals BOSS gets the larger boss icon at
                    // depth 6.
                    int _monsterType = m.itfDataPropert.ToInt(eMonsterDataPropert.Type);
                    if (_monsterType == (int)eMonsterType.BOSS)
                    {
                        size = m_iBossSize;
                        spr_name = m_szBossIcon;
                        depth = m_iBossDepth;

                    }
                }
            }



            AddDict(roles[i].m_szName, CreateMapRole(spr_name, depth, roles[i].m_vPos, roles[i].m_szName, size));
        }
	}

	public void DestroyRole(string name)
	{
		// A null name makes ContainsKey throw.
		if (m_dictObjs.ContainsKey(name))
		{
			// The entry is removed even when its object has already been destroyed elsewhere.
			if (m_dictObjs[name] != null)
			{
				UnityEngine.Object.Destroy(m_dictObjs[name]);
			}

			m_dictObjs.Remove(name);
		}
	}

	public void OnUpdatePos(string guid ,CampaignMapSys.MapRole role)
	{
		// An unknown guid is ignored. Otherwise the marker moves to the role's world position.
		if (m_dictObjs.ContainsKey(guid))
		{
			m_dictObjs[guid].transform.position = role.m_vPos;
		}
	}

	void OnDestroy()
	{
		if(m_CMS != null)
		{
			m_CMS.m_UI = null;
			m_CMS = null;
		}
	}
}



/// <summary>
/// Plain data holder; the constructor copies its three arguments into the fields.
/// </summary>
public class LabelType
{
    public string info;
    public InfoType type;
    public ChatTextType ctype;

    public LabelType(string text, InfoType tp, ChatTextType ctp)
    {
        this.info = text;
        this.type = tp;
        this.ctype = ctp;
    }
}
