/*
 * Moves the main player with an on-screen virtual joystick. OpenJoystick stores the 3D camera and
 * finds or creates the EasyTouch and EasyJoystick objects, wiring the joystick events only when it
 * builds a new joystick; CloseJoystick unhooks those events and destroys both objects. Between a
 * move start and a move end, each move event projects the player's position to screen space,
 * shifts it by the joystick axis and projects it back. It then fires a scene touch event at a
 * point a short step ahead in that direction. Lifting the finger or ending the move clears the
 * flag and resets a running move AI state.
 */
using AnyPlay;
using UnityEngine;
public class JoystickSys : BaseSystem
{
    public EasyTouch m_Touch;
    public EasyJoystick m_Joystick;  // 虚拟Joystick

    /// <summary>
    /// Scales the step fired per move event: the distance is the direction times
    /// Time.smoothDeltaTime times this value.
    /// </summary>
    public float m_fSpeed = 40f;
    /// <summary>
    /// Passed to the joystick as ZoneRadius when the joystick is created here; m_fTouchSize goes to
    /// TouchSize.
    /// </summary>
    public float m_fAreaSize = 82f;
    public float m_fTouchSize = 30f;
    public Vector2 m_vJoystickOffset = new Vector2(65f, -65f);

    /// <summary>
    /// Master switch read by JoystickMove and pushed to both components by JoystickUI; exposed
    /// through itfActivated.
    /// </summary>
    private bool m_bEnable;
    private Camera m_Camera3D;
    /// <summary>
    /// True only between a move start and the next move end or touch up; move events outside that
    /// window are ignored.
    /// </summary>
    private bool m_bStart;

