/*
 * Turns a single touch into joystick input. Each frame, Update scans the touches, claims one
 * finger, converts its position into a 1920x1080 reference space, moves parts of the bound
 * JoyStickView and passes the finger's offset from the stick centre to the OnMove callback. In
 * free mode the centre jumps to wherever a finger lands; in fixed mode it stays at _guiCenter, and
 * only a touch in the bottom half of the screen on the configured side starts a drag. EventManager
 * events show, hide and re-anchor the stick. OnInitContoll must bind the view before Update does
 * anything, and Init supplies the callback.
 */
using System;
using UnityEngine;
using DG.Tweening;
using FrameBase;
using JoystickType = GameConfig.JoystickType;

public class JoyStickContol : MonoBehaviour
{

    /// <summary>
    /// Receives the finger's offset from the stick centre in reference units, without the clamping
    /// applied to the drawn stick.
    /// </summary>
    public delegate void OnMove(float h, float v);
    private OnMove moveCallBack = null;
    /// <summary>
    /// Restarts the accumulated time that gates the move callback.
    /// </summary>
    public void ClearUpdateTime()
    {
        curtime = 0f;
    }
    private JoyStickView joyStickView = null;
    private UISprite arrow;
    private float curtime;
    /// <summary>
    /// updatetime is only ever set to 0, so the callback fires on every drag frame with a positive
    /// deltaTime.
    /// </summary>
    private float updatetime;
    /// <summary>
    /// parentWidth clamps the ball in fixed mode, and distanceMax clamps the stick in free mode,
    /// both in reference units.
    /// </summary>
    private float parentWidth = 86f;
    private float distanceMax = 78f;
    private float offx = 1f;
    private float offy = 1f;
    private Vector2 _position = Vector3.zero;
    private Vector2 _guiCenter = Vector3.zero;
    /// <summary>
    /// -1 means no finger owns the stick.
    /// </summary>
    private int _fingerId = -1;
    private Vector3 _temp = Vector3.zero;
    private bool isUpdate = true;

