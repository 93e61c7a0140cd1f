/*
 * Shows the main player's depot items in pages of 50 inside a scroll view and lets the player take
 * them out one at a time or all at once. Start looks up the bag and depot systems, resolves the
 * scroll view, the row template and the scroll bar, then fills the counters and page 1. The
 * current page is kept only in the "Page" label as "n/20", which the paging buttons and the
 * single-pickup callback parse back. The pickup callbacks hide the rows that were taken, drop
 * those items from the depot list and rebuild the page.
 */
using System;
public class DepotPanel : BasePanel {
	private UnityEngine.Color NONE = new UnityEngine.Color(1f, 1f, 1f);
	private UnityEngine.Color WHITE = new UnityEngine.Color(1f, 1f, 1f);
	private UnityEngine.Color GREEN = new UnityEngine.Color(0.415f, 0.78f, 0f);
	private UnityEngine.Color BLUE = new UnityEngine.Color(0f, 0.38f, 1f);
	private UnityEngine.Color PURPLE = new UnityEngine.Color(0.403f, 0.129f, 0.976f);
	private UnityEngine.Color GOLD = new UnityEngine.Color(1f, 0.725f, 0f);
	private UnityEngine.Color YELLOW = new UnityEngine.Color(1f, 0.98f, 0.09f);	
	
	/// <summary>
	/// Rows per page; page p covers the zero-based list indices 50*(p-1) to 50*p-1.
	/// </summary>
	private const	int	CONST_PAGE_NUM	=	50;
	//滑动选择
	private	UIScorllViewEx m_uiScorllView	=	null;
	private BagEntitySys sysBag	=	null;	
	private UnityEngine.GameObject	m_objItemTemp	=	null;
	private UIScrollBar	m_uiScrollBar	=	null;
	/// <summary>
	/// The row last clicked in OnItemClick; OnTakeDownItemSuccess reads the GUID to pick up from
	/// it.
	/// </summary>
	private UnityEngine.GameObject m_objLastClickItem	=	null;
	private DepotEntitySys sysDepot	=	null;
	
	public DepotPanel()
	{
	}
	
