/*
 * Queues reward entries and shows them one at a time in a singleton popup. ShowRewardInfo appends
 * to m_listData and calls Run if no display has started yet. Run shows the head of the queue with
 * a scale pop and a particle effect, choosing the icon, frame, star bar and label color from the
 * entry's type. OnBtnOKClick drops the head and calls Run again. When the queue is empty, Run
 * calls Destory, which removes the panel and clears the singleton, so the next GetSingel builds a
 * fresh one.
 */
using UnityEngine;
using System.Collections.Generic;

using AnyPlay;


public class ShowRewardPanel : BasePanel
{
	
	
	/// <summary>
	/// Container that Run scales from zero for the pop-in animation and that the effect is attached
	/// to.
	/// </summary>
	GameObject objRewardPanel;
	
	UISprite m_uiSpritePic;
	
	UILabel m_uiNameAndOther;
	
	/// <summary>
	/// Quality frame holder, shown only for equip, gem and goods entries.
	/// </summary>
	GameObject objItemBack;

	/// <summary>
	/// Star bar, shown only for mercenaries; its width is set to 30 per star.
	/// </summary>
	UISprite uiStar;

	//剩余显示项
	List<tagRewardItemInfor> m_listData;
	//是否正在动画
	bool m_bRun = false;
	
	UIAtlas atlasIcon1 = null;
	
	UIAtlas atlasUI1 = null;

	/// <summary>
	/// Label colors picked by item quality (0 to 4) or mercenary star level (1 to 5).
	/// </summary>
	Color NONE = new Color(1f,1f,1f);
	Color WHITE = new Color(47/255f,32/255f,24/255f);
	Color Name_GREEN = new Color(0/255f,120/255f,63/255f);
	Color Name_BLUE = new Color(0/255f,113/255f,206/255f);
	Color Name_PURPLE = new Color(97/255f,39/255f,158/255f);
	Color Name_GOLD = new Color(243/255f,72/255f,1/255f);

	
	/// <summary>
	/// Effect spawned by Run; it is destroyed and replaced each time the next entry is shown.
	/// </summary>
	GameObject objEffPerfab = null;
	
	#region 单例相关
	static ShowRewardPanel g_Instance = null;
	
	/// <summary>
	/// Creates the panel through GuiManager on first use and runs Init, so callers must reach the
	/// panel through here before ShowRewardInfo, which needs the list Init creates. If creation
	/// fails, null is returned.
	/// </summary>
	public static ShowRewardPanel GetSingel()
	{
		if( g_Instance == null ) 
		{
			GameObject obj = GuiManager.GetSingel().CreatePanelObj("ShowRewardPanel","StrechWidth");
			if( obj != null ) 
			{
				g_Instance = obj.GetComponent<ShowRewardPanel>();
				g_Instance.Init();
			}
		
		}
		return g_Instance;
	}
	
	/// <summary>
	/// Clears the static reference when Unity destroys the object, so GetSingel does not hand out a
	/// destroyed panel.
	/// </summary>
	void OnDestroy()
	{
		if( g_Instance != null )
		{
			g_Instance = null;
		}
	}
	#endregion 
	
	// Use this for initialization
	void Init ()
	{
		// The queue is created here, so ShowRewardInfo fails on an instance that skipped Init.
		m_listData = new List<tagRewardItemInfor>();
		if( atlasIcon1 == null )
		{
			atlasIcon1 = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS,"Icon1");
		}
		