    public JoystickSys()
    {
    }

    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);
        m_Touch = null;
        m_Joystick = null;
        return true;
    }

	private void LoadJoystickPrefs()
    {
        // A missing key reads as 1, so the joystick counts as enabled until a 0 is saved.
        int state = PlayerPrefs.GetInt("JoystickEnable", 1);
        itfActivated = (state == 1) ? true : false;
    }

    private void SetJoystickPrefs()
    {
        int state = (m_bEnable) ? 1 : 0;
        PlayerPrefs.SetInt("JoystickEnable", state);
    }

    public bool itfActivated
    {
        set
        {
            m_bEnable = value;
        }
        get
        {
            return m_bEnable;
        }
    }

    /// <summary>
    /// JoystickUI 显示/隐藏
    /// </summary>
    public void JoystickUI(bool state)
    {
        // Does nothing until both components exist, so calls before OpenJoystick change nothing on
        // screen.
        if (m_Touch != null && m_Joystick != null)
        {
            m_Touch.enable = state;
            m_Joystick.enable = state;
        }
    }

    /// <summary>
    /// 切换虚拟键盘
    /// </summary>
    public void ToggleActivate()
    {
        // Flips the flag and applies it to both components; the flag changes even when the
        // components are absent.
        m_bEnable = !m_bEnable;
        JoystickUI(m_bEnable);
    }

    /// <summary>
    /// 开启虚拟键盘
    /// </summary>
    public void OpenJoystick(Camera cam)
    {
        m_Camera3D = cam;
        m_bEnable = true;
        m_bStart = false;

        if (m_Touch == null)
        {
            // An EasyTouch already in the scene is reused as it is; only a new one gets the UI
            // layer mask, the UI camera and the enable flag set here.
            m_Touch = (EasyTouch)Object.FindObjectOfType(typeof(EasyTouch));
            if (m_Touch == null)
            {
                GameObject touchObj = new GameObject("EasyTouch");
                m_Touch = touchObj.AddComponent<EasyTouch>();
                if (m_Touch != null)
                {
                    m_Touch.enabledNGuiMode = true;
                    m_Touch.nGUILayers = LayerMask.GetMask(new string[] { "UI" });

                    if (m_Touch.nGUICameras != null && GuiManager.GetSingel().itfUiCamera != null)
                    {
                        Camera cameraUI = GuiManager.GetSingel().itfUiCamera.GetComponent<Camera>();
                        if (cameraUI != null)
                        {
                            m_Touch.nGUICameras.Add(cameraUI);  
                        }
                    }
                    m_Touch.useBroadcastMessage = false;
                    m_Touch.enable = m_bEnable;
                }
            }
        }

        if (m_Joystick == null)
        {
            // As with EasyTouch, a joystick found in the scene keeps its own settings and gets no
            // handlers from this method.
            m_Joystick = (EasyJoystick)Object.FindObjectOfType(typeof(EasyJoystick));
            if (m_Joystick == null)
            {
                GameObject joystickObj = new GameObject("joystick");
                m_Joystick = joystickObj.AddComponent<EasyJoystick>();
                m_Joystick.DynamicJoystick = true;
                m_Joystick.Interaction = EasyJoystick.InteractionType.EventNotification;
                m_Joystick.enable = m_bEnable;
                m_Joystick.TouchSize = m_fTouchSize;
                m_Joystick.ZoneRadius = m_fAreaSize;

                // These are static events, so the handlers are attached at type level and must be
                // removed again in CloseJoystick.
                EasyJoystick.On_JoystickMove += JoystickMove;
                EasyJoystick.On_JoystickMoveEnd += JoystickMoveEnd;
                EasyJoystick.On_JoystickTouchUp += JoystickTouchUp;
                EasyJoystick.On_JoystickMoveStart += JoystickMoveStart;
                m_Joystick.area = EasyJoystick.DynamicArea.BottomLeft;
                m_Joystick.JoyAnchor = EasyJoystick.JoystickAnchor.LowerLeft;
                m_Joystick.JoystickPositionOffset = m_vJoystickOffset;
                m_Joystick.areaColor = new Color(1f, 1f, 1f, 0.31f);
            }
        }
        // Applies the enable flag to both components, whether they were found or created.
        JoystickUI(m_bEnable);
    }

    /// <summary>
    /// 关闭虚拟键盘
    /// </summary>
    public void CloseJoystick()
    {
        m_Camera3D = null;
        // Removing a handler that was never added leaves a C# event unchanged, so this runs the
        // same on either path.
        EasyJoystick.On_JoystickMove -= JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= JoystickMoveEnd;
        EasyJoystick.On_JoystickTouchUp -= JoystickTouchUp;
        EasyJoystick.On_JoystickMoveStart -= JoystickMoveStart;

        if (m_Touch != null && m_Touch.gameObject != null)
        {
            GameObject.Destroy(m_Touch.gameObject);
            m_Touch = null;
        }
        if (m_Joystick != null && m_Joystick.gameObject != null)
        {
            GameObject.Destroy(m_Joystick.gameObject);
            m_Joystick = null;
        }
    }


    public override void Destory()
    {
        base.Destory();
        CloseJoystick();
    }

    private Vector3 Toward(Vector3 point, Vector3 offset)
    {
        // Works only with an enabled perspective camera; otherwise it returns Vector3.zero.
        if (m_Camera3D != null && m_Camera3D.enabled && !m_Camera3D.orthographic)
        {

            Matrix4x4 mat1 = Matrix4x4.identity;
            mat1.SetRow(0, new Vector4(Screen.width, 0, 0, 0));
            mat1.SetRow(1, new Vector4(0, Screen.height, 0, 0));
            mat1.SetRow(2, new Vector4(0, 0, 1, 0));

            Matrix4x4 mat2 = Matrix4x4.identity;
            mat2.SetRow(0, new Vector4(0.5f, 0, 0, 0.5f));
            mat2.SetRow(1, new Vector4(0, 0.5f, 0, 0.5f));
            mat2.SetRow(2, new Vector4(0, 0, -1, 0));


            Matrix4x4 mat;
            // The chain maps world to view, view to clip space, clip x and y from -1..1 to 0..1
            // with z negated, then scales x by Screen.width and y by Screen.height; MultiplyPoint
            // divides by w. For example, a point at clip (0, 0) lands at (Screen.width/2,
            // Screen.height/2).
            mat = mat1 * mat2 * m_Camera3D.projectionMatrix * m_Camera3D.worldToCameraMatrix;

            Vector3 p1 = mat.MultiplyPoint(point);
            // The axis is added in these screen units with the depth kept, and the inverse matrix
            // carries the shifted point back to world space.
            Vector3 p2 = new Vector3(p1.x + offset.x, p1.y + offset.y, p1.z);

            Matrix4x4 inverse = mat.inverse;
            return inverse.MultiplyPoint(p2);
        }
        return Vector3.zero;
    }

    private void JoystickMoveStart(MovingJoystick move)
    {
        m_bStart = true;
    }

    private void JoystickTouchUp(MovingJoystick move)
    {
        // Lifting the finger ends the move the same way as the joystick's own move end.
        JoystickMoveEnd(move);
    }

    private void JoystickMove(MovingJoystick move)
    {
        if (m_bEnable && m_bStart)
        {
            Player player = Global.GetSingel().itfMianPlayer;
            if (EntityManager.IsSafeEntity(player))
            {
                Transform trans = player.itfObjTarget.transform;

                Vector3 toward = Toward(trans.position, move.joystickAxis);
                // Flattening to the player's height keeps the direction horizontal.
                toward.y = trans.position.y;
                Vector3 direction = toward - trans.position;

                float angle = Utility.AxisAngle(trans.forward, direction, trans.up);


                // The direction is rebuilt from the player's rotation and the angle about its up
                // axis, then scaled into a step. With a length-1 direction, a smoothDeltaTime of
                // 0.02 and a speed of 40, the touch point is 0.8 units ahead.
                direction = trans.rotation * Utility.Rotation(angle, trans.up) * Vector3.forward;
                tagSenceTouch info = new tagSenceTouch();
                info.vTouchPos = trans.position + direction * Time.smoothDeltaTime * m_fSpeed;
                info.m_bShowTouch = false; 

                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_SENCE_TOUCH, info);
            }
        }
    }

    private void JoystickMoveEnd(MovingJoystick move)
    {
        m_bStart = false;
        if (Global.GetSingel().itfMianPlayer != null)
        {
            PlayerAISys sys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as PlayerAISys;
            // Only a move AI state is reset; any other AI state is left running after release.
            if (sys != null && sys.itfAIState is AIMove<Player, AISystem<Player>>)
            {
                sys.ResetAIState();
            }
        }
    }
}
