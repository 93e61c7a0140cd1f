/*
 * Drives an overhead display of name, title and health bar that follows one entity on screen.
 * Awake parks the panel off screen. Start runs once `propertyViewSys` and the main player exist.
 * It caches the target objects and UI children, then picks bar visibility, bar sprite and name
 * colour from the entity type, its attack group and the NPC star level. Each LateUpdate then eases
 * the bar toward current/max blood and re-projects the panel above the entity through WorldToUI.
 * The eased bar value is kept on `propertyViewSys`, not on this panel.
 */
using UnityEngine;
using AnyPlay;

/************************************************************
 文件名：	PropertyViewPanel.cs
 说明：	属性面板
************************************************************/
public class PropertyViewPanel : BasePanel
{
	/// <summary>
	/// Must be assigned before Start runs. Without it Start returns early, the cached objects stay
	/// null, and LateUpdate returns at its first check.
	/// </summary>
	public PropertyViewEntitySys propertyViewSys;
	public PropertyViewPanel()
	{
	}
	private GameObject m_objRolePoint;
	private GameObject m_objRole;
	private GameObject m_uiBlood;
	private UISprite  m_uiBloodSprite;
	private UILabel  m_uiName;
	private UILabel  m_uiTitle;
	private float Fomat;
	private Camera MainCamera;
	private Camera uiCamera;
	private Transform mTrans;
	
	private Color NONE  = new Color (1.0f/1.0f, 1.0f/1.0f,1.0f/1.0f);
	/// <summary>
	/// Name colours picked in Start by NPC StarLv: 1 WHITE, 2 GREEN, 3 BLUE, 4 PURPLE, 5 GOLD.
	/// </summary>
	private Color WHITE  = new Color(47.0f/255.0f, 32.0f/255.0f, 24.0f/255.0f);
	private Color GREEN  = new Color(0.0f/255.0f, 120.0f/255.0f,63.0f/255.0f);
	private Color BLUE  = new Color(0.0f/255.0f, 113.0f/255.0f, 206.0f/255.0f);
	private Color PURPLE = new Color(97.0f/255.0f, 39.0f/255.0f, 158.0f/255.0f);
	private Color GOLD = new Color(243.0f/255.0f, 72.0f/255.0f, 1.0f/255.0f);
	
	void Awake()
	{
		mTrans = transform;
		// Parks the panel off screen until the first placement pass computes its real position.
		mTrans.localPosition = new Vector3(999,999,0);
	}
	void Start()
	{
		// Without a main player nothing is cached, because the name colouring below compares
		// attack groups with the main player.
		if (Global.GetSingel().itfMianPlayer == null)
		{
			return;
		}
		if (propertyViewSys == null)
		{
			return;
		}
		
		// Each lookup is guarded by a null check, so a reference set earlier is kept.
		if (m_objRolePoint == null)
		{
			m_objRolePoint = propertyViewSys.m_objPointTarget;
		}
		if (m_objRole == null)
		{
			m_objRole = propertyViewSys.m_objTarget;
		}
		if (m_uiBlood == null)
		{
			m_uiBlood = GuiManager.GetPanelObj(gameObject, "Progress Bar");
			// Map NPCs, the main player's own entity and drop items show no bar.
			if(propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_MAP_NPC)|| propertyViewSys.itfEntity.itfMianPlayer ||
				propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_DROPITEM))
			{
				m_uiBlood.gameObject.SetActive(false);
			}
			