		if( atlasUI1 == null )
		{
			atlasUI1 = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS,"Ui1");
		}
		
		if( m_uiSpritePic == null )
		{
			m_uiSpritePic = GuiManager.GetComponentOnParent<UISprite>(gameObject,"SpritePic");
		}
		
		if( m_uiNameAndOther == null )
		{
			m_uiNameAndOther = GuiManager.GetComponentOnParent<UILabel>(gameObject,"LabelNameAndOther");
		}
		
		if( objItemBack == null )
		{
			objItemBack = GuiManager.GetPanelObj(gameObject,"ObjectItem");
		}

		if( objRewardPanel == null )
		{
			objRewardPanel = GuiManager.GetPanelObj(gameObject,"ObjRewardPanel");
		}

		if( uiStar == null )
		{
			uiStar = GuiManager.GetComponentOnParent<UISprite>(gameObject,"StarLevel");
		}
		
		// The z offset of -700 places the popup in front of panels at depth 0.
		transform.localPosition = new Vector3(0f,0f,-700);
	}
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Uses GuiManager's teardown while it still exists and falls back to a plain Destroy
	/// otherwise. The static reference is cleared in both cases.
	/// </summary>
	public static void Destory()
	{
		if( g_Instance != null && g_Instance.gameObject != null ) 
		{
			if( GuiManager.IsExits() )
			{
				GuiManager.GetSingel().DestoryPanelObj(g_Instance.gameObject,true);
			}
			else
			{	
				GameObject.Destroy(g_Instance.gameObject);
			}
		}
		g_Instance = null;

	}
	
	/// <summary>
	/// Once a display is running, later entries are only queued. They appear one by one as
	/// OnBtnOKClick advances the queue.
	/// </summary>
	public void ShowRewardInfo(tagRewardItemInfor info)
	{
		m_listData.Add(info);
		if(!m_bRun)
		{
			// Shows the new entry at once, because nothing is on screen yet.
			Run();
		}
	}
	
	public  void Run()
	{
		
		// An empty or missing queue means everything has been shown, so the else branch tears the
		// panel down.
		if( g_Instance != null && m_listData != null && m_listData.Count > 0)
		{
			m_bRun = true;

			g_Instance.gameObject.SetActive(true);
			objRewardPanel.transform.localScale = new Vector3(0f,0f,0f);
			// The reward sound plays only for the first entry. Later entries restart the effect
			// silently.
			if( objEffPerfab == null )
			{
				objEffPerfab = EffectEntitySys.PlayObjectEff("EF_GetGoods",objRewardPanel);
				AudioManager.GetSingel().PlaySound(eAudioID.ui_GetReward,false);
			}
			else if( objEffPerfab != null )
			{
				Destroy(objEffPerfab);
				objEffPerfab = EffectEntitySys.PlayObjectEff("EF_GetGoods",objRewardPanel);
			}
			// Three chained tweens give an overshoot bounce: from 0 to 1.1 in 0.15s, down to 0.9
			// in 0.07s, then to 1.0 in 0.07s. Each next step is added as a one-shot onFinished
			// callback.
			TweenScale tween = TweenScale.Begin(objRewardPanel,0.15f,new Vector3(1.1f,1.1f,1f));
			
			EventDelegate.Callback fun1 = () =>
			{
				TweenScale tween1 = TweenScale.Begin(objRewardPanel,0.07f,new Vector3(0.9f,0.9f,1f));
				
				EventDelegate.Callback fun2 = () =>
				{
					TweenScale tween2 = TweenScale.Begin(objRewardPanel,0.07f,new Vector3(1f,1f,1f));
					
					EventDelegate.Callback fun3 = () =>
					{
					};
					EventDelegate.Add(tween2.onFinished,(fun3),true);
				};
				EventDelegate.Add(tween1.onFinished,(fun2),true);
			};
			EventDelegate.Add(tween.onFinished,fun1,true);
			
			// Only the head entry is shown. It stays in the queue until OnBtnOKClick removes it.
			tagRewardItemInfor info = m_listData[0];
			
			
			// Currency-style types use a fixed big icon from atlasUI1 and show the localized label
			// with an "x" and the amount. These branches do not set the label color, so it keeps
			// the color of the previous entry.
			if( info.itemType == eGiftPondType.E_Diamond)
			{
				objItemBack.SetActive(false);
				uiStar.gameObject.SetActive(false);
				m_uiSpritePic.atlas = atlasUI1;
				m_uiSpritePic.spriteName = "icon_BigDiamond";
				m_uiNameAndOther.text = "*<28411>*x"+info.nNum.ToString();
				m_uiSpritePic.MakePixelPerfect();
				
			}
			else if( info.itemType == eGiftPondType.E_Gold)
			{
				objItemBack.SetActive(false);
				uiStar.gameObject.SetActive(false);
				m_uiSpritePic.atlas = atlasUI1;
				m_uiSpritePic.spriteName = "icon_BigGold";
				m_uiNameAndOther.text = "*<28410>*x"+info.nNum.ToString();
				m_uiSpritePic.MakePixelPerfect();
			}
			else if( info.itemType == eGiftPondType.E_Active)
			{
				objItemBack.SetActive(false);
				uiStar.gameObject.SetActive(false);
				m_uiSpritePic.atlas = atlasUI1;
				m_uiSpritePic.spriteName = "icon_BigMove";
				m_uiNameAndOther.text = "*<28528>*x"+info.nNum.ToString();
				m_uiSpritePic.MakePixelPerfect();
				
			}
			else if( info.itemType == eGiftPondType.E_Love)
			{
				objItemBack.SetActive(false);
				uiStar.gameObject.SetActive(false);
				m_uiSpritePic.atlas = atlasUI1;
				m_uiSpritePic.spriteName = "icon_BigHeart";
				m_uiNameAndOther.text = "*<28412>*x"+info.nNum.ToString();
				m_uiSpritePic.MakePixelPerfect();
			}
			else if( info.itemType == eGiftPondType.E_Tarot)
			{
				objItemBack.SetActive(false);
				uiStar.gameObject.SetActive(false);
				m_uiSpritePic.atlas = atlasUI1;
				m_uiSpritePic.spriteName = "icon_LuckCards";
				m_uiNameAndOther.text = "*<28624>*x"+info.nNum.ToString();
				m_uiSpritePic.MakePixelPerfect();
				
			}
			else if( info.itemType == eGiftPondType.E_Equip)
			{
				objItemBack.SetActive(true);
				uiStar.gameObject.SetActive(false);
				
				
				UISprite uibk = GuiManager.GetComponentOnParent<UISprite>(objItemBack,"SpritePicBack");
				// Without the frame sprite the method returns early. The panel stays visible with
				// the scale tween already started.
				if( uibk == null) {return;}
				
				Property<eEquipDataPropert> data = DataManager.GetSingel().itfEquipDataPropert.GetProperty(info.nSid);
				// When there is no data row for nSid, the icon and text stay as the previous entry
				// left them.
				if( data != null )
				{
					if( data.ToInt(eEquipDataPropert.Quality) == 0)
					{
						uibk.spriteName = "base_frame64";
						m_uiNameAndOther.color = WHITE;
					}
					else if( data.ToInt(eEquipDataPropert.Quality) == 1)
					{
						uibk.spriteName = "base_frame63";
						m_uiNameAndOther.color = Name_GREEN;
					}
					else if( data.ToInt(eEquipDataPropert.Quality) == 2)
					{
						uibk.spriteName = "base_frame62";
						m_uiNameAndOther.color = Name_BLUE;
					}
					else if( data.ToInt(eEquipDataPropert.Quality) == 3)
					{
						uibk.spriteName = "base_frame61";
						m_uiNameAndOther.color = Name_PURPLE;
					}
					else if( data.ToInt(eEquipDataPropert.Quality) == 4)
					{
						m_uiNameAndOther.color = Name_GOLD;
						uibk.spriteName = "base_frame60";
					}
					
					
					m_uiSpritePic.atlas = atlasIcon1;
					
					m_uiSpritePic.spriteName = data.ToString(eEquipDataPropert.Icon);
					m_uiNameAndOther.text = "*<" + data.ToString(eEquipDataPropert.Name) + ">*";
					
					m_uiSpritePic.localSize.Set(120f,120f);
				}
			}
			else if( info.itemType == eGiftPondType.E_Gem)
			{
				objItemBack.SetActive(true);
				uiStar.gameObject.SetActive(false);

				
				UISprite uibk = GuiManager.GetComponentOnParent<UISprite>(objItemBack,"SpritePicBack");
				if( uibk == null) {return;}
				
				Property<eGemDataPropert> data = DataManager.GetSingel().itfGemDataPropert.GetProperty(info.nSid);
				if( data != null )
				{
					if( data.ToInt(eGemDataPropert.Quality) == 0)
					{
						uibk.spriteName = "base_frame64";
						m_uiNameAndOther.color = WHITE;
					}
					else if( data.ToInt(eGemDataPropert.Quality) == 1)
					{
						uibk.spriteName = "base_frame63";
						m_uiNameAndOther.color = Name_GREEN;
					}
					else if( data.ToInt(eGemDataPropert.Quality) == 2)
					{
						uibk.spriteName = "base_frame62";
						m_uiNameAndOther.color = Name_BLUE;
					}
					else if( data.ToInt(eGemDataPropert.Quality) == 3)
					{
						uibk.spriteName = "base_frame61";
						m_uiNameAndOther.color =Name_PURPLE;
					}
					else if( data.ToInt(eGemDataPropert.Quality) == 4)
					{
						m_uiNameAndOther.color = Name_GOLD;
						uibk.spriteName = "base_frame60";
					}

					
					// Gem icons come from atlasUI1, while equip and goods icons come from
					// atlasIcon1.
					m_uiSpritePic.atlas = atlasUI1;
					
					m_uiSpritePic.spriteName = data.ToString(eGemDataPropert.Icon);
					m_uiNameAndOther.text = "*<" + data.ToString(eGemDataPropert.Name) + ">*";
					
					m_uiSpritePic.localSize.Set(120f,120f);
				}
			}
			else if( info.itemType == eGiftPondType.E_Goods)
			{
				objItemBack.SetActive(true);
				uiStar.gameObject.SetActive(false);
				
				UISprite uibk = GuiManager.GetComponentOnParent<UISprite>(objItemBack,"SpritePicBack");
				if( uibk == null) {return;}
				
				Property<eGoodsDataPropert> data = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(info.nSid);
				if( data != null )
				{
					if( data.ToInt(eGoodsDataPropert.Quality) == 0)
					{
						uibk.spriteName = "base_frame64";
						m_uiNameAndOther.color = WHITE;
					}
					else if( data.ToInt(eGoodsDataPropert.Quality) == 1)
					{
						uibk.spriteName = "base_frame63";
						m_uiNameAndOther.color = Name_GREEN;
					}
					else if( data.ToInt(eGoodsDataPropert.Quality) == 2)
					{
						uibk.spriteName = "base_frame62";
						m_uiNameAndOther.color = Name_BLUE;
					}
					else if( data.ToInt(eGoodsDataPropert.Quality) == 3)
					{
						uibk.spriteName = "base_frame61";
						m_uiNameAndOther.color =Name_PURPLE;
					}
					else if( data.ToInt(eGoodsDataPropert.Quality) == 4)
					{
						m_uiNameAndOther.color = Name_GOLD;
						uibk.spriteName = "base_frame60";
					}

					
					m_uiSpritePic.atlas = atlasIcon1;
					m_uiSpritePic.spriteName = data.ToString(eGoodsDataPropert.Icon);
					m_uiNameAndOther.text = "*<" + data.ToString(eGoodsDataPropert.Name) + ">*";
					
					m_uiSpritePic.localSize.Set(120f,120f);
				}
			}
			else if( info.itemType == eGiftPondType.E_Mercenary)
			{
				objItemBack.SetActive(false);
				uiStar.gameObject.SetActive(true);
				Property<eNpcDataPropert> data = DataManager.GetSingel().itfNPCDataPropert.GetProperty(info.nSid);
				if( data != null )
				{
					m_uiSpritePic.atlas = atlasUI1;
					m_uiSpritePic.spriteName = data.ToString(eNpcDataPropert.Icon);
					m_uiNameAndOther.text = "*<" + data.ToString(eNpcDataPropert.Name) + ">*";
					
					m_uiSpritePic.localSize.Set(120f,120f);
					int nRare = data.ToInt(eNpcDataPropert.StarLv);
					// The width grows with the star count, for example StarLv 3 gives 90 pixels.
					// Star levels 1 to 5 also pick the name color.
					uiStar.width = 30 * nRare;

					if(nRare == 1)
					{
						m_uiNameAndOther.color = WHITE;
					}
					else if(nRare == 2)
					{
						m_uiNameAndOther.color = Name_GREEN;
					}
					else if(nRare == 3)
					{
						m_uiNameAndOther.color = Name_BLUE;
					}
					else if(nRare == 4 )
					{
						m_uiNameAndOther.color = Name_PURPLE;
					}
					else if(nRare == 5)
					{
						m_uiNameAndOther.color = Name_GOLD;
					}
				}
				// Runs even when no NPC data is found, resizing whatever sprite is currently set.
				m_uiSpritePic.MakePixelPerfect();
			}
		}
		else
		{
			Destory();
		}
	}
	
	
	/// <summary>
	/// Removes the displayed entry and shows the next one. After the last entry, Run destroys the
	/// panel.
	/// </summary>
	public void OnBtnOKClick()
	{
		if( m_listData!= null && m_listData.Count > 0)
		{
			tagRewardItemInfor info = m_listData[0];
			m_listData.Remove(info);
			Run();
		}
	}
	

}
