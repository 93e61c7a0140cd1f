/*
 * Drives the character-creation screen. A sex toggle swaps a preview model under the "ModeNode"
 * object. A profession toggle shows that profession's info block, stores the choice in PlayerPrefs
 * and plays a camera animation, and the create button slides a name panel in or out. Init runs
 * from Awake, hides the create button and preselects "ToggleSex1", so a model usually exists
 * before the first Update lets the player drag it around its Y axis. OnCreateOk checks the sex and
 * name before handing them to the login system.
 */
using System;
public class CreatePlayerPanel : BasePanel {
	private UnityEngine.GameObject m_objProfession = null;
	private UnityEngine.GameObject m_objBtnCreate = null;
	private UnityEngine.GameObject m_objCreateInfo = null;
	private UnityEngine.GameObject m_objToggleHigh = null;
	private UnityEngine.GameObject m_objModel = null;
	private float RotationY;
	/// <summary>
	/// True from a left press on "SpriteModeNode" until the next left release; while it is set,
	/// Update turns the model by the horizontal mouse movement.
	/// </summary>
	private bool isRotaton;
	private UnityEngine.Vector3 formerPosition;
	private UnityEngine.Vector3 currentPosition;

	private UnityEngine.GameObject m_objSelProfessionToggle = null;
	private UnityEngine.GameObject m_objSelSexToggle = null;

	/// <summary>
	/// Set on the first profession pick and never cleared, so this path reveals the create button
	/// only once; after that ShowCreateInfo hides and shows it.
	/// </summary>
	private bool m_bFristSelProfessionToggle = false;
	// 有0 女性，1男性
	private int m_nSex = -1;

	public CreatePlayerPanel()
	{		
	}

	public override void OnInit()
	{
		base.OnInit();

		// 不需要初始化特效
		itfNeedInitEff = false;		
	}

	private void Awake() 
	{					
		Init();
	}
	
	private void Update ()
	{
		// There is nothing to rotate until OnSexToggleClick has built a model.
		if (m_objModel == null)
		{
			return;
		}

		// The release is checked before the drag step, so the frame on which the button goes up
		// applies no more rotation.
		if(UnityEngine.Input.GetMouseButtonUp(0))
		{
			isRotaton=false;
		}
		if(isRotaton)
		{
			currentPosition=UnityEngine.Input.mousePosition;
			if (currentPosition != formerPosition)
			{
				float sub = currentPosition.x-formerPosition.x;
				
				// The horizontal mouse delta in pixels is scaled by 0.6 and limited to 80 degrees
				// per frame either way; e.g. a 50 px move right gives 30 and turns the model by
				// -30, while a 200 px move gives 120, clamped to 80.
				float num = 0.6f*sub;
				RotationY = m_objModel.transform.eulerAngles.y;
				RotationY = UnityEngine.Mathf.Clamp(RotationY,100,260);
				if (RotationY >=100 && RotationY <=260)
				{
					if (num>0)
					{
						num = UnityEngine.Mathf.Clamp (num,0,80);
					}
					else
					{
						num = UnityEngine.Mathf.Clamp (num,-80,0);
					}
					
					m_objModel.transform.Rotate(0,-num,0);
					// formerPosition moves on only after a turn is applied, so each frame's delta
					// is measured from the last applied position.
					formerPosition=UnityEngine.Input.mousePosition;
				}			
			}			
		}
		
		// A drag starts only when the press lands on the object named "SpriteModeNode"; because
		// this check runs after the drag step, turning begins on the next frame.
		if(UICamera.hoveredObject!=null && UICamera.hoveredObject.name.CompareTo("SpriteModeNode")==0 && UnityEngine.Input.GetMouseButtonDown(0))
		{
			formerPosition=UnityEngine.Input.mousePosition;
			isRotaton=true;
		}		
	}

	void Init()
	{
		// 职业根Panel
		if (m_objProfession == null)
		{
			m_objProfession = GuiManager.GetPanelObj(gameObject, "Profession");
		}

		// 创建按钮
		if (m_objBtnCreate == null)
		{
			// Kept hidden until a profession is chosen in OnProfessionToggleClick.
			m_objBtnCreate = GuiManager.GetPanelObj(gameObject, "ButtonCreate");
			m_objBtnCreate.SetActive(false);
		}

		// 创建角色信息面板
		if (m_objCreateInfo == null)
		{
			m_objCreateInfo = GuiManager.GetPanelObj(gameObject, "CreateInfo");
		}

		UIInput uiInput = GuiManager.GetComponentOnParent<UIInput>(m_objCreateInfo,"InputName");
		if (uiInput!=null)
		{
			// DataManager adapts the token string in place, and the result becomes the input's
			// default text, which OnCreateOk compares against to reject a name the player never
			// changed.
			string str = "*<28325>*";
			DataManager.GetSingel().AdaptationLabelLanguage(ref str);
			uiInput.defaultText = str;
		}
		
		UnityEngine.GameObject tmp1 = GuiManager.GetPanelObj(gameObject, "ToggleSex1");
		if (tmp1!=null)
		{
			// Preselecting this toggle sets m_nSex and builds the first preview model through the
			// same path as a click.
			OnSexToggleClick(tmp1);
		}
	}