    void Awake()
    {
        // Screen-to-reference scale factors. Example: on a 960x540 screen both are 2, so a touch
        // at x 480 maps to 960.
        offx = 1920 / (float)Screen.width;
        offy = 1080 / (float)Screen.height;
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SetJoystickType, SetJoystickType);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_OpenJosytalPanel, OpenJosytalPanel);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_CloseJosytalPanel, CloseJosytalPanel);
		
    }
	private void OpenJosytalPanel(System.Object obj)
	{
        // Without a bound view, the grandparent GameObject is toggled instead.
        this.isUpdate = true;
        if (joyStickView == null)
        {
            this.gameObject.transform.parent.parent.gameObject.SetActive(true);
            return;
        }
        joyStickView.gameObject.SetActive(true);
    }
	private void CloseJosytalPanel(System.Object obj)
	{
        // Closing also ends any drag, centres the ball and dims the arrow to near-zero alpha.
        this.isUpdate = false;
        if (joyStickView == null)
        {
            this.gameObject.transform.parent.parent.gameObject.SetActive(false);
            return;
        }
        joyStickView.gameObject.SetActive(false);
        move = false;
        joyStickView._ball.transform.localPosition = _position = Vector3.zero;
        joyStickView._arrowItem.alpha = 0.004f;
    }

    private void SetJoystickType(System.Object obj)
    {
        // Free mode, or fixed mode with the fight buttons on the right, anchors the stick
        // bottom-left; any other combination anchors it bottom-right.
        if(GameConfig.GameJoystickType == JoystickType.Free || (GameConfig.GameJoystickType == JoystickType.Fixed && GameConfig.GameFightButtonType == GameConfig.FightButtonType.Right))
        {
            joyStickView.gameObject.transform.parent = SingletonExtendMono<UIManager>.Instance.GetUIAnchor(UIAnchorType.BottomLeft).transform;
        }
        else
        {
            joyStickView.gameObject.transform.parent = SingletonExtendMono<UIManager>.Instance.GetUIAnchor(UIAnchorType.BottomRight).transform;
        }
        SetType();
    }
    public void SetType()
    {
        if (GameConfig.GameJoystickType == JoystickType.Free)
        {
            MoveJoyStick = true;
            joyStickView.gameObject.transform.localPosition = Vector3.zero;
        }
        else
        {
            MoveJoyStick = false;
            this.transform.localPosition = joyStickView._bg.transform.localPosition = joyStickView._arrow.transform.localPosition = Vector3.zero;
            if (GameConfig.GameFightButtonType == GameConfig.FightButtonType.Left)
            {
                // The centre is moved by twice the anchor's x. Example: if the anchor sits at x
                // 960, the centre x becomes -272 + 1920 = 1648, which is 272 in from the right
                // edge of the 1920 reference width.
                joyStickView.gameObject.transform.localPosition = _guiCenter = new Vector3(-272, 272, 0);
                _guiCenter.x += joyStickView.gameObject.transform.parent.localPosition.x*2;
            }
            else
            {
                joyStickView.gameObject.transform.localPosition = _guiCenter = new Vector3(272, 272, 0);
            }
            joyStickView._arrowItem.alpha = 0.004f;
        }
        // Decides in Update which screen half can start a fixed-mode drag.
        UIButtonType = GameConfig.GameFightButtonType;
    }

    public void SetGuide()
    {
        // Forces fixed mode on the bottom-left anchor with right-side buttons, whatever GameConfig
        // holds.
        UIButtonType = GameConfig.FightButtonType.Right;
        joyStickView.gameObject.transform.parent = SingletonExtendMono<UIManager>.Instance.GetUIAnchor(UIAnchorType.BottomLeft).transform;
        MoveJoyStick = false;
        this.transform.localPosition = joyStickView._bg.transform.localPosition = joyStickView._arrow.transform.localPosition = Vector3.zero;
        joyStickView.gameObject.transform.localPosition = _guiCenter = new Vector3(272, 272, 0);
        joyStickView._arrowItem.alpha = 0.004f;
    }

    public void OnInitContoll(JoyStickView joyStickView)
    {
        this.joyStickView = joyStickView;
    }

    void OnDestroy()
    {
        // Removes the listeners for the three event ids registered in Awake.
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SetJoystickType);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_OpenJosytalPanel);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_CloseJosytalPanel);
    }

    public void Init(OnMove m)
    {
        moveCallBack = m;
    }
    private bool move = false;

    private bool MoveJoyStick = false;

    private GameConfig.FightButtonType UIButtonType = GameConfig.FightButtonType.Right;

    void Update()
    {
        // Nothing is read until a view is bound and the panel is open.
        if (joyStickView == null||!isUpdate)return;
        int count = Input.touchCount;

        if (joyStickView == null)
        {
            return;
        }
        for (int i = 0; i < count; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (MoveJoyStick)
            {
                if (move)
                {
                    if (touch.fingerId == this._fingerId)
                    {
                        if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                        {
                            // Lifting the finger parks the stick, base and arrow at -200 on every
                            // axis.
                            _fingerId = -1;
                            move = false;
                            _position = Vector3.zero;
                            transform.localPosition = -Vector3.one * 200;
                            this.joyStickView._arrow.transform.localPosition = this.joyStickView._bg.transform.localPosition = -Vector3.one * 200;
                        }
                        else
                        {
                            _position.x = touch.position.x * offx - _guiCenter.x;
                            _position.y = touch.position.y * offx - _guiCenter.y;
                            float magnitude = _position.magnitude;
                            // The drawn stick is clamped while the offset passed to the callback
                            // is not. Example: an offset of (120, 0) has magnitude 120, which
                            // exceeds 78, so the stick sits at centre + (78, 0) and the callback
                            // gets (120, 0).
                            if (magnitude > distanceMax)
                            {
                                _temp = _position.normalized * distanceMax + _guiCenter;
                            }
                            else
                            {
                                _temp = _position.normalized * magnitude + _guiCenter;
                            }
                            transform.localPosition = _temp;
                            // Vector2.Angle is unsigned (0 to 180), so offsets below the centre
                            // use 360 minus it to give a full counter-clockwise angle: (0, -10)
                            // gives 90, which becomes 270.
                            float angle = Vector2.Angle(_position, Vector2.right);
                            Vector3 euler = this.joyStickView._arrow.transform.localEulerAngles;
                            if (_position.y < 0)
                            {
                                angle = 360 - angle;
                            }
                            euler.z = angle;
                            this.joyStickView._arrow.transform.localEulerAngles = euler;
                            curtime += Time.deltaTime;
                            if (curtime > updatetime)
                            {
                                updatetime = 0;
                                curtime = 0;
                                if (moveCallBack != null)
                                {
                                    moveCallBack(_position.x, _position.y);
                                }
                            }
                        }
                    }

                }
                else
                {
                    // While no drag is active, any touch claims the free stick: the base and arrow
                    // move to where it landed, and the loop stops.
                    _fingerId = touch.fingerId;
                    move =  true;
                    _position = Vector3.zero;
                    _guiCenter.x = touch.position.x * offx;
                    _guiCenter.y = touch.position.y * offx;
                    _temp = this.joyStickView._bg.transform.localPosition;
                    _temp.x = _guiCenter.x;
                    _temp.y = _guiCenter.y;
                    _temp.z = 0;
                    joyStickView._bg.transform.localPosition = _temp;
                    joyStickView._arrow.transform.localPosition = _temp;
                    break;
                }
            }
            else
            {
                // Fixed-mode branch, where the centre stays at _guiCenter.
                if (move)
                {
                    if (touch.fingerId == this._fingerId)
                    {
                        if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                        {
                            _fingerId = -1;
                            move = false;
                            joyStickView._ball.transform.localPosition = _position = Vector3.zero;
                            joyStickView._arrowItem.alpha = 0.004f;
                        }
                        else
                        {
                            _position.x = touch.position.x * offx - _guiCenter.x;
                            _position.y = touch.position.y * offy - _guiCenter.y;
                            // The ball is clamped to parentWidth: an offset of (0, 100) places it
                            // at (0, 86).
                            if (CommonUtil.Magnitude(_position.x, _position.y) > parentWidth)
                            {
                                joyStickView._ball.transform.localPosition = _position.normalized * parentWidth;
                            }
                            else
                            {
                                joyStickView._ball.transform.localPosition = _position;
                            }
                            float angle = Vector2.Angle(_position, Vector2.right);
                            Vector3 euler = this.joyStickView._arrow.transform.localEulerAngles;
                            if (_position.y < 0)
                            {
                                angle = 360 - angle;
                            }
                            euler.z = angle;
                            this.joyStickView._arrow.transform.localEulerAngles = euler;
                            curtime += Time.deltaTime;
                            if (curtime > updatetime)
                            {
                                updatetime = 0;
                                curtime = 0;
                                if (moveCallBack != null)
                                {
                                    moveCallBack(_position.x, _position.y);
                                }
                            }
                        }
                        // Scanning stops only at the owning finger; other fingers are skipped.
                        break;
                    }
                }
                else
                {
                    // With right-side buttons, a drag starts only from the bottom-left quarter of
                    // the screen, otherwise only from the bottom-right quarter; Screen.width / 2
                    // is integer division, and a touch exactly on either halfway line starts
                    // nothing.
                    if (UIButtonType == GameConfig.FightButtonType.Right)
                    {
                        if (touch.position.x < Screen.width / 2)
                        {
                            if (touch.position.y < Screen.height / 2)
                            {
                                _fingerId = touch.fingerId;
                                move = true;
                                joyStickView._arrowItem.alpha = 1f;
                                // The start frame moves the ball and arrow but calls no callback;
                                // that begins on the next frame of the drag.
                                _position.x = touch.position.x * offx - _guiCenter.x;
                                _position.y = touch.position.y * offy - _guiCenter.y;
                                if (CommonUtil.Magnitude(_position.x, _position.y) > parentWidth)
                                {
                                    joyStickView._ball.transform.localPosition = _position.normalized * parentWidth;
                                }
                                else
                                {
                                    joyStickView._ball.transform.localPosition = _position;
                                }
                                float angle = Vector2.Angle(_position, Vector2.right);
                                Vector3 euler = this.joyStickView._arrow.transform.localEulerAngles;
                                if (_position.y < 0)
                                {
                                    angle = 360 - angle;
                                }
                                euler.z = angle;
                                this.joyStickView._arrow.transform.localEulerAngles = euler;
                                break;
                            }
                        }
                    }else if(touch.position.x > Screen.width / 2)
                    {
                        if (touch.position.y < Screen.height / 2)
                        {
                            _fingerId = touch.fingerId;
                            move = true;
                            joyStickView._arrowItem.alpha = 1f;
                            _position.x = touch.position.x * offx - _guiCenter.x;
                            _position.y = touch.position.y * offy - _guiCenter.y;
                            if (CommonUtil.Magnitude(_position.x, _position.y) > parentWidth)
                            {
                                joyStickView._ball.transform.localPosition = _position.normalized * parentWidth;
                            }
                            else
                            {
                                joyStickView._ball.transform.localPosition = _position;
                            }
                            float angle = Vector2.Angle(_position, Vector2.right);
                            Vector3 euler = this.joyStickView._arrow.transform.localEulerAngles;
                            if (_position.y < 0)
                            {
                                angle = 360 - angle;
                            }
                            euler.z = angle;
                            this.joyStickView._arrow.transform.localEulerAngles = euler;
                            break;
                        }
                    }
                }
            }
        }

        // With no touches at all, the finger is released, and an active drag is reset to a centred
        // ball and a dimmed arrow in either mode.
        if (count <= 0)
        {
            _fingerId = -1;
            if (move)
            {
                move = false;
                _position = Vector3.zero;
                joyStickView._ball.transform.localPosition = _position = Vector3.zero;
                joyStickView._arrowItem.alpha = 0.004f;
            }
        }
    }

}