			/// NPC 的血条隐藏，除了任务的NPC  ///NPC不是本体侧的血条也是隐藏的...
			if (propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_NPC))
			{
				// An NPC with `itfGuidOwn` set also hides its bar.
				if(propertyViewSys.itfGuidOwn)
				{
					m_uiBlood.gameObject.SetActive(false);
				}
			}
		}
		if (m_uiBloodSprite == null)
		{
			// This sprite choice can be overwritten further down. For example, an NPC without
			// `itfGuidOwn` gets base_Hp03 here, may change in the attack-group branch, and finally
			// ends on base_Hp02.
			m_uiBloodSprite = GuiManager.GetComponentOnParent<UISprite>(m_uiBlood, "Foreground");
			if (propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_NPC))
			{
				m_uiBloodSprite.spriteName = "base_Hp03";
			}
			else
			{
				m_uiBloodSprite.spriteName = "base_Hp02";
			}
		}	
		if (m_uiName == null)
		{
			m_uiName = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelName");
			m_uiName.text = propertyViewSys.m_strName;
			
			if (propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
			{
				// Boss monsters always show their name label.
				if (((Monster)propertyViewSys.itfEntity).itfDataPropert.ToInt(eMonsterDataPropert.Type)==(int)eMonsterType.BOSS) //副本怪物
				{
					m_uiName.gameObject.SetActive(true);
				}
			}

			if (    !propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_MAP_NPC)
			     && !propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_DROPITEM)
			     && propertyViewSys.itfEntity.itfAttackGroupId != null
			
			   )
			{
				// Same attack group as the main player gives a purple name and base_Hp03. Any
				// other group gives a red name and base_Hp02.
				if (propertyViewSys.itfEntity.itfAttackGroupId.Equals(Global.GetSingel().itfMianPlayer.itfAttackGroupId))
				{
					propertyViewSys.SetNameColor(eNameColorType.E_Purple);
					m_uiBloodSprite.spriteName = "base_Hp03";
				}
				else
				{
					propertyViewSys.SetNameColor(eNameColorType.E_Red);
					m_uiBloodSprite.spriteName = "base_Hp02";
				}
			}
			if (propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_MAP_NPC))
			{
				m_uiName.fontSize = 32;
				m_uiName.effectColor = new Color(80.0f/255.0f, 41.0f/255.0f, 28.0f/255.0f);
				m_uiName.gameObject.SetActive(true);
			}
			// Applies the name colour held by `propertyViewSys` after the SetNameColor calls
			// above. The NPC star-level branch below may still replace it.
			m_uiName.color = propertyViewSys.m_nameColor;
			if (propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_PLAYER)|| 
			propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_DROPITEM))
			{
				m_uiName.gameObject.SetActive(true);
			}
			
			if (propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_NPC))
			{
				// 设置血条颜色为绿色
				m_uiBloodSprite.spriteName = "base_Hp03";
				if(!propertyViewSys.itfGuidOwn)
				{
					m_uiBloodSprite.spriteName = "base_Hp02";
					m_uiName.gameObject.SetActive(true);
					// Example: StarLv 3 sets BLUE. A level outside 1 to 5 keeps the colour applied
					// just above.
					int nColor = ((NPC)propertyViewSys.itfEntity).itfDataPropert.ToInt(eNpcDataPropert.StarLv);
					if (nColor == 1) 
					{
						m_uiName.color = WHITE;
					}
					else if (nColor == 2)
					{
						m_uiName.color=GREEN;
					}
					else if (nColor == 3)
					{
						m_uiName.color=BLUE;
					}
					else if (nColor == 4)
					{
						m_uiName.color=PURPLE;
					}
					else if (nColor == 5)
					{
						m_uiName.color=GOLD;
					}
				}
				else
				{
					m_uiName.gameObject.SetActive(false);
				}
			}
			
		}
		if (m_uiTitle == null)
		{
			m_uiTitle = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelTitle");
			m_uiTitle.text = propertyViewSys.m_strTitle;
		}
		Fomat = 8.0f;
		// Runs one placement pass at once, so the panel is positioned as soon as Start finishes.
		LateUpdate();
	}
	void LateUpdate()
	{
		if (m_objRole == null || propertyViewSys == null || propertyViewSys.itfEntity.itfEntityType == null)
		{
			return ;
		}
		if (m_objRolePoint == null)
		{
			LogManager.LogError("没有模型挂节点！！");
			return ;
		}
		
		if (propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_MONSTER)
		    || propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_PLAYER)
		    || propertyViewSys.itfEntity.itfEntityType.Equals(eEntityType.E_ET_NPC))
		{
			if (m_uiBlood.gameObject.activeSelf)
			{
				float fBloodValue = 0.0f;
				// Fraction of health left; for example 30 of 100 gives 0.3.
				fBloodValue = propertyViewSys.itfCurBloodValue/propertyViewSys.itfMaxBloodValue;
				// Falling health drains at a fixed 0.04 per frame, while rising health fills at
				// one full bar per second via Time.deltaTime. Both directions clamp to the target
				// so they never overshoot. Example: 0.5 toward 0.3 steps through 0.46, 0.42, 0.38
				// and 0.34, then lands on 0.3.
				if (propertyViewSys.itfBloodCutDownSliderValue > fBloodValue)
				{
					propertyViewSys.itfBloodCutDownSliderValue -= 0.04f;
					if (propertyViewSys.itfBloodCutDownSliderValue <= fBloodValue)
					{
						propertyViewSys.itfBloodCutDownSliderValue = fBloodValue;
					}
				}
				else if (propertyViewSys.itfBloodCutDownSliderValue < fBloodValue)
				{
					propertyViewSys.itfBloodCutDownSliderValue += Time.deltaTime;
					if (propertyViewSys.itfBloodCutDownSliderValue >= fBloodValue)
					{
						propertyViewSys.itfBloodCutDownSliderValue = fBloodValue;
					}
				}
				// The bar is drawn by scaling the Foreground sprite along x.
				m_uiBloodSprite.transform.localScale = new Vector3(propertyViewSys.itfBloodCutDownSliderValue, 1.0f, 1.0f);
			}
		}
		
		if (!m_uiTitle.gameObject.activeSelf)
		{
			m_uiTitle.gameObject.SetActive(true);
		}
		// Anchors at the role's x and z, and at the height of the point object plus 0.1.
		transform.position = WorldToUI(new Vector3(m_objRole.transform.position.x,m_objRolePoint.transform.position.y+0.1f,m_objRole.transform.position.z));
	}
	/// <summary>
	/// Projects a world point to screen space with the 3D camera, then back into NGUI world space
	/// with UICamera.currentCamera at z 0. A point behind the camera (negative z) is pushed to 9999
	/// so the panel lands off screen. With no 3D camera the result is zero.
	/// </summary>
	public static Vector3 WorldToUI(Vector3 point)
	{
		if (Global.GetSingel().itf3DCramera == null )
		{
			return Vector3.zero;
		}
		Vector3 screenPos = Global.GetSingel().itf3DCramera.WorldToScreenPoint(point);
		if (screenPos.z < 0)
		{
			screenPos = new Vector3(9999, 9999, 9999);
		}
		
		Vector3 uiPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
		uiPos.z = 0;
		return uiPos;
	}

}