	// 职业选择
	public void OnProfessionToggleClick(UnityEngine.GameObject objToggle)
	{
		// Clicking the toggle that is already selected does nothing, and the call is also ignored
		// while Global.IsExits() is false.
		if (m_objSelProfessionToggle == objToggle || !Global.IsExits())
		{
			return;
		}

		if (objToggle != null)
		{
			UILabel uilalTemp = GuiManager.GetComponentOnParent<UILabel>(objToggle, "Type");
			if (uilalTemp != null)
			{
				// The toggle's "Type" label holds the profession number; text that is not a number
				// makes int.Parse throw, and a number outside 1 to 4 shows no info block and plays
				// no camera animation.
				int nProfession = int.Parse(uilalTemp.text);
				ShowProfessionInfo(nProfession);

				UnityEngine.PlayerPrefs.SetInt("CreatePlayerProfession", nProfession);
				
				if (1 == nProfession)
				{
					Global.GetSingel().PlayCameraRootAnimation("Cam_OpeningAnimation_Knight");
				}
				else if (2 == nProfession)
				{
					Global.GetSingel().PlayCameraRootAnimation("Cam_OpeningAnimation_magic");
				}
				else if (3 == nProfession)
				{
					Global.GetSingel().PlayCameraRootAnimation("Cam_OpeningAnimation_Pastor");
				}
				else if (4 == nProfession)
				{
					Global.GetSingel().PlayCameraRootAnimation("Cam_OpeningAnimation_Hunter");
				}
			}
		}

		// The previous selection, which is null on the first pick, is greyed out before the new
		// toggle is highlighted.
		OnChangToggleColor(m_objSelProfessionToggle, false);
		OnChangToggleColor(objToggle, true);
		m_objSelProfessionToggle = objToggle;

		// 第一次选择职业后，显示创建按钮
		if (m_objBtnCreate != null && !m_bFristSelProfessionToggle)
		{			
			m_objBtnCreate.SetActive(true);
			m_bFristSelProfessionToggle = true;
		}
	}

	// 改变Toggle颜色
	void OnChangToggleColor(UnityEngine.GameObject objToggle, bool bSelected)
	{		
		if (objToggle != null)
		{
			UILabel uilal = GuiManager.GetComponentOnParent<UILabel>(objToggle, "Label");
			if (uilal != null)
			{
				uilal.color = bSelected ? new UnityEngine.Color (1f, 0.8862745f, 0.2509804f) : new UnityEngine.Color (0.6117647f, 0.6117647f, 0.6117647f);
				uilal.effectColor = bSelected ? new UnityEngine.Color (0.1764706f, 0.08627451f, 0.04705882f) : new UnityEngine.Color (0.2039216f, 0.1294118f, 0.1294118f);
			}
		}		
	}

	// 显示职业信息
	void ShowProfessionInfo(int nIndex)
	{
		// Walks Info1 to Info4 under the profession root and activates only the one that matches
		// nIndex; an index outside 1 to 4 hides all four.
		for (int nCount = 1; nCount != 5; ++nCount)
		{
			UnityEngine.GameObject objTemp = GuiManager.GetPanelObj(m_objProfession, "Info" + nCount.ToString());
			if (objTemp != null)
			{
				if (nCount == nIndex)
				{
					objTemp.SetActive(true);
				}
				else
				{
					objTemp.SetActive(false);
				}
			}
		}
	}
	
	// 改变职业Toggle使能 
	void EnableProfessionToggel(bool bEnable)
	{
		for (int nCount = 0; nCount != 4; ++nCount)
		{
			// Toggle1 to Toggle4 are switched through their BoxColliders, which stops them taking
			// clicks without hiding them.
			UnityEngine.BoxCollider bc = GuiManager.GetComponentOnParent<UnityEngine.BoxCollider>(m_objProfession, "Toggle" + (nCount + 1).ToString());
			if (bc != null)
			{
				bc.enabled = bEnable;
			}
		}
	}

	// 显示创建信息
	void ShowCreateInfo(bool bShow)
	{
		// Tweens the info panel over one second, to its local origin when showing or 350 units to
		// the right when hiding.
		TweenPosition tp = TweenPosition.Begin(m_objCreateInfo, 1, bShow ? UnityEngine.Vector3.zero : new UnityEngine.Vector3(350f, 0f, 0f));
		if (tp != null)
		{
			// 隐藏
			if (bShow)
			{
				// The create button disappears as soon as the panel starts sliding in; when
				// hiding, it comes back only after the tween finishes, through the callback below,
				// which captures bShow.
				m_objBtnCreate.SetActive(false);
			}

			tp.method = UITweener.Method.EaseInOut;
		    EventDelegate.Callback callback = delegate() 
            { 
                if(!bShow) 
                { 
                    m_objBtnCreate.SetActive(true);
                } 
            };

			tp.SetOnFinished(callback);
		}
	}

	public void OnBtnCreateClick()
	{
		ShowCreateInfo(true);
		AudioManager.GetSingel().PlaySound(eAudioID.ui_Button_Common, false);
	}	

