/*
 * Runs an equipment re-cast screen built on NGUI widgets, with two modes: choosing an item, then
 * re-rolling its random added properties. Start resolves the bag and re-cast systems, caches
 * widgets, fills the chooser list with quality 3 and 4 equipment, and asks the re-cast system for
 * the gold and diamond prices. Choosing a row fills a detail panel. ToReCastBtnClick then switches
 * to the operator panel, where up to five scroll views each list one random property slot's
 * candidates. The click handlers set sysReCast.itfReCastType to 0 (single) or 1 (all) before
 * sending. OnReceiveItemRoundPropertyChangeEvent reads that type, stores the new rolls and raises
 * bRoundScroll flags that LateUpdate turns into a timed spin-then-center animation.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AnyPlay;
using System.Linq;

public class EquipReCastNewPanel : BasePanel {
	Color NONE = new Color(1, 1, 1);
	/// <summary>
	/// Text colours that SetQuality applies to the quality label, one per quality tier, with RGB
	/// components in Unity's 0..1 range.
	/// </summary>
	Color WHITE = new Color(0.184f, 0.125f, 0.094f);
	Color Name_GREEN = new Color(0, 0.471f, 0.247f);
	Color Name_BLUE = new Color(0, 0.443f, 0.808f);
	Color Name_PURPLE = new Color(0.38f, 0.153f, 0.62f);
	Color Name_GOLD = new Color(0.953f, 0.282f, 0.004f);
	/// <summary>
	/// One-based index of the scroll view picked for a single re-cast, parsed from the clicked
	/// button's LabelId. The result handler uses it to choose which bRoundScroll_N flag to raise,
	/// and the send call receives nScrollIndex - 1.
	/// </summary>
	int nScrollIndex = 0;
	/// <summary>
	/// True while the all-properties animation runs in LateUpdate. Together with
	/// bRoundScroll_Single it makes re-choose, single re-cast, sort and close return early until
	/// the animation finishes.
	/// </summary>
	bool bRoundScroll_All = false;
	bool bRoundScroll_Single = false;
	/// <summary>
	/// Per-scroll flags for the single re-cast animation. The result handler raises only the one
	/// picked by nScrollIndex, and LateUpdate clears it when that scroll has been centered.
	/// </summary>
	bool bRoundScroll_1 = false;
	bool bRoundScroll_2 = false;
	bool bRoundScroll_3 = false;
	bool bRoundScroll_4 = false;
	bool bRoundScroll_5 = false;
	GameObject m_objPropertyScrollPanel = null;
	UIScorllViewEx scroll_1 = null;
	UIScorllViewEx scroll_2 = null;
	UIScorllViewEx scroll_3 = null;
	UIScorllViewEx scroll_4 = null;
	UIScorllViewEx scroll_5 = null;
	GameObject m_objItemTemp = null;
	/// <summary>
	/// Seconds elapsed in the current animation, built by adding Time.deltaTime each frame and
	/// reset to zero when the animation ends. The all and single animations keep separate timers.
	/// </summary>
	float m_fPlayAllReCastBeginTime = 0.0f;
	float m_fPlaySingleReCastBeginTime = 0.0f;
	BagEntitySys sysBag = null;
	EuipReCastEntitySys sysReCast = null;
	GameObject m_objSelectReCastEquipPanel = null;
	GameObject m_objReCastEquipPropertyPanel = null;
	UIScorllViewEx m_uiScorllViewEquip = null;
	GameObject m_objScrollViewItemTemp = null;
	GameObject m_objLastSelectEquipItem = null;
	GameObject m_objReCastOperatorPanel = null;
	GameObject m_objEquipToReCastFields = null;
	GameObject m_objAllReCastBtn = null;
	GameObject m_objAllReCastBtnNot = null;
	UILabel uiSingleDiamond = null;
	/// <summary>
	/// Grid row matching the single re-cast result. It is looked up again on every frame of the 4.0
	/// to 4.5 second centering window.
	/// </summary>
	GameObject m_objSingleFieldsTarget = null;
	/// <summary>
	/// Rows found for each scroll during the all-properties animation. They are cached so that each
	/// lookup (which also rewrites the row's value label) happens once per run, and they are set
	/// back to null when the 8 second timeline ends.
	/// </summary>
	GameObject m_objFieldsTarget_1 = null;
	GameObject m_objFieldsTarget_2 = null;
	GameObject m_objFieldsTarget_3 = null;
	GameObject m_objFieldsTarget_4 = null;
	GameObject m_objFieldsTarget_5 = null;
	/// <summary>
	/// Latest random property list received from the item change event. Element k belongs to
	/// scroll_(k+1), so index 0 drives scroll_1 and index 4 drives scroll_5.
	/// </summary>
	List<tagItemAddPropert> m_ListRandAllProperty = null;
	tagItemAddPropert m_SingleRandProperty = null;
	/// <summary>
	/// Grid and centering component of scroll_1, cached by InitPanel. The other four scrolls look
	/// theirs up again on each frame where they are needed.
	/// </summary>
	UIGrid objGrid1 = null;
	UICenterOnChild center1 = null;
	GameObject m_objObjPropertyInfor = null;
	/// <summary>
	/// Labels in ObjPropertyInfor showing the player's gold, diamonds, Love and Mobility values.
	/// OnReCastPanelOpenSuccess and OnAllReCastBtnClick declare a local named uiGold that hides
	/// this field and points at the all-cast button's price label instead.
	/// </summary>
	UILabel uiGold = null;
	UILabel uiDiamond = null;
	UILabel uiAiXin = null;
	UILabel uiActivity = null;
	// Use this for initialization
	void Start () {
		// Both entity systems must exist. If either lookup fails, Start returns before caching
		// widgets or subscribing to events, so the panel stays unpopulated.
		sysBag = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
		if( sysBag == null ) {
			return;
		}
		sysReCast = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_EQUI_RE_PCAST) as EuipReCastEntitySys;
		if( sysReCast == null ) {
			return;
		}
		// InitPanel must run first, because the list build, currency refresh and price callback
		// all dereference the widget references it caches.
		InitPanel();
		UpdateChoseEquipScrollView();
		RefreshRolePropertyInfor();
		// Asks the re-cast system for the prices. OnReCastPanelOpenSuccess receives the gold and
		// diamond amounts that later gate the click handlers.
		sysReCast.SendGetNeddGoldAndDiamondMsg(OnReCastPanelOpenSuccess);
		// These two subscriptions are removed in OnDestroy. The first delivers re-cast results,
		// and the second keeps the currency labels current.
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveItemRoundPropertyChangeEvent);
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack);
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Timeline of the all-properties animation: scroll N spins from N-1 to N+3 seconds, then
		// centers on its result. For example, scroll_3 spins between 2.0 and 6.0 seconds and
		// settles after 6.0, and the run ends at 8.0 seconds. This gives the five-column staggered
		// stop.
		if( bRoundScroll_All == true ) {
			m_fPlayAllReCastBeginTime += Time.deltaTime;
			if( m_fPlayAllReCastBeginTime < 4.0f ) {
				// Scroll is called every frame inside the window, so the spin keeps moving until
				// the window closes.
				scroll_1.Scroll(0.5f);
			} else if( m_fPlayAllReCastBeginTime > 4.0f ) {
				if( center1 != null ) {
					// The Count guard skips centering for slots the item does not have. For
					// example, with three rolled properties, scrolls 4 and 5 spin and are then
					// left where they stopped. Once the target is non-null, the search is not
					// repeated.
					if( m_ListRandAllProperty.Count > 0 && m_objFieldsTarget_1 == null ) {
						m_objFieldsTarget_1 = GetRoundPropertyIndexObj(m_ListRandAllProperty[0], scroll_1);
					}
					if( m_objFieldsTarget_1 != null ) {
						center1.CenterOn(m_objFieldsTarget_1.transform);
					}
				}
			}
			if( m_fPlayAllReCastBeginTime > 1.0f && m_fPlayAllReCastBeginTime < 5.0f ) {
				scroll_2.Scroll(0.5f);
			} else if( m_fPlayAllReCastBeginTime > 5.0f ) {
				// Unlike scroll_1, this scroll's grid and centering component are found again each
				// frame once its window has passed.
				UIGrid objGrid2 = GuiManager.GetComponentOnParent<UIGrid>(scroll_2.gameObject, "Grid");
				if( objGrid2 != null ) {
					UICenterOnChild center2 = objGrid2.gameObject.GetComponent<UICenterOnChild>();
					if( center2 != null ) {	
						if( m_ListRandAllProperty.Count > 1 && m_objFieldsTarget_2 == null ) {
							m_objFieldsTarget_2 = GetRoundPropertyIndexObj(m_ListRandAllProperty[1], scroll_2);
						}
						if( m_objFieldsTarget_2 != null ) {
							center2.CenterOn(m_objFieldsTarget_2.transform);
						}
					}
				}
			}
			if( m_fPlayAllReCastBeginTime > 2.0f && m_fPlayAllReCastBeginTime < 6.0f ) {
				scroll_3.Scroll(0.5f);
			} else if( m_fPlayAllReCastBeginTime > 6.0f ) {
				UIGrid objGrid3 = GuiManager.GetComponentOnParent<UIGrid>(scroll_3.gameObject, "Grid");
				if( objGrid3 != null ) {
					UICenterOnChild center3 = objGrid3.gameObject.GetComponent<UICenterOnChild>();
					if( center3 != null ) {	
						if( m_ListRandAllProperty.Count > 2 && m_objFieldsTarget_3 == null ) {
							m_objFieldsTarget_3 = GetRoundPropertyIndexObj(m_ListRandAllProperty[2], scroll_3);
						}
						if( m_objFieldsTarget_3 != null ) {
							center3.CenterOn(m_objFieldsTarget_3.transform);
						}
					}
				}
			}
			if( m_fPlayAllReCastBeginTime > 3.0f && m_fPlayAllReCastBeginTime < 7.0f ) {
				scroll_4.Scroll(0.5f);
			} else if( m_fPlayAllReCastBeginTime > 7.0f ) {
				UIGrid objGrid4 = GuiManager.GetComponentOnParent<UIGrid>(scroll_4.gameObject, "Grid");
				if( objGrid4 != null ) {
					UICenterOnChild center4 = objGrid4.gameObject.GetComponent<UICenterOnChild>();
					if( center4 != null ) {	
						if( m_ListRandAllProperty.Count > 3 && m_objFieldsTarget_4 == null ) {
							m_objFieldsTarget_4 = GetRoundPropertyIndexObj(m_ListRandAllProperty[3], scroll_4);
						}
						if( m_objFieldsTarget_4 != null ) {
							center4.CenterOn(m_objFieldsTarget_4.transform);
						}
					}
				}
			}
			if( m_fPlayAllReCastBeginTime > 4.0f && m_fPlayAllReCastBeginTime < 8.0f ) {
				scroll_5.Scroll(0.5f);
			} else if( m_fPlayAllReCastBeginTime > 8.0f ) {
				UIGrid objGrid5 = GuiManager.GetComponentOnParent<UIGrid>(scroll_5.gameObject, "Grid");
				if( objGrid5 != null ) {
					UICenterOnChild center5 = objGrid5.gameObject.GetComponent<UICenterOnChild>();
					if( center5 != null ) {	
						if( m_ListRandAllProperty.Count > 4 && m_objFieldsTarget_5 == null ) {
							m_objFieldsTarget_5 = GetRoundPropertyIndexObj(m_ListRandAllProperty[4], scroll_5);
						}
						if( m_objFieldsTarget_5 != null ) {
							center5.CenterOn(m_objFieldsTarget_5.transform);
						}
					}
				}	
			}
			// At 8 seconds the run resets its timer, flag and cached targets, and re-enables the
			// all-cast button, which the result handler had disabled.
			if( m_fPlayAllReCastBeginTime >= 8.0f ) {
				m_fPlayAllReCastBeginTime = 0.0f;
				bRoundScroll_All = false;
				UpdateAllReCastBtnState(true);
				m_objFieldsTarget_1 = null;
				m_objFieldsTarget_2 = null;
				m_objFieldsTarget_3 = null;
				m_objFieldsTarget_4 = null;
				m_objFieldsTarget_5 = null;
			}
		}
		// Single re-cast animation: only the flagged scroll spins for 4 seconds, centers on its
		// new value between 4.0 and 4.5 seconds, and after 4.5 seconds clears its flags, resets
		// the shared timer and restores the all-cast button. Each branch adds deltaTime to the
		// same timer, which assumes one flag is set at a time.
		if( bRoundScroll_Single == true ) {
			//scroll_2
			if( bRoundScroll_2 == true ) {
				m_fPlaySingleReCastBeginTime += Time.deltaTime;
				if( m_fPlaySingleReCastBeginTime < 4.0f ) {
					scroll_2.Scroll(0.5f);
				} else if( m_fPlaySingleReCastBeginTime >= 4.0f && m_fPlaySingleReCastBeginTime < 4.5f ) {
					//setting center
					UIGrid objGrid2 = GuiManager.GetComponentOnParent<UIGrid>(scroll_2.gameObject, "Grid");
					if( objGrid2 != null ) {
						UICenterOnChild center2 = objGrid2.gameObject.GetComponent<UICenterOnChild>();
						if( center2 != null ) {
							// Scroll_2 always reads element 1 of the new list, matching the
							// list-index-to-scroll mapping used when the scrolls were built.
							m_objSingleFieldsTarget = GetRoundPropertyIndexObj(m_ListRandAllProperty[1], scroll_2);
							if( m_objSingleFieldsTarget != null ) {
								center2.CenterOn(m_objSingleFieldsTarget.transform);
							}
						}
					}
				} else if( m_fPlaySingleReCastBeginTime > 4.5f ) {
					//clear state
					bRoundScroll_2 = false;
					bRoundScroll_Single = false;
					m_fPlaySingleReCastBeginTime = 0.0f;
					UpdateAllReCastBtnState(true);
				}
			}
			//scroll_3
			if( bRoundScroll_3 == true ) {
				m_fPlaySingleReCastBeginTime += Time.deltaTime;
				if( m_fPlaySingleReCastBeginTime < 4.0f ) {
					scroll_3.Scroll(0.5f);
				} else if( m_fPlaySingleReCastBeginTime >= 4.0f && m_fPlaySingleReCastBeginTime < 4.5f ) {
					//setting center
					UIGrid objGrid3 = GuiManager.GetComponentOnParent<UIGrid>(scroll_3.gameObject, "Grid");
					if( objGrid3 != null ) {
						UICenterOnChild center3 = objGrid3.gameObject.GetComponent<UICenterOnChild>();
						if( center3 != null ) {
							m_objSingleFieldsTarget = GetRoundPropertyIndexObj(m_ListRandAllProperty[2], scroll_3);
							if( m_objSingleFieldsTarget != null ) {
								center3.CenterOn(m_objSingleFieldsTarget.transform);
							}
						}
					}
				} else if( m_fPlaySingleReCastBeginTime > 4.5f ) {
					//clear state
					bRoundScroll_3 = false;
					bRoundScroll_Single = false;
					m_fPlaySingleReCastBeginTime = 0.0f;
					UpdateAllReCastBtnState(true);
				}
			}
			//scroll_4
			if( bRoundScroll_4 == true ) {
				m_fPlaySingleReCastBeginTime += Time.deltaTime;
				if( m_fPlaySingleReCastBeginTime < 4.0f ) {
					scroll_4.Scroll(0.5f);
				} else if( m_fPlaySingleReCastBeginTime >= 4.0f && m_fPlaySingleReCastBeginTime < 4.5f ) {
					//setting center
					UIGrid objGrid4 = GuiManager.GetComponentOnParent<UIGrid>(scroll_4.gameObject, "Grid");
					if( objGrid4 != null ) {
						UICenterOnChild center4 = objGrid4.gameObject.GetComponent<UICenterOnChild>();
						if( center4 != null ) {
							m_objSingleFieldsTarget = GetRoundPropertyIndexObj(m_ListRandAllProperty[3], scroll_4);
							if( m_objSingleFieldsTarget != null ) {
								center4.CenterOn(m_objSingleFieldsTarget.transform);
							}
						}
					}
				} else if( m_fPlaySingleReCastBeginTime > 4.5f ) {
					//clear state
					bRoundScroll_4 = false;
					bRoundScroll_Single = false;
					m_fPlaySingleReCastBeginTime = 0.0f;
					UpdateAllReCastBtnState(true);
				}
			}
			//scroll_5
			if( bRoundScroll_5 == true ) {
				m_fPlaySingleReCastBeginTime += Time.deltaTime;
				if( m_fPlaySingleReCastBeginTime < 4.0f ) {
					scroll_5.Scroll(0.5f);
				} else if( m_fPlaySingleReCastBeginTime >= 4.0f && m_fPlaySingleReCastBeginTime < 4.5f ) {
					//setting center
					UIGrid objGrid5 = GuiManager.GetComponentOnParent<UIGrid>(scroll_5.gameObject, "Grid");
					if( objGrid5 != null ) {
						UICenterOnChild center5 = objGrid5.gameObject.GetComponent<UICenterOnChild>();
						if( center5 != null ) {
							m_objSingleFieldsTarget = GetRoundPropertyIndexObj(m_ListRandAllProperty[4], scroll_5);
							if( m_objSingleFieldsTarget != null ) {
								center5.CenterOn(m_objSingleFieldsTarget.transform);
							}
						}
					}
				} else if( m_fPlaySingleReCastBeginTime > 4.5f ) {
					//clear state
					bRoundScroll_5 = false;
					bRoundScroll_Single = false;
					m_fPlaySingleReCastBeginTime = 0.0f;
					UpdateAllReCastBtnState(true);
				}
			}
			//scroll_1
			if( bRoundScroll_1 == true ) {
				m_fPlaySingleReCastBeginTime += Time.deltaTime;
				if( m_fPlaySingleReCastBeginTime < 4.0f ) {
					scroll_1.Scroll(0.5f);
				} else if( m_fPlaySingleReCastBeginTime >= 4.0f && m_fPlaySingleReCastBeginTime < 4.5f ) {
					//setting center
					if( objGrid1 != null && center1 != null ) {
						m_objSingleFieldsTarget = GetRoundPropertyIndexObj(m_ListRandAllProperty[0], scroll_1);
						if( m_objSingleFieldsTarget != null ) {
							center1.CenterOn(m_objSingleFieldsTarget.transform);
						}
					}
				} else if( m_fPlaySingleReCastBeginTime > 4.5f ) {
					//clear state
					bRoundScroll_1 = false;
					bRoundScroll_Single = false;
					m_fPlaySingleReCastBeginTime = 0.0f;
					UpdateAllReCastBtnState(true);
				}
			}
		}
	}

	public void OnDestroy() {
		// Unsubscribes only while the event manager instance exists. StopAllCoroutines cancels a
		// pending WaitCreatReCastScroll so that it cannot touch destroyed widgets.
		if( EventServerMgr.IsExits() ) {
			EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveItemRoundPropertyChangeEvent);
			EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack);
		}
		StopAllCoroutines ();
	}

	/// <summary>
	/// Price callback. Gold is written to both the enabled and the disabled all-cast button, so the
	/// price shows whichever one is active. Diamond goes into uiSingleDiamond, which
	/// CreatReCastScroll copies into each single-cast button and OnPropertyFieldsReCastBtnClick
	/// compares against the player's diamonds.
	/// </summary>
	public void OnReCastPanelOpenSuccess( int Gold, int Diamond ) {
		UILabel uiGold = GuiManager.GetComponentOnParent<UILabel>(m_objAllReCastBtn, "LabelGold");
		UILabel uiGoldNot = GuiManager.GetComponentOnParent<UILabel>(m_objAllReCastBtnNot, "LabelGold");
		if( uiGold != null && uiGoldNot != null ) {
			uiGold.text = Gold.ToString();
			// The single-cast price label is looked up again here if InitPanel did not find it.
			if( uiSingleDiamond == null ) {
				uiSingleDiamond = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelSingleDiamond");
			}
			uiSingleDiamond.text = Diamond.ToString();
			uiGoldNot.text = Gold.ToString();
		}
	}

	//初始化Panel界面
	public void InitPanel() {
		// Every lookup is guarded by a null check, so calling this again reuses the cached
		// references. The order matters: each parent object (the property scroll panel, scroll_1
		// and its grid, the chooser panel, and ObjPropertyInfor) must be found before the children
		// searched beneath it.
		if( m_objPropertyScrollPanel == null ) {
			m_objPropertyScrollPanel = GuiManager.GetPanelObj(this.gameObject, "PropertyScrollPanel");
		}
		if( scroll_1 == null ) {
			scroll_1 = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objPropertyScrollPanel, "ScrollView1");
		}
		if( objGrid1 == null ) {
			objGrid1 = GuiManager.GetComponentOnParent<UIGrid>(scroll_1.gameObject, "Grid");
		}
		if( center1 == null ) {
			center1 = objGrid1.gameObject.GetComponent<UICenterOnChild>();
		}
		if( scroll_2 == null ) {
			scroll_2 = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objPropertyScrollPanel, "ScrollView2");
		}
		if( scroll_3 == null ) {
			scroll_3 = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objPropertyScrollPanel, "ScrollView3");
		}
		if( scroll_4 == null ) {
			scroll_4 = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objPropertyScrollPanel, "ScrollView4");
		}
		if( scroll_5 == null ) {
			scroll_5 = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objPropertyScrollPanel, "ScrollView5");
		}
		if( m_objItemTemp == null ) {
			m_objItemTemp = GuiManager.GetPanelObj(m_objPropertyScrollPanel, "ItemTemp");
		}
		if( m_objSelectReCastEquipPanel == null ) {
			m_objSelectReCastEquipPanel = GuiManager.GetPanelObj(this.gameObject, "ChoseReCastPanel");
		}
		if( m_objReCastEquipPropertyPanel == null ) {
			m_objReCastEquipPropertyPanel = GuiManager.GetPanelObj(m_objSelectReCastEquipPanel, "ReCastEquipPropertyPanel");
		}
		if( m_uiScorllViewEquip == null ) {
			m_uiScorllViewEquip = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objSelectReCastEquipPanel, "Scroll ViewEquip");
		}
		if( m_objScrollViewItemTemp == null ) {
			m_objScrollViewItemTemp = GuiManager.GetPanelObj(m_objSelectReCastEquipPanel, "BagInforItemTemp");
		}
		if( m_objReCastOperatorPanel == null ) {
			m_objReCastOperatorPanel = GuiManager.GetPanelObj(this.gameObject, "ReCastOperatorPanel");
		}
		if( m_objEquipToReCastFields == null ) {
			m_objEquipToReCastFields = GuiManager.GetPanelObj(this.gameObject, "EquipToReCastFields");
		}
		if( m_objAllReCastBtn == null ) {
			m_objAllReCastBtn = GuiManager.GetPanelObj(this.gameObject, "ButtonAllCast");
		}
		if( m_objAllReCastBtnNot == null ) {
			m_objAllReCastBtnNot = GuiManager.GetPanelObj(this.gameObject, "ButtonAllCastNot");
		}
		if( uiSingleDiamond == null ) {
			uiSingleDiamond = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelSingleDiamond");
		}
		if( m_objObjPropertyInfor == null ) {
			m_objObjPropertyInfor = GuiManager.GetPanelObj(this.gameObject, "ObjPropertyInfor");
		}
		if( uiGold == null ) {
			uiGold = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelGold");
		}
		if( uiDiamond == null ) {
			uiDiamond = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelDiamond");
		}
		if( uiAiXin == null ) {
			uiAiXin = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelAiXin");
		}
		if( uiActivity == null ) {
			uiActivity = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelActivity");
		}
	}

	public void RefreshRolePropertyInfor() {
		// Values are read as strings by property key. Love and Mobility are shown over fixed
		// denominators, for example a Love value of 35 displays as "35/999".
		uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");
		uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
		uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/" + "999";
		uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/" + "20";
	}

	private void OnMainPlayerPropertyChangedCallBack(tagBaseEvent baseEvent) {
		// Ignores events that are not entity property changes, changes on other entities, and
		// changes to properties this panel does not display.
		tagEntityDynPropertChange changeData = baseEvent as tagEntityDynPropertChange;
		if( changeData == null ) {
			return;
		}
		Player objPlayer = Global.GetSingel().itfMianPlayer;
		if( changeData.entityTarget == objPlayer ) {
			if( changeData.eType.Equals(ePlayerDynPropert.Gold) ||
			    changeData.eType.Equals(ePlayerDynPropert.Diamond) ||
			    changeData.eType.Equals(ePlayerDynPropert.Love) ||
			    changeData.eType.Equals(ePlayerDynPropert.Mobility) ) {
				RefreshRolePropertyInfor();
			}
		}
	}

	//监听数据更改
	public void OnReceiveItemRoundPropertyChangeEvent(tagBaseEvent baseEvent) {
		// Reacts only to a random property list change on equipment of the main player. The mode
		// set by the click handler decides which animation starts.
		tagEntityItemDynPropertChange changeData = baseEvent as tagEntityItemDynPropertChange;
		if( changeData == null ) {
			return;
		}
		if( changeData.entityTarget.itfMianPlayer == true && changeData.itemType == eItemType.Equip && 
		   changeData.ePptType.Equals(eEquipDynPropert.RandPropertList) ) {
			// Mode 0 is a single re-cast. The whole new list replaces the stored one, but only the
			// scroll at nScrollIndex is animated.
			if( sysReCast.itfReCastType == 0 ) {
				//单次属性刷新
				if( m_SingleRandProperty == null ) {
					m_SingleRandProperty = new tagItemAddPropert();
				}
				// The event payload is cast directly to a property list, so its newVal must be of
				// that type for this event and property.
				m_ListRandAllProperty = (List<tagItemAddPropert>)changeData.newVal;
				if( nScrollIndex == 1 ) {
					bRoundScroll_1 = true;
				} else if( nScrollIndex == 2 ) {
					bRoundScroll_2 = true;
				} else if( nScrollIndex == 3 ) {
					bRoundScroll_3 = true;
				} else if( nScrollIndex == 4 ) {
					bRoundScroll_4 = true;
				} else if( nScrollIndex == 5 ) {
					bRoundScroll_5 = true;
				}
				bRoundScroll_Single = true;
			} else if( sysReCast.itfReCastType == 1 ) {
				// Mode 1 is an all re-cast. The incoming list replaces the stored one wholesale,
				// and the animation starts only if it is not already running.
				if( m_ListRandAllProperty == null ) {
					m_ListRandAllProperty = new List<tagItemAddPropert>();
				}
				//全部属性刷新
				m_ListRandAllProperty = (List<tagItemAddPropert>)changeData.newVal;
				if( bRoundScroll_All == false ) {
					bRoundScroll_All = true;
				}
			}
			// The all-cast button is swapped for its disabled variant while an animation plays,
			// and LateUpdate swaps it back at the end. Resetting the mode to -1 means a later
			// change event without a preceding click starts no animation.
			UpdateAllReCastBtnState(false);
			sysReCast.itfReCastType = -1;
		}
	}

	//获取刷新的属性的对象
	public GameObject GetRoundPropertyIndexObj( tagItemAddPropert roundProperty, UIScorllViewEx scroll ) {
		// Searches the scroll's grid for the row whose hidden LabelName holds the rolled
		// property's internal name, as written by CreatReCastScroll. It writes the new value into
		// that row and returns it, or returns null when nothing matches.
		if( roundProperty == null ) {
			return null;
		}
		GameObject objGrid = GuiManager.GetPanelObj(scroll.gameObject, "Grid");
		if( objGrid == null ) {
			return null;
		}
		foreach(Transform child in objGrid.transform) {
			UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelName");
			// The search ends with null at the first child without a LabelName instead of moving
			// on to the next child.
			if( uiLabelName == null ) {
				return null;
			}
			if( uiLabelName.text.CompareTo(roundProperty.strPptName) == 0 ) {
				UILabel uiLabelProtyValue = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelProtyValue");
				if( uiLabelProtyValue != null ) {
					// Formatting by style: style 0 truncates to an integer (12.7 shows "+12"),
					// style 1 shows a percent (0.0534 shows "+5.34%"), and style -1 applies
					// ChangeHpVal to the percent value (3.25 becomes 325, then 25, and shows
					// "+25.00%").
					if( GetPropertViewStly(roundProperty.strPptName) == 0 ) {
						uiLabelProtyValue.text = "+" + ((int)roundProperty.fVal).ToString();
					} else if( GetPropertViewStly(roundProperty.strPptName) == 1 ) {
						uiLabelProtyValue.text = "+" + (roundProperty.fVal * 100).ToString("#0.00") + "%";
					} else if( GetPropertViewStly(roundProperty.strPptName) == -1 ) {
						uiLabelProtyValue.text = "+" + (ChangeHpVal(roundProperty.fVal * 100)).ToString("#0.00") + "%";
					}
				}
				return child.gameObject;
			}
		}
		return null;
	}

	//更新装备更改栏目
	private void UpdateChoseEquipScrollView() {
		// Rebuilds the chooser list. All entries of the list fetched with true come first, in
		// order, followed by the list fetched with false in reverse order. For example, [A,B] and
		// [C,D,E] give rows A, B, E, D, C, less any that CreateItem rejects.
		List<Item> equesItemData = sysBag.itfItemMgr.GetListData(eItemType.Equip, true);
		List<Item> unEquesItemData = sysBag.itfItemMgr.GetListData(eItemType.Equip, false);
		m_uiScorllViewEquip.ClearAllItem();
		if( equesItemData.Count > 0 ) {
			int nEquipComponentCount = 1;
			int i = 0;
			while(i != equesItemData.Count) {
				if( CreateItem(nEquipComponentCount, m_uiScorllViewEquip, equesItemData[i], m_objScrollViewItemTemp) ) {
					nEquipComponentCount++;
				}
				// The second list is appended once, at the last iteration over the first list, and
				// its counter continues from the first list's count. When the first list is empty,
				// the else branch adds the second list alone.
				if( i == equesItemData.Count - 1 ) {
					int nCurrentEquipComonentCount = nEquipComponentCount;
					for(int j = unEquesItemData.Count - 1 ; j >= 0 ; j--) {
						if( CreateItem(nCurrentEquipComonentCount, m_uiScorllViewEquip, unEquesItemData[j], m_objScrollViewItemTemp) ) {
							nCurrentEquipComonentCount++;
						}
					}
				}
				i++;
			}
		} else {
			int nEquipComponentCount = 1;
			for(int j = unEquesItemData.Count - 1 ; j >= 0 ; j--) {
				if( CreateItem(nEquipComponentCount, m_uiScorllViewEquip, unEquesItemData[j], m_objScrollViewItemTemp) ) {
					nEquipComponentCount++;
				}
			}
		}
	}

	private bool CreateItem(int nIndex, UIScorllViewEx uiUIScorllViewTemp, Item child, GameObject itemTemp) {	
		// Accepts only equipment whose Quality is 3 or 4 and returns false for anything else. The
		// caller then leaves its row counter unchanged. The cast to Equip assumes every bag item
		// passed in is equipment.
		int nEquipmentClass = ((Equip)child).itfDataPropert.ToInt(eEquipDataPropert.Quality);
		if( nEquipmentClass != 4 && nEquipmentClass != 3 ) {
			return false;
		}
		// The row is filled later by AddItemDelayEx through this delegate, which captures child.
		// Sid and GUID labels are written first. The item is then fetched again from the bag by
		// that GUID for its icon and frame, so a GUID not found in the bag leaves only the two
		// labels set.
		OnItemUpdateFucAutoInit itemProcessGoods = delegate(GameObject objItem) {		
			UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
			if( uiLabelSid != null) {
				uiLabelSid.text = ((Equip)child).itfDataPropert.ToString(eEquipDataPropert.Index);
			}
			UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
			if( uiLabelGuid != null) {
				uiLabelGuid.text = ((Equip)child).itfDynPropert.ToString(eEquipDynPropert.GUID);
			}
			//物品图标
			UISprite uiSpritePic = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpritePic");
			if( uiSpritePic == null ) {
				return;
			}
			//物品品质
			UISprite uiSpriteQuality = GuiManager.GetComponentOnParent<UISprite>(objItem, "Sprite");
			if( uiSpriteQuality == null ) {
				return;
			}
			//GUID
			UILabel uiLabelGUID = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
			if( uiLabelGUID == null ) {
				return;
			}
			//物品
			Item objItemChild = sysBag.itfItemMgr.GetItem(uiLabelGUID.text);
			if( objItemChild == null ) {
				return;
			}
			//物品图标
			uiSpritePic.gameObject.SetActive(true);
			uiSpritePic.spriteName = ((Equip)objItemChild).itfDataPropert.ToString(eEquipDataPropert.Icon);
			//物品品质
			if( ((Equip)objItemChild).itfDataPropert.ToInt(eEquipDataPropert.Quality) == 0 ) {
				uiSpriteQuality.spriteName = "base_frame64";
			} else if( ((Equip)objItemChild).itfDataPropert.ToInt(eEquipDataPropert.Quality) == 1 ) {
				uiSpriteQuality.spriteName = "base_frame63";
			} else if( ((Equip)objItemChild).itfDataPropert.ToInt(eEquipDataPropert.Quality) == 2 ) {
				uiSpriteQuality.spriteName = "base_frame62";
			} else if( ((Equip)objItemChild).itfDataPropert.ToInt(eEquipDataPropert.Quality) == 3 ) {
				uiSpriteQuality.spriteName = "base_frame61";
			} else if( ((Equip)objItemChild).itfDataPropert.ToInt(eEquipDataPropert.Quality) == 4 ) {
				uiSpriteQuality.spriteName = "base_frame60";
			}
			//设置穿戴状态
			GameObject spriteQuipTip = GuiManager.GetPanelObj(objItem, "SpriteQuipTip");
			if( spriteQuipTip != null ) {
				//已经装备
				if( sysBag.itfItemMgr.IsUseEquip(uiLabelGUID.text) == true ) {
					spriteQuipTip.SetActive(true);
				}
			}
		};
		uiUIScorllViewTemp.AddItemDelayEx(itemTemp, itemProcessGoods, "DefaultItem", null);
		return true;
	}

	//装备被选中
	public void OnEquipItemClick(GameObject objItem) {
		// The row's hidden GUID label identifies the item, so rows whose GUID is no longer in the
		// bag are ignored.
		UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
		if( uiLabelGuid == null ) {
			return;
		}
		Item itemSelect = sysBag.itfItemMgr.GetItem(uiLabelGuid.text);
		if( itemSelect == null ) {
			return;
		}
		//上次选中
		if( m_objLastSelectEquipItem != null ) {
			GameObject goutSideLight = GuiManager.GetPanelObj(m_objLastSelectEquipItem, "SpriteChooseLight");
			if( goutSideLight != null ) {
				goutSideLight.SetActive(false);
			}
		}
		//本次选中
		GameObject goutSideLightCurrent = GuiManager.GetPanelObj(objItem, "SpriteChooseLight");
		if( goutSideLightCurrent != null ) {
			goutSideLightCurrent.SetActive(true);
		}
		UpdatePropertyPanel(m_objReCastEquipPropertyPanel, (Equip)itemSelect);
		// The remembered row is read later by ToReCastBtnClick, WaitCreatReCastScroll,
		// UpdateToReCastArea and OnReChoiceBtnClick, which all take its Sid, GUID and icon from
		// it.
		m_objLastSelectEquipItem = objItem;
	}

	//准备去洗练
	public void ToReCastBtnClick() {
		// Switches from the chooser to the operator panel. The all-cast button stays disabled
		// until WaitCreatReCastScroll has filled the scrolls.
		m_objSelectReCastEquipPanel.SetActive(false);
		m_objReCastOperatorPanel.SetActive(true);
		UpdateAllReCastBtnState(false);
		UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectEquipItem, "LabelGuid");
		if( uiLabelGuid != null ) {
			// The GUID stored on the re-cast system is the target of later re-cast messages.
			// UpdateToReCastArea(true) copies it into the target slot.
			sysReCast.itfReCastEquuiGuid = uiLabelGuid.text;
		}
		UpdateToReCastArea(true);
		scroll_1.ClearAllItem();
		scroll_2.ClearAllItem();
		scroll_3.ClearAllItem();
		scroll_4.ClearAllItem();
		scroll_5.ClearAllItem();
		// Scrolls are emptied first, and the coroutine rebuilds them one frame later.
		StartCoroutine (WaitCreatReCastScroll ());
	}

	//更新属性面板
	private void UpdatePropertyPanel(GameObject panel,Equip item) {
		// Static data such as icon, name, type and level comes from the equipment data table keyed
		// by the item's Index. Per-item values such as casting level, property lists and combat
		// come from the item's dynamic properties.
		if( !panel.activeInHierarchy ) {
			panel.SetActive(true);
		}
		Property<eEquipDataPropert> peroptyEquipData = DataManager.GetSingel().itfEquipDataPropert.GetProperty(item.itfDataPropert.ToInt(eEquipDataPropert.Index));
		UISprite spritePic = GuiManager.GetComponentOnParent<UISprite>(panel, "SpritePic");
		if( spritePic != null ) {
			spritePic.spriteName = peroptyEquipData.ToString(eEquipDataPropert.Icon);
		}
		UISprite spriteBackPic = GuiManager.GetComponentOnParent<UISprite>(panel, "SpriteItemBack");
		if( spriteBackPic != null ) {
			if( item.itfDataPropert.ToInt(eEquipDataPropert.Quality) == 0 ) {
				spriteBackPic.spriteName = "base_frame64";
			} else if( item.itfDataPropert.ToInt(eEquipDataPropert.Quality) == 1 ) {
				spriteBackPic.spriteName = "base_frame63";
			} else if( item.itfDataPropert.ToInt(eEquipDataPropert.Quality) == 2 ) {
				spriteBackPic.spriteName = "base_frame62";
			} else if( item.itfDataPropert.ToInt(eEquipDataPropert.Quality) == 3 ) {
				spriteBackPic.spriteName = "base_frame61";
			} else if( item.itfDataPropert.ToInt(eEquipDataPropert.Quality) == 4 ) {
				spriteBackPic.spriteName = "base_frame60";
			}
		}
		//名称
		UILabel uiLabelNameAndOther = GuiManager.GetComponentOnParent<UILabel>(panel, "LabelNameAndOther");
		if( uiLabelNameAndOther != null ) {
			int nName = peroptyEquipData.ToInt(eEquipDataPropert.Name);
			uiLabelNameAndOther.text = "*<" + nName.ToString() + ">*";
		}
		//强化次数
		uiLabelNameAndOther.text = (item.itfDynPropert.ToInt(eEquipDynPropert.CastingLevel) > 0) ? (uiLabelNameAndOther.text + "+" + item.itfDynPropert.ToString(eEquipDynPropert.CastingLevel)) : uiLabelNameAndOther.text;
		//物品类型
		UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(panel, "LabelType");
		if( uiLabelType != null ) {
			int nType = peroptyEquipData.ToInt(eEquipDataPropert.EquipType);
			if( nType == 0 ) {
				uiLabelType.text = "*<28043>*";
			} else if( nType == 1 ) {
				uiLabelType.text = "*<28044>*";
			} else if( nType == 2 ) {
				uiLabelType.text = "*<28045>*";
			} else if( nType == 3 ) {
				uiLabelType.text = "*<28046>*";
			} else if( nType == 4 ) {
				uiLabelType.text = "*<28047>*";
			} else if( nType == 5 ) {
				uiLabelType.text = "*<28048>*";
			} else if( nType == 6 ) {
				uiLabelType.text = "*<28049>*";
			} else if( nType == 7 ) {
				uiLabelType.text = "*<28050>*";
			}
		}
		//锻冶类型
		int nForgingType = peroptyEquipData.ToInt(eEquipDataPropert.NeedEntityProfession);
		// The profession requirement is appended to the type label after a slash. Values other
		// than 0 to 4 and 10 append nothing.
		if (nForgingType == 0) {
			uiLabelType.text += "/*<28231>*";
		} else if (nForgingType == 1) {
			uiLabelType.text += "/*<28232>*";
		} else if (nForgingType == 2) {
			uiLabelType.text += "/*<28233>*";
		} else if (nForgingType == 3) {
			uiLabelType.text += "/*<28234>*";
		} else if (nForgingType == 4) {
			uiLabelType.text += "/*<28235>*";
		} else if (nForgingType == 10) {
			uiLabelType.text += "/*<28230>*";
		}
		//绑定状态
		UILabel uiLabelBand = GuiManager.GetComponentOnParent<UILabel>(panel, "LabelBond");
		// The item counts as bound only when IsBind equals exactly 1.
		bool bIsBand = (peroptyEquipData.ToInt(eEquipDataPropert.IsBind) - 1) == 0 ? true : false;
		uiLabelBand.text = bIsBand ? "*<28060>*" : "*<28061>*";
		uiLabelBand.effectColor = new Color(0.000f, 0.000f, 0.000f);
		uiLabelBand.gameObject.SetActive(true);
		//物品等级
		UILabel uiLabelLv = GuiManager.GetComponentOnParent<UILabel>(panel, "LabelLv");
		if( uiLabelLv != null ) {
			uiLabelLv.gameObject.SetActive(true);
			uiLabelLv.text = "Lv" + peroptyEquipData.ToString(eEquipDataPropert.NeedLevel);
		}
		//物品品质
		UILabel uiLabelQuality = GuiManager.GetComponentOnParent<UILabel>(panel, "LabelQuality");
		if( uiLabelQuality != null ) {
			SetQuality(uiLabelQuality, (eItemQuality)peroptyEquipData.ToInt(eEquipDataPropert.Quality));
		}
		//设置主属性信息
		SetEquipMainProperty(item, panel);
		//设置宝石和镶嵌孔信息
		SetEquipGemMosaicProperty(item, panel);
		//设置随机属性
		SetEquipRandProperty(item, panel);
		//设置变身信息
		SetEquipTrsformProperty(item, panel);
		//战斗力
		SetEquipBattleVal(item, panel);
	}

	//设置装备主属性（左第一个倒计时进度条下面信息）
	private void SetEquipMainProperty(Item item, GameObject objShowPanel) {
		// Compares the base main property list with the current list entry by entry. Entries of
		// the current list index into the base list, so the base list must be at least as long.
		// Two label slots exist, and the loop stops at the first missing label.
		GameObject equipFirstAreaTip = GuiManager.GetPanelObj(objShowPanel, "MainPropertyTip");
		if( equipFirstAreaTip == null ) {
			return;
		}
		//附加属性
		List<tagItemAddPropert> property = ((Equip)item).itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.BaseMianPropertList);
		if( property == null ) {
			equipFirstAreaTip.SetActive(false);
			return;
		}
		//洗练后属性（必须大于等于洗练前结果）
		List<tagItemAddPropert> propertAfter = ((Equip)item).itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.MianPropertList);
		if( propertAfter == null ) {
			equipFirstAreaTip.SetActive(false);
			return;
		}
		//隐藏属性
		for(int i = 0 ; i != 2 ; i++) {
			UILabel uiLabelEquipFirstAreaT = GuiManager.GetComponentOnParent<UILabel>(equipFirstAreaTip, "LabeEquipFirstAreaT" + (i + 1).ToString());
			if( uiLabelEquipFirstAreaT == null ) {
				return;
			}
			uiLabelEquipFirstAreaT.gameObject.SetActive(false);
		}
		//显示属性
		for(int i = 0 ; i != propertAfter.Count ; i++) {
			UILabel uiLabelEquipFirstAreaT = GuiManager.GetComponentOnParent<UILabel>(equipFirstAreaTip, "LabeEquipFirstAreaT" + (i + 1).ToString());
			if( uiLabelEquipFirstAreaT == null ) {
				return;
			}
			uiLabelEquipFirstAreaT.gameObject.SetActive(true);
			string strTextShow = string.Empty;
			// Integer style shows the base value plus the truncated difference, floored at 1. For
			// example, base 100.0 against current 100.4 gives 100 - 100 = 0, which is raised to 1
			// and shown as "100(+1)". Percent style shows base 0.05 against 0.075 as
			// "5.00%(+2.50%)".
			if( ItemManager.GetPropertViewStly(property[i].strPptName, propertAfter[i].eStly) == 0 ) {
				if( propertAfter[i].fVal != property[i].fVal ) {
					int nIcr = (int)propertAfter[i].fVal - (int)property[i].fVal;
					nIcr = nIcr < 1 ? 1 : nIcr;
					strTextShow = ((int)property[i].fVal).ToString() + "(+" + nIcr.ToString() + ")";
				} else {
					strTextShow = ((int)property[i].fVal).ToString();
				}
			} else {
				if( propertAfter[i].fVal != property[i].fVal ) {
					strTextShow = (property[i].fVal * 100).ToString("#0.00") + "%(+" + 
					((propertAfter[i].fVal - property[i].fVal) * 100).ToString("#0.00") +
					"%)";
				} else {
					strTextShow = (property[i].fVal * 100).ToString("#0.00") + "%";
				}
			}
			uiLabelEquipFirstAreaT.text = "*<" + ItemManager.GetPropertLanguageId(propertAfter[i].strPptName).ToString() + ">*" + strTextShow;
		}
	}

	//宝石灵魂和镶嵌孔信息（左第二个倒计时进度条下面信息）
	private void SetEquipGemMosaicProperty(Item item, GameObject objShowPanel) {
		// Gem IDs come from the item, and the hole count from its template. All three slots are
		// hidden first, then one slot is shown per hole. The stat shown for a filled hole depends
		// on the equipment class group (0 and 1, 2 and 7, or 3 to 6) combined with the gem's type.
		List<int> intGemSouldGuidVal = ((Equip)item).itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);
		//那个UIGrid对象
		GameObject equipDiamondAreaTip = GuiManager.GetPanelObj(objShowPanel, "EquipDiamondAreaTip");
		if( equipDiamondAreaTip == null ) {
			return;
		}
		int nEquipClass = ((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.EquipType);
		int nGemHoleNum = ((Equip)item).itfDataPropert.ToVal<int>(eEquipDataPropert.MosaicHoleNum);
		//隐藏属性
		for(int i = 0 ; i != 3 ; i++) {
			UILabel uiLabelEquipDiamondT = GuiManager.GetComponentOnParent<UILabel>(equipDiamondAreaTip, "LabelEquipDiamondT" + (i + 1).ToString());
			if( uiLabelEquipDiamondT != null ) {
				uiLabelEquipDiamondT.gameObject.SetActive(false);
			}
			UISprite uiSpriteDiamond = GuiManager.GetComponentOnParent<UISprite>(equipDiamondAreaTip, "SpriteDiamond" + (i+ 1).ToString());
			if( uiSpriteDiamond != null ) {
				uiSpriteDiamond.gameObject.SetActive(false);
			}
			UISprite uiSpriteGemPic = GuiManager.GetComponentOnParent<UISprite>(equipDiamondAreaTip, "SpriteGemPic" + (i + 1).ToString());
			if( uiSpriteGemPic != null ) {
				uiSpriteGemPic.gameObject.SetActive(false);
			}
		}
		//显示出来
		for(int i = 0 ; i != nGemHoleNum ; i++) {
			//镶嵌孔
			UILabel uiLabelEquipDiamondT = GuiManager.GetComponentOnParent<UILabel>(equipDiamondAreaTip, "LabelEquipDiamondT" + (i + 1).ToString());
			if( uiLabelEquipDiamondT == null ) {
				return;
			}
			//宝石图标
			UISprite uiSpriteDiamond = GuiManager.GetComponentOnParent<UISprite>(equipDiamondAreaTip, "SpriteDiamond" + (i+ 1).ToString());
			//宝石图参
			UISprite uiSpriteGemPic = GuiManager.GetComponentOnParent<UISprite>(equipDiamondAreaTip, "SpriteGemPic" + (i + 1).ToString());
			if( uiSpriteGemPic != null ) {
				uiSpriteGemPic.gameObject.SetActive(true);
			}
			uiLabelEquipDiamondT.gameObject.SetActive(true);
			//镶嵌
			if( intGemSouldGuidVal != null && intGemSouldGuidVal.Count > 0 ) {
				if( i < intGemSouldGuidVal.Count ) {
					Property<eGemDataPropert> property = DataManager.GetSingel().itfGemDataPropert.GetProperty(intGemSouldGuidVal[i]);
					if( property != null ) {
						uiSpriteDiamond.spriteName = property.ToString(eGemDataPropert.Icon);
						if( uiSpriteDiamond != null ) {
							uiSpriteDiamond.gameObject.SetActive(true);
						}
						int nFunctionType = property.ToInt(eGemDataPropert.GemType);
						if( nEquipClass == 0 || nEquipClass == 1 ) {
							if( nFunctionType == 0 ) {
								uiLabelEquipDiamondT.text = "*<40015>*+" + (property.ToFloat(eGemDataPropert.Restore) * 100).ToString("#0.00") + "%";
							} else if( nFunctionType == 1 ) {
								uiLabelEquipDiamondT.text = "*<40005>*+" + property.ToInt(eGemDataPropert.PhysicalAttacks).ToString();
							} else if( nFunctionType == 2 ) {
								uiLabelEquipDiamondT.text = "*<40006>*+" + property.ToInt(eGemDataPropert.MagicAttack).ToString();
							} else if( nFunctionType == 3 ) {
								uiLabelEquipDiamondT.text = "*<40016>*+" + (property.ToFloat(eGemDataPropert.Critical) * 100).ToString("#0.00") + "%";
							} else if( nFunctionType == 4 ) {
								uiLabelEquipDiamondT.text = "*<40014>*+" + (property.ToFloat(eGemDataPropert.HitRate) * 100).ToString("#0.00") + "%";
							}
						} else if( nEquipClass == 2 || nEquipClass == 7 ) {
							if( nFunctionType == 0 ) {
								uiLabelEquipDiamondT.text = "*<40012>*+" + (property.ToFloat(eGemDataPropert.Evade) * 100).ToString("#0.00") + "%";
							} else if( nFunctionType == 1 ) {
								uiLabelEquipDiamondT.text = "*<40018>*+" + (property.ToFloat(eGemDataPropert.BlockRate) * 100).ToString("#0.00") + "%";
							} else if( nFunctionType == 2 ) {
								uiLabelEquipDiamondT.text = "*<40013>*+" + (property.ToFloat(eGemDataPropert.Resilience) * 100).ToString("#0.00") + "%";
							} else if( nFunctionType == 3 ) {
								// For class 2 and 7 the HP_MAX gem value is an "&"-separated
								// string. Its first field is parsed as a float, multiplied by 100
								// and passed through ChangeHpVal, so a first field of 3.25 shows
								// "+25.00%".
								string[] hpmax = property.ToString(eGemDataPropert.HP_MAX).Split(new String[]{"&"},StringSplitOptions.RemoveEmptyEntries);
								float ChgHpVal = Convert.ToSingle(hpmax[0]);
								uiLabelEquipDiamondT.text = "*<40004>*+" + (ChangeHpVal(ChgHpVal * 100)).ToString("#0.00") + "%";
							} else if( nFunctionType == 4 ) {
								uiLabelEquipDiamondT.text = "*<40026>*" + (property.ToFloat(eGemDataPropert.CoolDown) * 100).ToString("#0.00") + "%";
							}
						} else if( nEquipClass == 3 || nEquipClass == 4 || nEquipClass == 5 || nEquipClass == 6 ) {
							if(nFunctionType == 0) {
								uiLabelEquipDiamondT.text = "*<40001>*+" + property.ToInt(eGemDataPropert.PhysicalDefense).ToString();
							} else if(nFunctionType == 1) {
								uiLabelEquipDiamondT.text = "*<40000>*+"+ property.ToInt(eGemDataPropert.Break).ToString();
							} else if(nFunctionType == 2) {
								uiLabelEquipDiamondT.text = "*<40002>*+"+ property.ToInt(eGemDataPropert.MagicDefense).ToString();
							} else if(nFunctionType == 3) {
								uiLabelEquipDiamondT.text = "*<40003>*+"+ property.ToInt(eGemDataPropert.HP_MAX).ToString();
							} else if(nFunctionType == 4) {
								uiLabelEquipDiamondT.text = "*<40029>*+"+ property.ToInt(eGemDataPropert.AttackSpeed).ToString();
							}
						}
					} else {
						uiLabelEquipDiamondT.text = "*<28238>*";
					}
				} else {
					uiLabelEquipDiamondT.text = "*<28238>*";
				}
			} else if( intGemSouldGuidVal == null || intGemSouldGuidVal.Count == 0) {
				uiLabelEquipDiamondT.text = "*<28238>*";
			}
		}
	}

	//附加属性（左第三个倒计时进度条下面信息）
	private void SetEquipRandProperty(Item item, GameObject objShowPanel) {
		// Hides all five random property labels, then shows one per entry. The loop stops at the
		// first missing label. The style comes from ItemManager and takes the entry's own eStly
		// into account.
		GameObject roundPropertyTip = GuiManager.GetPanelObj(objShowPanel, "RoundPropertyTip");
		if( roundPropertyTip == null ) {
			return;
		}
		List<tagItemAddPropert> property = ((Equip)item).itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.RandPropertList);
		if( property == null ) {
			roundPropertyTip.SetActive(false);
			return;
		}
		//隐藏属性
		for(int i = 0 ; i != 5 ; i++) {
			UILabel uiLabeEquipAddPropertyT = GuiManager.GetComponentOnParent<UILabel>(roundPropertyTip, "LabeEquipAddPropertyT" + (i + 1).ToString());
			if( uiLabeEquipAddPropertyT == null ) {
				return;
			}
			uiLabeEquipAddPropertyT.gameObject.SetActive(false);
		}
		//显示属性
		for(int i = 0 ; i != property.Count ; i++) {
			UILabel uiLabeEquipAddPropertyT = GuiManager.GetComponentOnParent<UILabel>(roundPropertyTip, "LabeEquipAddPropertyT" + (i + 1).ToString());
			if( uiLabeEquipAddPropertyT == null ) {
				return;
			}
			uiLabeEquipAddPropertyT.gameObject.SetActive(true);
			string strTextShow = string.Empty;
			//数值类型
			if( ItemManager.GetPropertViewStly(property[i].strPptName, property[i].eStly) == 0 ) {
				// A "+" is added only for non-negative values. A negative value keeps the minus
				// sign produced by ToString.
				strTextShow = (property[i].fVal >= 0 ? "+" : string.Empty) + ((int)property[i].fVal).ToString();
				//生命特殊处理
				if( property[i].strPptName.CompareTo(eEquipProperty.HP_MAX) == 0 ) {
					strTextShow = "+" + ((int)ChangeHpVal(property[i].fVal)).ToString();
				}
			//百分比类型
			} else {
				strTextShow = (property[i].fVal >= 0 ? "+" : string.Empty) + (property[i].fVal * 100).ToString("#0.00") + "%";
				//生命特殊处理
				if( property[i].strPptName.CompareTo(eEquipProperty.HP_MAX) == 0 ) {
					strTextShow = "+" + ChangeHpVal(property[i].fVal * 100).ToString("#0.00") + "%";
				}
			}
			uiLabeEquipAddPropertyT.text = "*<" + ItemManager.GetPropertLanguageId(property[i].strPptName).ToString() + ">*" + strTextShow;
		}
	}

	//变身属性（左第四个倒计时进度条下面信息）
	private void SetEquipTrsformProperty(Item item, GameObject objShowPanel) {
		// The area is hidden first and shown again only when the item's Magic value is positive
		// and names an existing equipment entry.
		GameObject transformedAreaTip = GuiManager.GetPanelObj(objShowPanel, "TransformedAreaTip");
		if( transformedAreaTip != null ) {
			transformedAreaTip.SetActive(false);
		}
		UILabel uiLabeEquipTransformedAreaT = GuiManager.GetComponentOnParent<UILabel>(transformedAreaTip, "LabeEquipTransformedAreaT");
		if( uiLabeEquipTransformedAreaT == null ) {
			return;
		}
		int nTransformalFormID = ((Equip)item).itfDynPropert.ToVal<int>(eEquipDynPropert.Magic);
		if( nTransformalFormID > 0 ) {
			Property<eEquipDataPropert> dataProperty = DataManager.GetSingel().itfEquipDataPropert.GetProperty(nTransformalFormID);
			if( dataProperty != null ) {
				transformedAreaTip.SetActive(true);
				uiLabeEquipTransformedAreaT.text = "*<28420>*" + ": " + "*<" + dataProperty.ToString(eEquipDataPropert.Name) + ">*";
			}
		}
	}

	//战斗力
	private void SetEquipBattleVal( Item item, GameObject objShowPanel ) {
		// The area is hidden unless Combat is non-zero. When Combat differs from BaseCombat, the
		// base value and the difference are shown, for example 1500 and 1620 give "1500(+120)".
		// The bracketed hex codes are NGUI colour markup closed by "[-]".
		int nBeforEquipBattleVal = ((Equip)item).itfDynPropert.ToVal<int>(eEquipDynPropert.BaseCombat);
		int nAfterEquipBattleVal = ((Equip)item).itfDynPropert.ToVal<int>(eEquipDynPropert.Combat);
		//装备战斗力
		GameObject battleForceAreaTip = GuiManager.GetPanelObj(objShowPanel, "BattleForceAreaTip");
		if( battleForceAreaTip != null ) {
			battleForceAreaTip.SetActive(false);
		}
		UILabel uiLabeEquipTransformedAreaT = GuiManager.GetComponentOnParent<UILabel>(battleForceAreaTip, "LabeBattleForceT");
		if( uiLabeEquipTransformedAreaT == null ) {
			return;
		}
		if( nAfterEquipBattleVal != 0 ) {
			battleForceAreaTip.SetActive(true);
			if( nAfterEquipBattleVal != nBeforEquipBattleVal ) {
				uiLabeEquipTransformedAreaT.text = "[2F2018]" + "*<28000>*" + "[-]" + 
				"[b20000]" + nBeforEquipBattleVal.ToString() + 
				"(+" + (nAfterEquipBattleVal - nBeforEquipBattleVal).ToString() +")" + "[-]";
			} else {
				uiLabeEquipTransformedAreaT.text = "[2F2018]" + "*<28000>*" + "[-]" + 
				"[b20000]" + nBeforEquipBattleVal.ToString() + "[-]";
			}
		}
	}

	//设置品质
	private void SetQuality(UILabel uiQuality, eItemQuality type) {
		// Quality values outside the five handled tiers leave the label's text and colour
		// unchanged.
		if( type == eItemQuality.White ) {
			uiQuality.text = "*<28338>*";
			uiQuality.color = WHITE;
		} else if( type == eItemQuality.Green ) {
			uiQuality.text = "*<28339>*";
			uiQuality.color = Name_GREEN;
		} else if( type == eItemQuality.Blue ) {
			uiQuality.text = "*<28340>*";
			uiQuality.color = Name_BLUE;
		} else if( type == eItemQuality.Purple ) {
			uiQuality.text = "*<28341>*";
			uiQuality.color = Name_PURPLE;
		} else if( type == eItemQuality.Unique ) {
			uiQuality.text = "*<28342>*";
			uiQuality.color = Name_GOLD;
		}
	}


	//点击要洗练的
	private void CreatReCastScroll(UIScorllViewEx scroll, int nEquipSid, tagItemAddPropert randAddPropert) {
		// Fills one scroll with candidate rows for one random property slot. First it reveals the
		// single-cast button whose number equals the scroll's LabelId and copies the diamond price
		// onto it. Then it finds the first re-cast table row whose Index equals the equipment Sid
		// and stops after that row.
		int nIndex = 1;
		Dictionary<int, Property<eEquipReCastDataPropert>> equipReCastDictionary = DataManager.GetSingel().itfEquipReCastDataPropert.GetDictionary();
		if( equipReCastDictionary != null ) {
			UILabel uiLabelId = GuiManager.GetComponentOnParent<UILabel>(scroll.transform.gameObject, "LabelId");
			if( uiLabelId != null ) {
				GameObject singlereCast = GuiManager.GetPanelObj(m_objReCastOperatorPanel, "ButtonSingleCast" + uiLabelId.text);
				//单次洗练的时候显示
				if( singlereCast != null ) {
					UILabel uiLabelDiamond = GuiManager.GetComponentOnParent<UILabel>(singlereCast, "LabelDiamond");
					if( uiLabelDiamond != null ) {
						uiLabelDiamond.text = uiSingleDiamond.text;
					}
					singlereCast.SetActive(true);
				}
			}
			foreach(KeyValuePair<int, Property<eEquipReCastDataPropert>> property in equipReCastDictionary) {
				//找到对应的装备
				if( nEquipSid == property.Value.ToInt(eEquipReCastDataPropert.Index) ) {
					//这是有属性值的
					for(int i = (int)eEquipReCastDataPropert.Strengt ; i <= (int)eEquipReCastDataPropert.AllResistance ; i++ ) {
						if( property.Value.ToFloat((eEquipReCastDataPropert)i) <= 0 ) {
							continue;
						}
						GameObject objItem = Instantiate(m_objItemTemp) as GameObject;
						if( objItem != null ) {
							objItem.name = "Item" + nIndex.ToString();
							UILabel uiLabelProtyName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelProtyName");
							UILabel uiLabelProtyValue = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelProtyValue");
							UILabel uiLabelProtyTip = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelProtyTip");
							UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelName");
							if( uiLabelProtyName != null && uiLabelProtyValue != null && uiLabelProtyTip != null && 
							   uiLabelName != null ) {
								// The hidden LabelName holds the internal property name. It is the
								// key used later by GetRoundPropertyIndexObj and by the centering
								// loop below.
								uiLabelName.text = GetPropertyName(i);
								uiLabelProtyName.text = "*<" + ItemManager.GetPropertLanguageId(GetPropertyName(i)) + ">*";
								if( GetPropertViewStly(GetPropertyName(i)) == 0 ) {
									uiLabelProtyValue.text = property.Value.ToString((eEquipReCastDataPropert)i);
									uiLabelProtyTip.text = "(" + property.Value.ToString((eEquipReCastDataPropert)i) + ")";
								} else if( GetPropertViewStly(GetPropertyName(i)) == 1 ) {
									uiLabelProtyValue.text = (property.Value.ToFloat((eEquipReCastDataPropert)i) * 100).ToString("#0.00") + "%";
									uiLabelProtyTip.text = "(" + (property.Value.ToFloat((eEquipReCastDataPropert)i) * 100).ToString("#0.00") + "%)";
								} else if( GetPropertViewStly(GetPropertyName(i)) == -1 ) {
									uiLabelProtyValue.text = ChangeHpVal(property.Value.ToFloat((eEquipReCastDataPropert)i) * 100).ToString("#0.00") + "%";
									uiLabelProtyTip.text = "(" + (property.Value.ToFloat((eEquipReCastDataPropert)i) * 100).ToString("#0.00") + "%)";
								}
								//替换新属性内容
								if( uiLabelName.text.CompareTo(randAddPropert.strPptName) == 0) {
									//为他修改属性值
									string strTextShow = string.Empty;
									if( ItemManager.GetPropertViewStly(randAddPropert.strPptName, randAddPropert.eStly) == 0 ) {
										strTextShow = (randAddPropert.fVal >= 0 ? "+" : string.Empty) + ((int)randAddPropert.fVal).ToString();
										//生命特殊处理
										if( randAddPropert.strPptName.CompareTo(eEquipProperty.HP_MAX) == 0 ) {
											strTextShow = ((int)ChangeHpVal(randAddPropert.fVal)).ToString();
										}
										//百分比类型
									} else {
										strTextShow = (randAddPropert.fVal >= 0 ? "+" : string.Empty) + (randAddPropert.fVal * 100).ToString("#0.00") + "%";
										//生命特殊处理
										if( randAddPropert.strPptName.CompareTo(eEquipProperty.HP_MAX) == 0 ) {
											strTextShow = ChangeHpVal(randAddPropert.fVal * 100).ToString("#0.00") + "%";
										}
									}
									uiLabelProtyValue.text = strTextShow;
								}
							}
							scroll.AddItem(objItem);
							nIndex++;
						}
					}
					//重新排序
					UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(scroll.gameObject, "Grid");
					if( uiGrid != null ) {
						uiGrid.Reposition();
						UIWrapContent warpContent = uiGrid.gameObject.GetComponent<UIWrapContent>();
						if( warpContent != null ) {
							warpContent.SortAlphabetically();
						}
						UICenterOnChild center = uiGrid.gameObject.GetComponent<UICenterOnChild>();
						if( center != null ) {
							center.Recenter();
							foreach(Transform childTransition in uiGrid.gameObject.transform) {
								UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(childTransition.gameObject, "LabelName");
								if( uiLabelName != null ) {
									if( uiLabelName.text.CompareTo(randAddPropert.strPptName) == 0 ) {
										center.CenterOn(childTransition);
										break;
									}
								}
							}
						}
					}
					break;
				}
			}
		}
	}

	//获取属性名称 枚举
	private string GetPropertyName( int nPropertyIndex ) {
		// Maps an integer enum column index to its internal property name string. An unmatched
		// index returns an empty string, which then gives an empty hidden name and an empty
		// language lookup.
		if( nPropertyIndex == (int)eEquipReCastDataPropert.Strengt ) {
			return eEquipProperty.Strengt;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.Dexterity) {
			return eEquipProperty.Dexterity;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.Intellect) {
			return eEquipProperty.Intellect;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.Constitution) {
			return eEquipProperty.Constitution;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.HP_MAX) {
			return eEquipProperty.HP_MAX;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.PhysicalAttacks) {
			return eEquipProperty.PhysicalAttacks;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.MagicAttack) {
			return eEquipProperty.MagicAttack;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.PhysicalDefense) {
			return eEquipProperty.PhysicalDefense;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.MagicDefense) {
			return eEquipProperty.MagicDefense;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.Evade) {
			return eEquipProperty.Evade;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.Critical) {
			return eEquipProperty.Critical;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.CritDamage) {
			return eEquipProperty.CritDamage;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.Restore) {
			return eEquipProperty.Restore;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.PhysicalImmunity) {
			return eEquipProperty.PhysicalImmunity;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.MagicImmunity) {
			return eEquipProperty.MagicImmunity;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.HitRate) {
			return eEquipProperty.HitRate;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.Break) {
			return eEquipProperty.Break;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.Resilience) {
			return eEquipProperty.Resilience;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.BlockRate) {
			return eEquipProperty.BlockRate;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.BlockValue) {
			return eEquipProperty.BlockValue;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.FireDamage) {
			return eEquipProperty.FireDamage;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.IceDamage) {
			return eEquipProperty.IceDamage;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.LightningDamage) {
			return eEquipProperty.LightningDamage;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.FireResistance) {
			return eEquipProperty.FireResistance;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.IceResistance) {
			return eEquipProperty.IceResistance;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.LightningResistance) {
			return eEquipProperty.LightningResistance;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.CoolDown) {
			return eEquipProperty.CoolDown;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.AttackSpeed) {
			return eEquipProperty.AttackSpeed;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.MovingSpeed) {
			return eEquipProperty.MovingSpeed;
		} else if(nPropertyIndex == (int)eEquipReCastDataPropert.AllResistance) {
			return eEquipProperty.AllResistance;
		}
		return string.Empty;
	}

	//获取属性显示类型
	private int GetPropertViewStly( string strName ) {
		// Display style used by this panel: 0 is an integer, 1 is a percent, and -1 applies only
		// to HP_MAX, which is shown as a percent after ChangeHpVal. Names not listed fall through
		// to 0.
		if( strName.CompareTo(eEquipProperty.Strengt) == 0 ) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.Dexterity) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.Intellect) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.Constitution) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.HP_MAX) == 0) {
			return -1;
		} else if(strName.CompareTo(eEquipProperty.PhysicalAttacks) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.MagicAttack) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.PhysicalDefense) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.MagicDefense) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.Evade) == 0) {
			return 1;
		} else if(strName.CompareTo(eEquipProperty.Critical) == 0) {
			return 1;
		} else if(strName.CompareTo(eEquipProperty.Restore) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.PhysicalImmunity) == 0) {
			return 1;
		} else if(strName.CompareTo(eEquipProperty.MagicImmunity) == 0) {
			return 1;
		} else if(strName.CompareTo(eEquipProperty.HitRate) == 0) {
			return 1;
		} else if(strName.CompareTo(eEquipProperty.CritDamage) == 0) {
			return 1;
		} else if(strName.CompareTo(eEquipProperty.Break) == 0) {
			return 1;
		} else if(strName.CompareTo(eEquipProperty.Resilience) == 0) {
			return 1;
		} else if(strName.CompareTo(eEquipProperty.BlockRate) == 0) {
			return 1;
		} else if(strName.CompareTo(eEquipProperty.BlockValue) == 0) {
			return 1;
		} else if(strName.CompareTo(eEquipProperty.FireDamage) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.IceDamage) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.LightningDamage) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.FireResistance) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.IceResistance) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.LightningResistance) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.CoolDown) == 0) {
			return 1;
		} else if(strName.CompareTo(eEquipProperty.AttackSpeed) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.MovingSpeed) == 0) {
			return 0;
		} else if(strName.CompareTo(eEquipProperty.AllResistance) == 0) {
			return 0;
		}
		return 0;
	}

	//获取一万剩余的生命值
	private float ChangeHpVal(float fHpMax) {
		// Floating remainder by 100, so 1234.5 gives 34.5. As in C# generally, the result takes
		// the dividend's sign, so -250 gives -50.
		float ret = fHpMax % 100;
		return ret;
	}

	//重新选择洗练装备
	public void OnReChoiceBtnClick() {
		// Blocked while any animation runs. It clears both target GUID stores, empties the
		// scrolls, hides the five single-cast buttons and returns to the chooser.
		if( bRoundScroll_Single == true || bRoundScroll_All == true ) {
			return;
		}
		UpdateToReCastArea(false);
		scroll_1.ClearAllItem();
		scroll_2.ClearAllItem();
		scroll_3.ClearAllItem();
		scroll_4.ClearAllItem();
		scroll_5.ClearAllItem();
		for(int i = 1 ; i <= 5 ; i++) {
			GameObject goSingleCast = GuiManager.GetPanelObj(m_objReCastOperatorPanel, "ButtonSingleCast" + i.ToString());
			if( goSingleCast != null ) {
				goSingleCast.SetActive(false);
			}
		}
		UpdateAllReCastBtnState(false);
		m_objSelectReCastEquipPanel.SetActive(true);
		m_objReCastOperatorPanel.SetActive(false);
		// Replaying the click on the last row re-highlights it and refreshes the detail panel with
		// the item's post-re-cast values.
		OnEquipItemClick(m_objLastSelectEquipItem);
	}

	//等待Panel消息发送成功加载属性项
	IEnumerator WaitCreatReCastScroll() {
		// Building is deferred by one frame after the panel switch and the scroll clearing in
		// ToReCastBtnClick.
		yield return null;
		//sid
		int nSid = 0;
		UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectEquipItem, "LabelSid");
		if( uiSid != null ) {
			// int.Parse throws if the row's Sid label is not numeric. A missing label leaves the
			// Sid at 0.
			nSid = int.Parse(uiSid.text);
		}
		UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectEquipItem, "LabelGuid");
		if( uiGuid == null ) {
			yield break;
		}
		Item item = sysBag.itfItemMgr.GetItem(uiGuid.text);
		if( item == null ) {
			yield break;
		}
		//附加属性
		List<tagItemAddPropert> m_ListRandnAddProperty = ((Equip)item).itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.RandPropertList);
		if( m_ListRandnAddProperty == null ) {
			yield break;
		}
		// List entries 0 to 4 go to scroll_1 through scroll_5. Entries past the fifth have no
		// scroll and are skipped.
		for(int i = 0; i != m_ListRandnAddProperty.Count ; i++ ) {
			if( i == 0 ) {
				CreatReCastScroll(scroll_1, nSid, m_ListRandnAddProperty[i]);
			}
			if( i == 1 ) {
				CreatReCastScroll(scroll_2, nSid, m_ListRandnAddProperty[i]);
			}
			if( i == 2 ) {
				CreatReCastScroll(scroll_3, nSid, m_ListRandnAddProperty[i]);
			}
			if( i == 3 ) {
				CreatReCastScroll(scroll_4, nSid, m_ListRandnAddProperty[i]);
			}
			if( i == 4 ) {
				CreatReCastScroll(scroll_5, nSid, m_ListRandnAddProperty[i]);
			}
		}
		// The all-cast button is restored only when the scrolls were built. Each early yield break
		// leaves it in the disabled state set by ToReCastBtnClick.
		UpdateAllReCastBtnState (true);
	}

	//设置洗练装备框
	void UpdateToReCastArea( bool flag ) {
		// Every widget, including the selected row's icon, must exist, otherwise nothing changes.
		// With flag true the target slot shows the stored GUID's item. With flag false both the
		// slot's GUID label and the re-cast system's GUID are emptied.
		UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objEquipToReCastFields, "LabelGuid");
		if( uiGuid == null ) {
			return;
		}
		UISprite uiLastSelectPic = GuiManager.GetComponentOnParent<UISprite>(m_objLastSelectEquipItem, "SpritePic");
		if( uiLastSelectPic == null ) {
			return;
		}
		UISprite uiPic = GuiManager.GetComponentOnParent<UISprite>(m_objEquipToReCastFields, "SpritePic");
		if( uiPic == null ) {
			return;
		}
		UISprite uiBackground = GuiManager.GetComponentOnParent<UISprite>(m_objEquipToReCastFields, "Background");
		if( uiBackground == null ) {
			return;
		}
		UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(m_objEquipToReCastFields, "LabelName");
		if( uiName == null ) {
			return;
		}
		if( flag == true ) {
			uiGuid.text = sysReCast.itfReCastEquuiGuid;
			//中间稀有物品
			Item objItem = sysBag.itfItemMgr.GetItem(uiGuid.text);
			if( objItem != null ) {
				int nQuality = ((Equip)objItem).itfDataPropert.ToInt(eEquipDataPropert.Quality);
				// Uses the same quality-to-frame mapping as the chooser rows and the detail panel.
				if( nQuality == 0 ) {
					uiBackground.spriteName = "base_frame64";
				} else if( nQuality == 1 ) {
					uiBackground.spriteName = "base_frame63";
				} else if( nQuality == 2 ) {
					uiBackground.spriteName = "base_frame62";
				} else if( nQuality == 3 ) {
					uiBackground.spriteName = "base_frame61";
				} else if( nQuality == 4 ) {
					uiBackground.spriteName = "base_frame60";
				}
				uiPic.spriteName = ((Equip)objItem).itfDataPropert.ToString(eEquipDataPropert.Icon);
				uiName.text = "*<" + ((Equip)objItem).itfDataPropert.ToString(eEquipDataPropert.Name) + ">*";
			}
		} else {
			// An empty slot GUID is what allows BtnBaseSort to run.
			uiGuid.text = string.Empty;
			sysReCast.itfReCastEquuiGuid = string.Empty;
		}
	}
	
	//单次洗练
	public void OnPropertyFieldsReCastBtnClick(GameObject objItem) {
		// Requires a re-cast target and no running animation. The button's LabelId is a one-based
		// scroll number, so "3" sends slot 2 and the result later animates scroll_3.
		if( sysReCast.itfReCastEquuiGuid.CompareTo(string.Empty) == 0 ) {
			return;
		}
		if( bRoundScroll_Single == true || bRoundScroll_All == true ) {
			return;
		}
		UILabel uiLabelIndex = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelId");
		if( uiLabelIndex != null ) {
			nScrollIndex = int.Parse(uiLabelIndex.text);
		}
		
		// Both values are parsed with int.Parse, so non-numeric text throws. With too few diamonds
		// a message box is shown and nothing is sent.
		int nRoleDiamond = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond"));
		if( nRoleDiamond < int.Parse(uiSingleDiamond.text) ) {
			MessageBoxPanel.GetSingel().Pop("*<1000171>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
			return;
		}
		// The mode must be set before sending, because the result event reads it to choose the
		// single animation.
		sysReCast.itfReCastType = 0;
		sysReCast.SendEquipSingleReCastMsg(nScrollIndex - 1);
	}

	//全部洗练
	public void OnAllReCastBtnClick() {
		// This handler checks no animation flags. During animations the button object it hangs on
		// is inactive. The local uiGold here is the button's price label, not the currency field.
		UILabel uiGold = GuiManager.GetComponentOnParent<UILabel>(m_objAllReCastBtn, "LabelGold");
		if( uiGold == null ) {
			return;
		}
		int nRoleGold = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold"));
		if( nRoleGold < int.Parse(uiGold.text) ) {
			MessageBoxPanel.GetSingel().Pop("*<1000103>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
			return;
		}
		// Mode 1 makes the result handler start the staggered all-properties animation.
		sysReCast.itfReCastType = 1;
		sysReCast.SendEquipAllReCastMsg();
	}

	//设置Btn状态
	private void UpdateAllReCastBtnState( bool flag ) {
		// Exactly one of the pair is active at any time: the live all-cast button when flag is
		// true, its disabled variant otherwise.
		if( flag == true ) {
			m_objAllReCastBtn.gameObject.SetActive(true);
			m_objAllReCastBtnNot.gameObject.SetActive(false);
		} else {
			m_objAllReCastBtn.gameObject.SetActive(false);
			m_objAllReCastBtnNot.gameObject.SetActive(true);
		}
	}

	//排序
	public void BtnBaseSort() {
		// Sorting is allowed only in chooser mode, meaning no animation is running and the target
		// slot's GUID is empty. It re-sorts the bag and then rebuilds the chooser list.
		if( bRoundScroll_Single == true || bRoundScroll_All == true ) {
			return;
		}
		UILabel uiGuidText = GuiManager.GetComponentOnParent<UILabel>(m_objEquipToReCastFields, "LabelGuid");
		if( uiGuidText != null && uiGuidText.text.CompareTo(string.Empty) != 0 ) {
			return;
		}
		if( Global.GetSingel().itfMianPlayer != null && sysBag != null ) {
			sysBag.itfItemMgr.SortEquipBaseRule();
			UpdateChoseEquipScrollView();
		}
	}
	
	//关闭Btn被点击
	public void OnCloseBtnClick() {
		// Close is ignored mid-animation. Otherwise the re-cast target GUID is cleared before the
		// panel is hidden through GuiManager.
		if( bRoundScroll_Single == true || bRoundScroll_All == true ) {
			return;
		}
		sysReCast.itfReCastEquuiGuid = string.Empty;
		GuiManager.GetSingel().ShowPanelObj("EquipReCastNewPanel", false, true, true);
	}
}
