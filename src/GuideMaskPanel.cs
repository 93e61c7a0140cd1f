/*
 * Guide overlay that places a mask effect, with its click collider and an optional arrow and text,
 * over a target, then forwards a click to that target once the overlay is gone. A target is either
 * a live object, followed every LateUpdate and projected through the 3D camera when it is not UI,
 * or a fixed position applied once. Widgets are found by name in Start. Until that succeeds,
 * m_bInited stays false and placement, tracking and click forwarding do nothing, while settings
 * passed earlier are kept and a fixed position is replayed at the end of Start.
 */
using UnityEngine;
using AnyPlay;

public class GuideMaskPanel : BasePanel
{
    public GuideMaskPanel()
    {

    }
    private GameObject m_objEffectRoot = null;
    private BoxCollider m_uiBoxCollider = null;
    private GameObject m_objArrowRoot = null;
    private UISprite[] m_uiArrows = null;
    private UILabel m_uiGuideContext = null;

    private GameObject m_targetObj = null;
    private bool m_bTargetIsUI = false;

    /// <summary>
    /// Added to the effect root's local x and y after it is placed on the target.
    /// </summary>
    private Vector2 m_boxColliderOffset = new Vector3(0, 0, 0);     // 向上 向右为正
    private eGuideArrowDirection m_eArrowDir;
    private Vector2 m_textOffset = new Vector2(0, 0);               //偏移值默认为左下三角 向上 向左为正
    /// <summary>
    /// Language string id for the guide text. Zero or less hides the arrow and text.
    /// </summary>
    private int m_arrowContextId;

    /// <summary>
    /// Fixed target position, where Vector3.zero means none. A fixed target at exactly the origin
    /// is therefore not replayed by Start.
    /// </summary>
    private Vector3 m_absRootPosition = Vector3.zero;
	
    private bool m_bInited = false;

    private Camera _uiCamera = null;
    public override void OnInit ()
    {
        base.OnInit ();
        itfNeedInitEff = false;
    }

    // 引导点击背景与直线等引导效果生命周期
    void Start()
    {
        if (m_objEffectRoot == null)
        {
            m_objEffectRoot = GuiManager.GetPanelObj(gameObject,"MaskEffect");
        }

        if (m_uiBoxCollider == null)
        {
            m_uiBoxCollider = GuiManager.GetComponentOnParent<BoxCollider>(gameObject, "GuideEffect");
        }

        if (m_objArrowRoot == null)
        {
            m_objArrowRoot = GuiManager.GetPanelObj(m_objEffectRoot,"ArrowContext");
        }

        if (m_uiArrows == null)
        {
            // The order up, down, left, right must match eGuideArrowDirection, because
            // RefreshArrowStuts shows the sprite whose index equals the direction cast to int.
            m_uiArrows = new UISprite[4];
            m_uiArrows[0] = GuiManager.GetComponentOnParent<UISprite>(m_objArrowRoot,"SpriteUp");
            m_uiArrows[1] = GuiManager.GetComponentOnParent<UISprite>(m_objArrowRoot,"SpriteDown");
            m_uiArrows[2] = GuiManager.GetComponentOnParent<UISprite>(m_objArrowRoot,"SpriteLeft");
            m_uiArrows[3] = GuiManager.GetComponentOnParent<UISprite>(m_objArrowRoot,"SpriteRight");
        }

        if (m_uiGuideContext == null)
        {
            m_uiGuideContext = GuiManager.GetComponentOnParent<UILabel>(m_objArrowRoot,"LabelContext");
        }

        // The arrow array is never null here, and a missing arrow sprite is skipped later. Any
        // other missing widget leaves the panel uninitialised.
        if (m_objEffectRoot == null || m_uiBoxCollider == null || m_objArrowRoot == null ||
            m_uiArrows == null || m_uiGuideContext == null)
        {
            LogManager.LogError("GuideMaskPanel 's widget is error!");
            return;
        }
        _uiCamera = GuiManager.GetSingel().itfUiCamera.cachedCamera;
        _root = GuiManager.GetSingel().itfUiRootComp;

        GameObject eff = GuiManager.GetPanelObj(gameObject, "EF_Guide");
        if (eff != null)
        {
            ParticleSystem[] effComps = eff.GetComponentsInChildren<ParticleSystem>();
            if (effComps != null)
            {
                for (int i = 0; i != effComps.Length; ++i)
                {
                    // Writing to sharedMaterial changes the material asset itself, so every user
                    // of those materials gets render queue 4000.
                    effComps[i].renderer.sharedMaterial.renderQueue = nCurEffRenderQ;
                }
            }
        }
 
         m_bInited = true;

         if (m_absRootPosition != Vector3.zero)
             RefreshPanel(m_absRootPosition, m_boxColliderOffset, m_eArrowDir, m_textOffset, m_arrowContextId);
    }
    private int nCurEffRenderQ = 4000 ;
    private UIRoot _root = null;
    public void RefreshPanel(GameObject targetObj, bool bTargetIsUI, 
        Vector2 boxColliderOffset,eGuideArrowDirection arrowDir,
                  Vector2 textOffset,int arrowContextId = -1 )
    {
        // Switches to tracking a live object: the fixed position is cleared, and nothing moves
        // until the next LateUpdate.
        m_targetObj          = targetObj;
        m_bTargetIsUI        = bTargetIsUI;
        m_boxColliderOffset  = boxColliderOffset;
        m_eArrowDir          = arrowDir;
        m_textOffset         = textOffset;
        m_arrowContextId     = arrowContextId;

        m_absRootPosition = Vector3.zero;
    }
    public void RefreshPanel(Vector3 targetObj,
        Vector2 boxColliderOffset,eGuideArrowDirection arrowDir,
                  Vector2 textOffset, int arrowContextId = -1)
    {
        // Switches to a fixed position: the live target is cleared, and the effect is placed now
        // if Start has finished, otherwise at the end of Start.
        m_absRootPosition = targetObj;
        m_boxColliderOffset = boxColliderOffset;
        m_eArrowDir = arrowDir;
        m_textOffset = textOffset;
        m_arrowContextId = arrowContextId;

        m_targetObj = null;

        if (m_bInited)
        {
            m_objEffectRoot.transform.position = m_absRootPosition;
            // The offset is added in local space after the world position is set, and z gets -650
            // added. LateUpdate repeats the same two steps every frame.
            m_objEffectRoot.transform.localPosition += new Vector3(m_boxColliderOffset.x, m_boxColliderOffset.y, -650.0f);

            if (m_arrowContextId > 0)
            {
                RefreshArrowStuts(m_eArrowDir, m_textOffset, m_arrowContextId);
            }
            else
            {
                m_objArrowRoot.SetActive(false);
            }
        }
    }