	// Use this for initialization
	void Start () 
	{			
		sysBag = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem( eEntitySys.E_ES_BAG ) as BagEntitySys;
		// If either system is missing, Start returns before InitPanel, so the scroll view and the
		// counters are never filled.
		if (sysBag == null) return;
		sysDepot = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem( eEntitySys.E_ES_DEPOT ) as DepotEntitySys;
		if (sysDepot == null) return;
		
		InitPanel();
		RefreshTitleNumTip();
		UpdateScrollview(1);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void OnDestroy()
	{
		if(sysDepot != null)
		{
			// Clears the depot system's callbacks when the panel goes away.
			sysDepot.ClearCallBack();
		}
	}
	
	private void InitPanel()
	{
		if(m_uiScorllView == null)
		{
			m_uiScorllView = GuiManager.GetComponentOnParent<UIScorllViewEx>(gameObject, "Scroll ViewEquip");
		}
		if(m_objItemTemp == null)
		{
			m_objItemTemp = GuiManager.GetPanelObj(gameObject, "ItemTemp");
		}
		if(m_uiScrollBar == null)
		{
			m_uiScrollBar   =  GuiManager.GetComponentOnParent<UIScrollBar>(gameObject, "Scroll Bar");
		}
	}
	
	public void UpdateScrollview(int page)
	{
		UILabel LabelPage	= GuiManager.GetComponentOnParent<UILabel>( gameObject, "Page" );
		if(LabelPage == null)
		{
			return;
		}
		// The total of 20 pages is fixed in the text, and the paging buttons strip "/20" to read
		// the number back.
		LabelPage.text = page.ToString() + "/20";		
		System.Collections.Generic.List<AnyPlay.Item> listDepot = sysBag.itfItemMgr.GetListData( eItemType.Depot, false );
		m_uiScorllView.ClearAllItem();
		int nIndex = 1;
		// For page 2, minID is 51 and maxID is 100, so the loop reads the zero-based indices 50 to
		// 99 and names the rows Item1 to Item50.
		int minID	=	CONST_PAGE_NUM * page - (CONST_PAGE_NUM - 1);
		int	maxID	=	CONST_PAGE_NUM * page;
		
		if(listDepot.Count > 0)
		{
			for (int i = minID-1;i != maxID;++i)
			{
				// Returns as soon as the list runs out, so a last partial page just shows fewer
				// rows.
				if(listDepot.Count <= i)
				{
					return;
				}
				CreateItem(nIndex, m_uiScorllView, listDepot[i], m_objItemTemp);
				nIndex ++;
			}
			
			m_uiScorllView.ResetPosition();
		}
	}
	
	public void CreateItem(int nIndex, UIScorllViewEx uiUIScorllViewTemp, AnyPlay.Item child, UnityEngine.GameObject itemTemp)
	{
		// AddItemDelayEx receives the template, this callback and the row name Item{nIndex}; the
		// callback fills in the row object it is handed.
		OnItemUpdateFucAutoInit itemFunc = new OnItemUpdateFucAutoInit((UnityEngine.GameObject objItem)=>
		{			
			UISprite uispIcon = GuiManager.GetComponentOnParent<UISprite>( objItem, "SpritePic" );
			if( null == uispIcon )
			{
				return;
			}
			
			// The depot entry is looked up again by its GUID when the callback runs; if it is not
			// found, the row is left as it is.
			Depot itemDepot = sysBag.itfItemMgr.GetDepot( ((Depot)child).itfDynPropert.ToString( eDepotDynPropert.GUID ) );
			if( null == itemDepot )
			{
				return;
			}

			// The Sid and Guid labels set here are what OnItemClick and the pickup callbacks later
			// read back from the row.
			UILabel uilaSid = GuiManager.GetComponentOnParent<UILabel>( objItem, "LabelSid" );
			if( null != uilaSid )
			{
				uilaSid.text = itemDepot.itfDynPropert.ToString( eDepotDynPropert.Sid );
			}			
			
			UILabel uilaDynId = GuiManager.GetComponentOnParent<UILabel>( objItem, "LabelGuid" );			
			if( null != uilaDynId )
			{
				uilaDynId.text = itemDepot.itfDynPropert.ToString( eDepotDynPropert.GUID );
			}		
			
			UILabel uiLabelOverNum = GuiManager.GetComponentOnParent<UILabel>( objItem, "LabelOverNum" );			
			if( null != uiLabelOverNum )
			{
				uiLabelOverNum.text = itemDepot.itfDynPropert.ToString( eDepotDynPropert.OverlayNum );
			}
			
			UISprite uiSprite	=	GuiManager.GetComponentOnParent<UISprite>( objItem, "Sprite" );
			if( uiSprite == null )
			{
				return;
			}
			
			uispIcon.gameObject.SetActive( true );

			int nItemSid = itemDepot.itfDynPropert.ToInt( eDepotDynPropert.Sid );
			// eItemType.MAX means the Sid maps to no known type, and then the atlas and the frame
			// are left untouched.
			eItemType kType	=	ItemManager.GetItemTypeBySid( nItemSid );
			if( eItemType.MAX	!=	kType )
			{
				if( kType	== 	eItemType.Equip )
				{
					AnyPlay.Property<eEquipDataPropert> itemProperty = DataManager.GetSingel().itfEquipDataPropert.GetProperty( nItemSid );
					if( null != itemProperty )
					{
						// Equipment and goods icons come from the "Icon1" atlas and gems from
						// "Ui1"; if the atlas fails to load, the row stops here with its labels
						// already set.
						UIAtlas uiAtlas = ResourceManager.LoadResources<UIAtlas>( ResourceManager.STR_PATH_ATLAS, "Icon1" );
						if( null == uiAtlas )
						{
							return;
						}
						uispIcon.atlas = uiAtlas;
						uispIcon.spriteName = itemProperty.ToString( eEquipDataPropert.Icon );						
						
						// Quality 0 to 4 maps to the frames base_frame64 down to base_frame60, and
						// any other quality leaves the frame sprite unchanged.
						if( itemProperty.ToInt( eEquipDataPropert.Quality ) == 0 )
						{	
							uiSprite.spriteName = "base_frame64";								
						}
						else if( itemProperty.ToInt( eEquipDataPropert.Quality ) == 1 )
						{
							uiSprite.spriteName = "base_frame63";
						}	
						else if( itemProperty.ToInt( eEquipDataPropert.Quality ) == 2 )
						{	
							uiSprite.spriteName = "base_frame62";								
						}
						else if( itemProperty.ToInt( eEquipDataPropert.Quality ) == 3 )
						{		
							uiSprite.spriteName = "base_frame61";									
						}
						else if( itemProperty.ToInt( eEquipDataPropert.Quality ) == 4 )
						{	
							uiSprite.spriteName = "base_frame60";								
						}
					}
				}
				// Gems use the same quality-to-frame mapping as equipment, but with their own
				// atlas.
				if( kType	== 	eItemType.Gem )
				{
					AnyPlay.Property<eGemDataPropert> itemProperty	=	DataManager.GetSingel().itfGemDataPropert.GetProperty( nItemSid );
					if( null != itemProperty )
					{
						UIAtlas uiAtlas = ResourceManager.LoadResources<UIAtlas>( ResourceManager.STR_PATH_ATLAS, "Ui1" );
						if( null == uiAtlas )
						{
							return;
						}
						uispIcon.atlas = uiAtlas;
						uispIcon.spriteName = itemProperty.ToString( eGemDataPropert.Icon );
						
						if( itemProperty.ToInt( eGemDataPropert.Quality ) == 0 )
						{
							uiSprite.spriteName = "base_frame64";
						}
						else if(itemProperty.ToInt( eGemDataPropert.Quality ) == 1)
						{
							uiSprite.spriteName = "base_frame63";
						}
						else if(itemProperty.ToInt( eGemDataPropert.Quality ) == 2)
						{
							uiSprite.spriteName = "base_frame62";
						}
						else if(itemProperty.ToInt( eGemDataPropert.Quality ) == 3)
						{
							uiSprite.spriteName = "base_frame61";
						}
						else if(itemProperty.ToInt( eGemDataPropert.Quality ) == 4)
						{
							uiSprite.spriteName = "base_frame60";
						}
					}
				}
				if( kType	== 	eItemType.Goods )
				{
					AnyPlay.Property<eGoodsDataPropert> itemDataPropert	=	DataManager.GetSingel().itfGoodsDataPropert.GetProperty( nItemSid );
					if( null != itemDataPropert )
					{
						UIAtlas uiAtlas = ResourceManager.LoadResources<UIAtlas>( ResourceManager.STR_PATH_ATLAS, "Icon1" );
						if( null == uiAtlas )
						{
							return;
						}
						uispIcon.atlas = uiAtlas;
						uispIcon.spriteName = itemDataPropert.ToString( eGoodsDataPropert.Icon );
						
						if( itemDataPropert.ToInt( eGoodsDataPropert.Quality ) == 0 )
						{
							uiSprite.spriteName = "base_frame64";
						}
						else if(itemDataPropert.ToInt( eGoodsDataPropert.Quality ) == 1)
						{
							uiSprite.spriteName = "base_frame63";
						}
						else if(itemDataPropert.ToInt( eGoodsDataPropert.Quality ) == 2)
						{
							uiSprite.spriteName = "base_frame62";
						}
						else if(itemDataPropert.ToInt( eGoodsDataPropert.Quality ) == 3)
						{
							uiSprite.spriteName = "base_frame61";
						}
						else if(itemDataPropert.ToInt( eGoodsDataPropert.Quality ) == 4)
						{
							uiSprite.spriteName = "base_frame60";
						}
					}
				}
			}
		} );
		uiUIScorllViewTemp.AddItemDelayEx( itemTemp, itemFunc, "Item" + nIndex.ToString() ,null );		
	}
	
	public void OnItemClick( UnityEngine.GameObject obj )
	{
		UILabel uiLabelItemSid = GuiManager.GetComponentOnParent<UILabel>( obj, "LabelSid" );
		if( null == uiLabelItemSid )
		{
			return;
		}
		// The row's Sid label is parsed for the tip, and OnTakeDownItemSuccess is passed as the
		// tip's callback.
		TipsPanel.GetSingel().Show( int.Parse( uiLabelItemSid.text ), new OnCheckedCallBack( OnTakeDownItemSuccess ), ShowTipSourcePanelType.E_SOURCE_NONE, ShowTipPanelType.E_TIP_Depot );
		m_objLastClickItem	=	obj;
	}
	
	public void OnTakeDownItemSuccess( TipBtnType BtnType )
	{
		// Only the take-down button leads to a request, and the GUID comes from the row remembered
		// in m_objLastClickItem.
		if( TipBtnType.E_TIPBTN_TAKEDOWN == BtnType )
		{
			UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>( m_objLastClickItem, "LabelGuid" );
			if( null != uiGuid )
			{
				sysDepot.SendSinglePickup( uiGuid.text, new OnOutSingleItemCallBack( OnOutSingleItemSuccessCallBack ) );
			}
		}
	}
	
	public void OnUpBtnClick()
	{
		UILabel LabelPage	= GuiManager.GetComponentOnParent<UILabel>( gameObject, "Page" );
		if(LabelPage == null)
		{
			return;
		}
		string strpage	=	LabelPage.text.Replace( "/" + "20", string.Empty );
		int nPage	=	0;
		int.TryParse( strpage, out nPage );
		// Stepping down from page 1 reaches 0 and returns, so page 1 is the lowest page.
		nPage--;
		if( nPage	==	0)		
		{
			return;
		}
		UpdateScrollview(nPage);
	}
	
	public void OnDownBtnClick()
	{
		UILabel LabelPage	= GuiManager.GetComponentOnParent<UILabel>( gameObject, "Page" );
		if(LabelPage == null)
		{
			return;
		}
		string strPage	=	LabelPage.text.Replace( "/" + "20", string.Empty );
		int nPage	=	0;
		int.TryParse( strPage, out nPage );
		nPage++;
		System.Collections.Generic.List<AnyPlay.Item> listDepot = sysBag.itfItemMgr.GetListData( eItemType.Depot, false );
		// Integer division plus one: 120 items give 3 pages, so pressing down on page 3 wraps back
		// to page 1.
		int nMaxPage = listDepot.Count / CONST_PAGE_NUM + 1;
		if( nPage > nMaxPage )
		{
			nPage = 1;
		}
		UpdateScrollview( nPage );
	}
	
	public void OnAllOutBtnClick()
	{
		// Nothing is sent when the depot is empty.
		if(sysBag.itfItemMgr.GetListData( eItemType.Depot, false ).Count <= 0)
		{
			return;
		}	
		
		sysDepot.SendAllPickup( new OnOutAllItemCallBack( OnOutAllItemSuccessCallBack ) );		
	}
	
	public void OnOutSingleItemSuccessCallBack( System.Collections.Generic.List<string> strListGuid )
	{
		UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>( m_uiScorllView.gameObject, "Grid" );
		if(null == uiGrid)
		{
			return;
		}
		
		// Rows whose Guid label is among the returned GUIDs are hidden right away, before the page
		// is rebuilt below.
		foreach( UnityEngine.Transform child in uiGrid.gameObject.transform )
		{
			UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>( child.gameObject, "LabelGuid" );
			if( null != uiGuid )
			{
				if(strListGuid.Exists(
					(string child2 )=>
					{
						if(child2.CompareTo( uiGuid.text ) == 0)
						{
							return true;
						}
						return false;
					} ))
				{
					child.gameObject.SetActive( false );
				}
			}
		}
		
		// Each returned GUID is matched against the list from GetListData, and the first item that
		// matches is removed from that list.
		System.Collections.Generic.List<AnyPlay.Item> listDepot	=	sysBag.itfItemMgr.GetListData( eItemType.Depot, false );
		for( int i = 0; i != strListGuid.Count; ++i )
		{
			AnyPlay.Item itemx = listDepot.Find( (AnyPlay.Item child)=>
												{
													if( ((Depot)child).itfDynPropert.ToString( eDepotDynPropert.GUID ).CompareTo( strListGuid[i] ) == 0 )
													{
														return true;
													}
													return false;
												} );
			if( null != itemx )
			{
				listDepot.Remove( itemx );
			}
		}		
		
		UILabel uiLabelPage	=	GuiManager.GetComponentOnParent<UILabel>( gameObject, "Page" );
		if( null == uiLabelPage )
		{
			return;
		}
		
		// The current page number is parsed from the label and that page is rebuilt, then the
		// counters are refreshed.
		string strPage	=	uiLabelPage.text.Replace( "/" + "20", string.Empty );
		int nPage	=	0;
		int.TryParse( strPage, out nPage );	
		UpdateScrollview( nPage );
		RefreshTitleNumTip();
	}
	
	public void OnOutAllItemSuccessCallBack( System.Collections.Generic.List<string> strListGuid )
	{
		UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>( m_uiScorllView.gameObject, "Grid" );
		if( null == uiGrid)
		{
			return;
		}
		
		foreach( UnityEngine.Transform child in uiGrid.gameObject.transform )
		{
			UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>( child.gameObject, "LabelGuid" );
			if( null != uiGuid )
			{
				if(strListGuid.Exists(
					(string child2 )=>
					{
						if(child2.CompareTo( uiGuid.text ) == 0)
						{
							return true;
						}
						return false;
					} ))
				{
					child.gameObject.SetActive( false );
				}
			}
		}
		
		System.Collections.Generic.List<AnyPlay.Item> listDepot	=	sysBag.itfItemMgr.GetListData( eItemType.Depot, false );
		for( int i = 0; i != strListGuid.Count; ++i )
		{
			AnyPlay.Item itemx = listDepot.Find( (AnyPlay.Item child)=>
												{
													if( ((Depot)child).itfDynPropert.ToString( eDepotDynPropert.GUID ).CompareTo( strListGuid[i] ) == 0 )
													{
														return true;
													}
													return false;
												} );
			if( null != itemx )
			{
				listDepot.Remove( itemx );
			}
		}
		
		// After everything has been taken out, the view goes back to page 1.
		UpdateScrollview( 1 );
		RefreshTitleNumTip();
	}
	
	public void RefreshTitleNumTip()
	{
		UILabel uiLabelDepotNum = GuiManager.GetComponentOnParent<UILabel>(gameObject,"LabelDepotNum");
		if(null == uiLabelDepotNum)
		{
			return;
		}
		UILabel uiLabelBagNum	=	GuiManager.GetComponentOnParent<UILabel>(gameObject,"LabelBagNum");		
		if(null == uiLabelBagNum)
		{
			return;
		}
		
		// The depot count is shown out of 999, and the bag count, the sum of the equipment, gem
		// and goods lists, out of 240; if either label is missing, neither is updated.
		uiLabelDepotNum.text	=	sysBag.itfItemMgr.GetListData( eItemType.Depot, false ).Count.ToString() + "/999";
		uiLabelBagNum.text	=	( sysBag.itfItemMgr.GetListData( eItemType.Equip, false ).Count + 
									sysBag.itfItemMgr.GetListData( eItemType.Gem, false ).Count + 
									sysBag.itfItemMgr.GetListData( eItemType.Goods, false ).Count ).ToString() + "/240";
	}
	
	public void OnClosePanelBtnClick()
	{
		GuiManager.GetSingel().ShowPanelObj( "DepotPanel", false, true, true );
	}
}