	public void OnCreateInfoCloseBtnClick()
	{
		ShowCreateInfo(false);
		AudioManager.GetSingel().PlaySound(eAudioID.ui_Button_Common, false);
	}

	public void OnSexToggleClick(UnityEngine.GameObject objToggle)
	{
		// Reselecting the current sex toggle is ignored, so the model is not rebuilt.
		if (m_objSelSexToggle == objToggle)
		{
			return;
		}

		if (objToggle != null)
		{
			UILabel uilalTemp = GuiManager.GetComponentOnParent<UILabel>(objToggle, "Type");
			if (uilalTemp != null)
			{
				// The "Type" label gives 1 for the male model and 0 for the female one; both get
				// the Beginner default main-hand equipment and play "Bst01".
				int nType = int.Parse(uilalTemp.text);
				m_nSex = nType;

				// 创建新的Model
				UnityEngine.Object.Destroy(m_objModel);
				if (nType==1)
				{
					m_objModel = UnityEngine.Object.Instantiate(ResourceManager.LoadResources<UnityEngine.GameObject>(ResourceManager.STR_PATH_MALE,"Beginner")) as UnityEngine.GameObject;
					EquipEntitySys.ChangeDefaultEquip(m_objModel,eEntityProfession.Beginner,eEquipType.MainHand,eEntitySex.Man);
					m_objModel.animation.Play("Bst01");
				}
				else if (nType==0)
				{
					m_objModel = UnityEngine.Object.Instantiate(ResourceManager.LoadResources<UnityEngine.GameObject>(ResourceManager.STR_PATH_FAMALE,"Beginner")) as UnityEngine.GameObject;
					EquipEntitySys.ChangeDefaultEquip(m_objModel,eEntityProfession.Beginner,eEquipType.MainHand,eEntitySex.Woman);
					m_objModel.animation.Play("Bst01");
				}
									
				UnityEngine.GameObject objModeNode = GuiManager.GetPanelObj(gameObject, "ModeNode");
				if (objModeNode != null)
				{
					// The NavMeshAgent is turned off so the preview model stays where it is
					// placed.
					UnityEngine.NavMeshAgent nam = m_objModel.GetComponent<UnityEngine.NavMeshAgent>();
					if (nam!=null)
					{
						nam.enabled = false;
					}
					m_objModel.SetActive(true);

					m_objModel.name = "BagMode";
					m_objModel.transform.parent = objModeNode.transform;
					m_objModel.transform.localPosition = UnityEngine.Vector3.zero;
					m_objModel.transform.localScale = UnityEngine.Vector3.one;					
					// The model is placed at the node's origin at unit scale and turned -180
					// degrees around Y, then it and all its children are put on layer 5.
					m_objModel.transform.localEulerAngles = new UnityEngine.Vector3(0f, -180f, 0f);
					NGUITools.SetLayer(m_objModel, 5);
				}

				// Resetting formerPosition keeps a drag that is still in progress from jumping by
				// the movement made before the swap.
				RotationY = m_objModel.transform.eulerAngles.y;
				formerPosition=UnityEngine.Input.mousePosition;
			}
		}

		OnChangToggleColor(m_objSelSexToggle, false);
		OnChangToggleColor(objToggle, true);
		m_objSelSexToggle = objToggle;
	}

	// 创建角色
	public void OnCreateOk()
	{
		// The checks run in order: first a chosen sex, then a name that is neither empty nor the
		// default text. Each failure pops a message box and sends nothing.
		if (m_nSex == -1)
		{
			string str = "*<28326>*";
			MessageBoxPanel.GetSingel().Pop(str, eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
			return;
		}

		UIInput ui = GuiManager.GetComponentOnParent<UIInput>(m_objCreateInfo, "InputName");
		if (ui != null)
		{
			if (ui.value.CompareTo(ui.defaultText) == 0 || ui.value.CompareTo(string.Empty) == 0)
			{
				string str = "*<28327>*";
				MessageBoxPanel.GetSingel().Pop(str, eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
				return;
			}

			LoginSys ls = Global.GetSingel().itfSystem.GetSystem(GlobalSys.Login) as LoginSys;
			if (ls != null)
			{
				bool bHighTanlent = false;
				if (m_objToggleHigh != null)
				{
					UIToggle uiTgl = m_objToggleHigh.GetComponent<UIToggle>();
					if (uiTgl != null)
					{
						bHighTanlent = uiTgl.value;
					}
				}
				
				// LoginSys receives the name, the sex as 0 or 1, and the talent flag, which stays
				// false unless the high toggle's UIToggle is found and switched on.
				ls.SendCreatePlayerMsg(ui.value, (uint)m_nSex, bHighTanlent);
			}			
		}
	}

	// 随机姓名
	public void OnRandNameBtnClick()
	{
		UIInput ui = GuiManager.GetComponentOnParent<UIInput>(m_objCreateInfo, "InputName");
		if (ui != null)
		{
			// Replaces whatever the player typed with a name from DataManager.
			ui.value = DataManager.GetSingel().GetRandName();
		}
	}

	void OnDestroy()
	{
		
	}
}