    void LateUpdate()
    {
        if (m_bInited && m_targetObj != null)
        {
            Vector3 absRootPosition = Vector3.zero ;

            if (!m_bTargetIsUI)
            {
                // A 3D target is projected to screen pixels through the 3D camera and given the UI
                // root's z as depth. It is then unprojected through the UI camera into a world
                // point in UI space.
                absRootPosition =
                    Global.GetSingel().itf3DCramera.WorldToScreenPoint(m_targetObj.transform.position);

                //NGUI 处理问题 
                //（1）ortho == false ：尽量不要用透视摄像机 精确到像素造成 mask background 分离
                //（2）ortho == true  : Scene WorldToScreenPoint并非为转换到 Game 画面下的 srceen Pos
                //    (3) 强制转换
                absRootPosition.z = GuiManager.GetSingel().GetRoot().transform.position.z;
                    
                absRootPosition = UICamera.mainCamera.ScreenToWorldPoint(absRootPosition);
                }
            else
            {
                absRootPosition = m_targetObj.transform.position;
            }
 
            m_objEffectRoot.transform.position = absRootPosition;
            m_objEffectRoot.transform.localPosition += new Vector3(m_boxColliderOffset.x, m_boxColliderOffset.y, -650.0f);

            if (m_arrowContextId > 0)
            {
                RefreshArrowStuts(m_eArrowDir, m_textOffset, m_arrowContextId);
            }
            else
            {
                m_objArrowRoot.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 特定 效果现实
    /// </summary>
    private void RefreshArrowStuts(eGuideArrowDirection arrowDir ,Vector2 arrowOffset, int arrowContextId)
    {
        m_objArrowRoot.transform.localPosition = new Vector3(arrowOffset.x, arrowOffset.y, 0.0f);

        if (!m_objArrowRoot.activeSelf)
            m_objArrowRoot.SetActive(true);
        // Shows only the sprite whose index equals arrowDir, so direction value 2 shows SpriteLeft
        // and hides the other three.
        for (int i = 0; i < m_uiArrows.Length; ++i)
            if (m_uiArrows[i] != null)
                m_uiArrows[i].gameObject.SetActive(i == (int)arrowDir);

        m_objArrowRoot.transform.localPosition = new Vector3( arrowOffset.x, arrowOffset.y, 0.0f );
        m_uiGuideContext.text = DataManager.GetSingel().GetLanguageString(arrowContextId);
    }

    //(1)屏蔽目标点是否位于 Mask引导 的控制区域
    /// <summary>
    /// BoxCollider
    /// </summary>
    /// <param name="maskOffset"></param>
    private void RefreshTargetBoxClollider(Vector2 maskOffset)
    {
        m_uiBoxCollider.center = new Vector3(maskOffset.x, maskOffset.y, 0.0f);
    }
    //(2) 通过点击Trigger target activity
    public void OnTargetClick()
    {
        if (m_bInited)
        {
            // The screen position is taken while the panel still exists. A non-UI target goes
            // through the 3D camera; a UI target, or the fixed position, goes through the UI
            // camera.
            Vector3 vScreenPos = (m_targetObj != null && !m_bTargetIsUI)
                ? Global.GetSingel().itf3DCramera.WorldToScreenPoint(m_targetObj.transform.position)
                : UICamera.mainCamera.WorldToScreenPoint(
                    m_targetObj != null ? m_targetObj.transform.position : m_absRootPosition);

            // The overlay is destroyed immediately, so it no longer exists when the click is
            // simulated after the end of the frame. That click runs on a coroutine that does not
            // belong to this destroyed object.
            GuiManager.GetSingel().DestoryPanelObj(gameObject,true);
            GuiManager.SimulationOnClick(vScreenPos,false);
        }
    }

    void OnDestroy()
    {
    }
}
