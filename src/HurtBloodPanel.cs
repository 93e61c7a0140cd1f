/*
 * Shows one floating combat number above a character and plays it as a chain of NGUI tweens driven
 * by a per-attack-type data table. Start resolves the label and cameras, fixes the world anchor
 * point once, picks the table for PropertyType, applies any preset label style and starts the
 * chain at row 1. Each finished position tween advances fIndex and starts the next row until the
 * rows run out, when the panel is destroyed. LateUpdate projects the anchor from the 3D camera
 * into the UI camera every frame and destroys the panel as soon as the anchor leaves the view.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;

/// <summary>
/// Outline and gradient settings that Start copies onto the label when they were supplied through
/// itfCurShowInfo.
/// </summary>
public class tagUILabelShowInfo
{
    public UILabel.Effect effectStyle;
    public Vector2 effectDistance;
    public bool applyGradient;
    public Color effectColor;
    public Color gradientTop;
    public Color gradientBottom;
}

public class HurtBloodPanel : BasePanel
{
    //角色
    public GameObject m_objRole;
    public GameObject m_objRolePoint; //伤害显示离头顶的高度

    //伤害类型
    public eAttack_PropertyType PropertyType;
    public UILabel uiText;//相当于UGUI里面的Text
    public string strText = string.Empty;
    Dictionary<int, Property<eHurtBloodDataPropert>> dicHurt;

    float Fomat; //根据角色和摄像机的远近设置头顶屏幕空间偏移
    public Color m_ColorText = new Color(1.0f, 1.0f, 1.0f);
    public Camera MainCamera;
    public Camera uiCamera;
    Transform mTrans;

    bool mIsVisible;

    bool disableIfInvisible = true;

    /// <summary>
    /// Key of the table row now playing; rows are read from key 1 upward.
    /// </summary>
    private int fIndex = 1;
    private Vector3 posBase = Vector3.zero;
    private tagUILabelShowInfo m_tagShowLabelInfo;

    /// <summary>
    /// Only read in Start, so it must be set before Start runs for the style to take effect.
    /// </summary>
    public tagUILabelShowInfo itfCurShowInfo
    {
        set
        {
            m_tagShowLabelInfo = value;
        }
    }

    void Awake()
    {
        mTrans = transform;
    }
    void Start()
    {
        if (uiText == null)
        {
            uiText = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelBlood");
            uiText.text = strText;
        }

        if (m_objRole != null)
        {
            Fomat = Vector3.Distance(new Vector3(m_objRole.transform.position.x, m_objRolePoint.transform.position.y, m_objRole.transform.position.z), Camera.main.transform.position);//计算目标到摄像机之间的距离  
        }
        if (m_objRole != null)
        {
            if (MainCamera == null)
            {
                MainCamera = Global.GetSingel().itf3DCramera;
            }
            if (uiCamera == null)
            {
                uiCamera = GuiManager.GetSingel().itfUiCamera.cachedCamera;
            }
            // The label stays hidden until LateUpdate first finds the anchor inside the view.
            uiText.gameObject.SetActive(false);
        }
        else
        {
            Debug.LogError("Expected to have 'target' set to a valid transform", this);
            this.enabled = false;
        }

        // The whole number panel is drawn at half size.
        this.transform.localScale = Vector3.one * 0.5f;

        if (m_objRole == null)
        {
            return;
        }

        // Captured once, so the number stays at the spot where the hit happened even if the role
        // moves afterwards.
        posBase = new Vector3(m_objRole.transform.position.x, m_objRolePoint.transform.position.y, m_objRole.transform.position.z);
        uiText.color = m_ColorText;

        if (PropertyType == eAttack_PropertyType.E_NORMAL)
        {
            dicHurt = DataManager.GetSingel().itfNormalHurtBloodDataPropert.GetDictionary();
        }
        else if (PropertyType == eAttack_PropertyType.E_CRITICAL)
        {
            dicHurt = DataManager.GetSingel().itfCriticalHurtBloodDataPropert.GetDictionary();
        }
        else if (PropertyType == eAttack_PropertyType.E_NORMAL_BLOCK)
        {
            dicHurt = DataManager.GetSingel().itfNormalBlockHurtBloodDataPropert.GetDictionary();
        }
        else if (PropertyType == eAttack_PropertyType.E_CRITICAL_BLOCK)
        {
            dicHurt = DataManager.GetSingel().itfCriticalBlockHurtBloodDataPropert.GetDictionary();
        }
        else if (PropertyType == eAttack_PropertyType.E_MISS)
        {
            dicHurt = DataManager.GetSingel().itfMissHurtBloodDataPropert.GetDictionary();
        }
        else if (PropertyType == eAttack_PropertyType.E_REPLY)
        {
            dicHurt = DataManager.GetSingel().itfReplayHurtBloodDataPropert.GetDictionary();
        }
        else if (PropertyType == eAttack_PropertyType.E_ABSORB)
        {
            dicHurt = DataManager.GetSingel().itfAbsorbHurtBloodDataPropert.GetDictionary();
        }
        // Style is copied field by field; when no preset was given, the label keeps its prefab
        // look.
        if (m_tagShowLabelInfo != null && uiText != null)
        {
            //描边
            uiText.effectStyle = m_tagShowLabelInfo.effectStyle;
            uiText.effectDistance = m_tagShowLabelInfo.effectDistance;
            uiText.applyGradient = m_tagShowLabelInfo.applyGradient;
            uiText.effectColor = m_tagShowLabelInfo.effectColor;
            uiText.gradientTop = m_tagShowLabelInfo.gradientTop;
            uiText.gradientBottom = m_tagShowLabelInfo.gradientBottom;
        }

        //跳字
        PlayeHurtEffict(fIndex);
    }

    private void PlayeHurtEffict(int i)
    {
        // Ends the chain once the key passes the row count: with 3 rows, rows 1 to 3 play and the
        // call for 4 destroys the panel.
        if (i > dicHurt.Count)
        {
            GuiManager.GetSingel().DestoryPanelObj(this.gameObject, true);
            return;
        }

        // Each step tweens position to Pos_x and Pos_y as x and y, and scale to Scale_X and
        // Scale_y as x and y, each with z fixed at 1. All three tweens share the row's Time.
        TweenPosition tp = TweenPosition.Begin(uiText.gameObject, dicHurt[i].ToFloat(eHurtBloodDataPropert.Time), new Vector3(dicHurt[i].ToFloat(eHurtBloodDataPropert.Pos_x), dicHurt[i].ToFloat(eHurtBloodDataPropert.Pos_y), 1.0f));
        TweenScale tScale = TweenScale.Begin(uiText.gameObject, dicHurt[i].ToFloat(eHurtBloodDataPropert.Time), new Vector3(dicHurt[i].ToFloat(eHurtBloodDataPropert.Scale_X), dicHurt[i].ToFloat(eHurtBloodDataPropert.Scale_y), 1.0f));
        TweenAlpha talp = TweenAlpha.Begin(uiText.gameObject, dicHurt[i].ToFloat(eHurtBloodDataPropert.Time), dicHurt[i].ToFloat(eHurtBloodDataPropert.Alpha));
        // Only the position tween gets this callback, so the row's Time decides when the next row
        // starts.
        EventDelegate.Callback callback = delegate()
        {
            fIndex = fIndex + 1;
            PlayeHurtEffict(fIndex);
        };
        tp.SetOnFinished(callback);
    }

    private void Update()
    {
    }

    /// <summary>
    /// Records the flag and switches every direct child on or off through NGUITools.
    /// </summary>
    private void SetVisible(bool val)
    {
        mIsVisible = val;

        for (int i = 0, imax = mTrans.childCount; i < imax; ++i)
        {
            NGUITools.SetActive(mTrans.GetChild(i).gameObject, val);
        }
    }

    /// <summary>
    /// Runs after the frame's movement so the projected position uses the camera's final placement.
    /// </summary>
    void LateUpdate()
    {
        if (MainCamera == null)
        {
            return;
        }

        //用于显示跳字位置
        Vector3 pos = MainCamera.WorldToViewportPoint(posBase);

        //和屏幕显示区域匹配
        bool isVisible = (MainCamera.isOrthoGraphic || pos.z > 0f)
             && (!disableIfInvisible || (pos.x > 0f && pos.x < 1f && pos.y > 0f && pos.y < 1f));

        if (isVisible)
        {
            uiText.gameObject.SetActive(true);
            //跳字位置矫正
            transform.position = uiCamera.ViewportToWorldPoint(pos);
            // Local coordinates are floored to whole units so the text does not sit between
            // pixels, and z is pinned to -110.
            pos = mTrans.localPosition;
            pos.x = Mathf.FloorToInt(pos.x);
            pos.y = Mathf.FloorToInt(pos.y);
            pos.z = -110.0f;
            mTrans.localPosition = pos;
        }
        // Off-screen numbers are removed at once rather than hidden, so a number never reappears
        // when the camera turns back.
        if (!isVisible)
        {
            //当不可见时，至销毁
            GuiManager.GetSingel().DestoryPanelObj(this.gameObject, true);
        }
    }

    protected virtual void OnUpdate(bool isVisible) { }
}
