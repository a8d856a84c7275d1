/*
 * Drives the in-game settings panel. It wires the panel's widgets to handlers, loads each setting
 * when the panel opens and writes the settings back when it closes. Settings come from role-scoped
 * PlayerPrefs keys (the role id followed by a setting name) and from the player info manager.
 * Toggle rows are sliders that snap to 0 or 1 on release, while option rows open a dropdown, and
 * FalseSetTrue with SetFalse keeps at most one dropdown open. The int fields hold each setting's
 * current choice and are the state shared by the handlers, OnOpen and OnClose. Control-layout
 * choices take effect at once through GameConfig and dispatched events, while the friend, team and
 * chat switches are sent to the server only on close, and only when they changed.
 */
using FrameBase;
using UnityEngine;
using Protocol;

public class SetGameProxy : BaseViewProxy
{
    /// <summary>
    /// Typed alias of the base class's mView, set in OnInit and cleared in OnDestroy; every handler
    /// dereferences it, so handlers can only work between those two calls.
    /// </summary>
    private SetGameView mSetGameView;

    private SetGameViewData mSetGameViewData;

    /// <summary>
    /// Two-state toggle values, 0 or 1, for background music, sound effects and the push row; each
    /// mirrors its slider after a release snaps it, and is saved under the role-scoped key of the
    /// same name in OnClose.
    /// </summary>
    private int MusicSlider;
    private int MusicSoundSlider;
    private int TuisongSlider;
    /// <summary>
    /// Continuous value taken from the volume slider, pushed to the audio manager, and saved with
    /// SetFloat rather than SetInt on close.
    /// </summary>
    private float VolumeNun;
    /// <summary>
    /// Shake toggle, 0 or 1; it is turned into PlayerInfoManager.CanShake in OnClose.
    /// </summary>
    private int Shake;
    /// <summary>
    /// Selected voice option, 0, 1 or 2, used both as the label index for SetFont and the highlight
    /// index for SetSpr3.
    /// </summary>
    private int VoiceID;
    /// <summary>
    /// Cast into GameConfig's shadow quality and shadow type in OnOpen and saved per role in
    /// OnClose.
    /// </summary>
    private int Qunlity;
    private int Shadow;

    /// <summary>
    /// Friend, team-invite and chat switches (0 or 1), loaded from the player info manager in
    /// OnOpen and compared against it in OnClose to decide which changes to send.
    /// </summary>
    private int Invite;
    private int Friend;
    private int Chat;


    /// <summary>
    /// Control-tab choices: Joystick 0 is the fixed stick and 1 the free one, FightButton 0 is the
    /// right-hand layout and 1 the left-hand one, matching the GameConfig values their handlers
    /// set.
    /// </summary>
    private int Joystick;
    private int FightButton;
    /// <summary>
    /// Original local positions of the joystick and control-button preview icons; SetPos and
    /// InitControlPanel only ever place the icons at one of these two spots, so both must hold the
    /// untouched layout.
    /// </summary>
    private Vector3 mJoystickPos;
    private Vector3 mControlBtnPos;

    /// <summary>
    /// Builds the view, stretches the background to the screen, subscribes every widget, adapts to
    /// whether the menu proxy exists, records the preview positions and finally calls OnOpen to
    /// load the settings into the widgets.
    /// </summary>
    public override void OnInit(GameObject obj)
    {
		mView = new SetGameView (obj);
        mSetGameView = mView as SetGameView;

        // Scale factor that turns screen pixels into UI units; for example a factor of 0.5 on a
        // 1334×750 screen sizes the background to 667×375, with CeilToInt rounding any fraction
        // up.
        float de = UIManager.Instance.GetScalePre();

        mSetGameView._bg.height = Mathf.CeilToInt(Screen.height * de);
        mSetGameView._bg.width = Mathf.CeilToInt(Screen.width * de);
        // A unit scale keeps the width and height just set as the background's actual size.
        mSetGameView._bg.transform.localScale = new Vector3(1,1,1);
        
        // Toggle rows subscribe to onPress rather than onClick because their handlers act on
        // release, once the slider has been dragged to its final value.
        UIEventListener.Get(mSetGameView._exit).onClick += OnClickExitSetGameBtn;
        UIEventListener.Get(mSetGameView._musicbgbtn).onPress += OnPressMusicBtn;
        UIEventListener.Get(mSetGameView._musicsoundbtn).onPress += OnPressMusicSoundBtn;
        UIEventListener.Get(mSetGameView._tuisongbtn).onPress += OnPressTuiSongBtn;
        UIEventListener.Get(mSetGameView._volumebtn).onPress += OnPressVolumeBtn;
        UIEventListener.Get(mSetGameView._ShakeBtn).onPress += OnPressShakeBtn;
  
        // Each option row pairs a dropdown opener (the XL button) with one click handler per
        // choice; the choice fields are sprites, hence the gameObject lookup.
        UIEventListener.Get(mSetGameView._VoiceXl).onClick += OnClickVoiceXLBTN;
        UIEventListener.Get(mSetGameView._Voicekq.gameObject).onClick += OnClickVoiceKQ;
        UIEventListener.Get(mSetGameView._Voicegb.gameObject).onClick += OnClickVoiceGB;
        UIEventListener.Get(mSetGameView._Voicewifi.gameObject).onClick += OnClickVoiceWIFI;
     
        UIEventListener.Get(mSetGameView._InviteXL).onClick += OnClickInviteXLBTN;
        UIEventListener.Get(mSetGameView._Invite2.gameObject).onClick += OnClickInvite2;
        UIEventListener.Get(mSetGameView._Invite3.gameObject).onClick += OnClickInvite3;

        UIEventListener.Get(mSetGameView._FriendXL).onClick += OnClickFriendXLBTN;
        UIEventListener.Get(mSetGameView._Friend1.gameObject).onClick += OnClickFriend1;
        UIEventListener.Get(mSetGameView._Friend2.gameObject).onClick += OnClickFriend2;

        UIEventListener.Get(mSetGameView._ChatXL).onClick += OnClickChatXLBTN;
        UIEventListener.Get(mSetGameView._Chat1.gameObject).onClick += OnClickChat1;
        UIEventListener.Get(mSetGameView._Chat2.gameObject).onClick += OnClickChat2;

        UIEventListener.Get(mSetGameView._backLogin).onClick += OnClickBackLogin;
        
        // Both box areas close whichever dropdown is open through the same handler.
        UIEventListener.Get(mSetGameView._Box).onClick += OnClickBox;
        UIEventListener.Get(mSetGameView._Box1).onClick += OnClickBox;

        UIEventListener.Get(mSetGameView._JoystickXL).onClick += OnClickJoystickXLBTN;
        UIEventListener.Get(mSetGameView._Joystick1.gameObject).onClick += OnClickJoystick1;
        UIEventListener.Get(mSetGameView._Joystick2.gameObject).onClick += OnClickJoystick2;

        UIEventListener.Get(mSetGameView._FightButtonXL).onClick += OnClickFightButtonXLBTN;
        UIEventListener.Get(mSetGameView._FightButton1.gameObject).onClick += OnClickFightButton1;
        UIEventListener.Get(mSetGameView._FightButton2.gameObject).onClick += OnClickFightButton2;
        UIEventListener.Get(mSetGameView._BaseBtn.gameObject).onClick += OnClickTagBase;
        UIEventListener.Get(mSetGameView._ControlBtn.gameObject).onClick += OnClickTagControl;
        // Without a menu proxy instance the back-to-login button is hidden and the background
        // tween ends at 0.1 instead of 1.
        if (MenuViewProxy.Instance==null)
        {
            mSetGameView._backLogin.SetActive(false);
            mSetGameView._bgtween.to = 0.1f;
        }
        else
        {
            mSetGameView._backLogin.SetActive(true);
            mSetGameView._bgtween.to = 1;
        }
        // OnOpen, called at the end of this method, overwrites both texts with built strings.
        mSetGameView._QQLab.text = TextData.QQ;
        mSetGameView._Vers.text = TextData.BB;
        // Captured before InitControlPanel or SetPos can move the icons.
        mJoystickPos = mSetGameView._JoystickIcon.transform.localPosition;
        mControlBtnPos = mSetGameView._ControlIcon.transform.localPosition;
        // The panel starts on the base tab; the control tab is shown only by OnClickTagControl.
        mSetGameView._ControlRoot.SetActive(false);
        OnOpen();
    }
    /// <summary>
    /// Shows the base tab, swaps the two tab sprites so the active tab uses the first sprite name,
    /// and closes any open dropdown.
    /// </summary>
    void OnClickTagBase(GameObject obj)
    {
        mSetGameView._ControlRoot.SetActive(false);
        mSetGameView._BaseRoot.SetActive(true);
        mSetGameView._BaseBtn.spriteName = "tx_biaoqian1";
        mSetGameView._ControlBtn.spriteName = "tx_biaoqian2";
        FalseSetTrue(null);
    }
    /// <summary>
    /// Shows the control tab, closes any open dropdown, then reloads the control choices from
    /// PlayerPrefs and positions the preview icons.
    /// </summary>
    void OnClickTagControl(GameObject obj)
    {
        mSetGameView._ControlRoot.SetActive(true);
        mSetGameView._BaseRoot.SetActive(false);
        mSetGameView._BaseBtn.spriteName = "tx_biaoqian2";
        mSetGameView._ControlBtn.spriteName = "tx_biaoqian1";
        FalseSetTrue(null);
        InitControlPanel();
    }
    /// <summary>
    /// Reads the saved fight-button and joystick choices for the current role (PlayerPrefs.GetInt
    /// returns 0 for an absent key), sets both labels and places the previews. With Joystick 1 the
    /// stick icon is hidden and only the control icon moves; otherwise FightButton 1 swaps the two,
    /// putting the control icon at mJoystickPos and the stick icon at mControlBtnPos.
    /// </summary>
    private void InitControlPanel()
    {
        FightButton = PlayerPrefs.GetInt(PlayerInfoManager.Instance.RoleId + "FightButton");
        SetFont(FightButton, mSetGameView._FightButtonLab, TextData.Right, TextData.Left,"");
        Joystick = PlayerPrefs.GetInt(PlayerInfoManager.Instance.RoleId + "Joystick");
        SetFont(Joystick, mSetGameView._JoystickLab, TextData.Joystick1, TextData.Joystick2, "");
        if (Joystick == 1)
        {
            mSetGameView._JoystickIcon.SetActive(false);
            if (FightButton == 0)
            {
                mSetGameView._ControlIcon.transform.localPosition = mControlBtnPos;
            }
            else
            {
                mSetGameView._ControlIcon.transform.localPosition = mJoystickPos;
            }
        }
        else
        {
            if (FightButton == 0)
            {
                mSetGameView._ControlIcon.transform.localPosition = mControlBtnPos;
                mSetGameView._JoystickIcon.transform.localPosition =mJoystickPos;
            }
            else
            {
                mSetGameView._ControlIcon.transform.localPosition = mJoystickPos;
                mSetGameView._JoystickIcon.transform.localPosition = mControlBtnPos;
            }
        }
    }
    /// <summary>
    /// Same placement rules as InitControlPanel, but driven by the in-memory fields, and it also
    /// shows the stick icon again when Joystick is 0, so switching from free back to fixed brings
    /// the preview back.
    /// </summary>
    void SetPos()
    {
        if (Joystick == 1)
        {
            mSetGameView._JoystickIcon.SetActive(false);
            if (FightButton == 0)
            {
                mSetGameView._ControlIcon.transform.localPosition = mControlBtnPos;
            }
            else
            {
                mSetGameView._ControlIcon.transform.localPosition = mJoystickPos;
            }
        }
        else
        {
            mSetGameView._JoystickIcon.SetActive(true);
            if (FightButton == 0)
            {
                mSetGameView._ControlIcon.transform.localPosition = mControlBtnPos;
                mSetGameView._JoystickIcon.transform.localPosition = mJoystickPos;
            }
            else
            {
                mSetGameView._ControlIcon.transform.localPosition = mJoystickPos;
                mSetGameView._JoystickIcon.transform.localPosition = mControlBtnPos;
            }
        }
    }
    /// <summary>
    /// Hides the back-to-login button whenever data is passed in, whatever the menu check in OnInit
    /// decided.
    /// </summary>
    public override void OnInitData(object obj)
    {
        mSetGameView._backLogin.SetActive(false);
        
    }

    /// <summary>
    /// Marks the next login as a first login before asking the platform layer to log out.
    /// </summary>
    private void OnClickBackLogin(GameObject obj)
    {
        GameConfig.FirtLogin = true;
        AndroidPlatform._intance.Logout();       
    }

    /// <summary>
    /// Runs on release only, when no is false. The slider snaps to 0 or 1 with a band in between:
    /// from 0 it turns on at 0.4 or more, and from 1 it turns off at 0.6 or less. For example
    /// dragging from 0 to 0.5 turns music on and sets the slider to 1, while dragging to 0.3 leaves
    /// it off and snaps it back to 0. State 1 shows TextData.SetGameMin and state 0 SetGameMax, as
    /// in OnOpen.
    /// </summary>
    private void OnPressMusicBtn(GameObject go, bool no)
    {
        if (no==false)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            if (MusicSlider == 0)
            {
                if (mSetGameView._musicbgSlider.value >= 0.4f)
                {
                    MusicSlider = 1;
                    Singleton<AudioManager>.Instance.MusicBG = true;
                    mSetGameView._musiclab.text = TextData.SetGameMin;
                    mSetGameView._musicbgSlider.value = MusicSlider;
                }
                else
                {
                    Singleton<AudioManager>.Instance.MusicBG = false;
                    mSetGameView._musicbgSlider.value = MusicSlider;
                }
            }
            else if (MusicSlider == 1)
            {
                if (mSetGameView._musicbgSlider.value <= 0.6f)
                {
                    MusicSlider = 0;
                    Singleton<AudioManager>.Instance.MusicBG = false;
                    mSetGameView._musiclab.text = TextData.SetGameMax;
                    mSetGameView._musicbgSlider.value = MusicSlider;
                }
                else
                {
                    Singleton<AudioManager>.Instance.MusicBG = true;
                    mSetGameView._musicbgSlider.value = MusicSlider;
                }
            }
            // Applies the new MusicBG flag through the audio manager right away; the toggle is
            // written to PlayerPrefs only in OnClose.
            Singleton<AudioManager>.Instance.SetBlackAudio();
        }
    }

    /// <summary>
    /// Same snapping rule as the music toggle, driving the audio manager's MusicSound flag; no
    /// audio refresh call follows here.
    /// </summary>
    private void OnPressMusicSoundBtn(GameObject go, bool no)
    {
        if (no==false)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            if (MusicSoundSlider == 0)
            {
                if (mSetGameView._musicsoundSlider.value >= 0.4f)
                {
                    MusicSoundSlider = 1;
                    Singleton<AudioManager>.Instance.MusicSound = true;
                    mSetGameView._musicsoundlab.text = TextData.SetGameMin;
                    mSetGameView._musicsoundSlider.value = MusicSoundSlider;
                }
                else
                {
                    Singleton<AudioManager>.Instance.MusicSound = false;
                    mSetGameView._musicsoundSlider.value = MusicSoundSlider;
                }
            }
            else if(MusicSoundSlider== 1)
            {
                if (mSetGameView._musicsoundSlider.value <= 0.6f)
                {
                    Singleton<AudioManager>.Instance.MusicSound = false;
                    MusicSoundSlider = 0;
                    mSetGameView._musicsoundlab.text = TextData.SetGameMax;
                    mSetGameView._musicsoundSlider.value = MusicSoundSlider;
                }
                else
                {
                    Singleton<AudioManager>.Instance.MusicSound = true;
                    mSetGameView._musicsoundSlider.value = MusicSoundSlider;
                }
            }
        }
    }

    /// <summary>
    /// Same snapping rule for the push row, but only the field, label and slider change; the value
    /// goes nowhere else until OnClose saves it.
    /// </summary>
    private void OnPressTuiSongBtn(GameObject go, bool no)
    {
        if (no==false)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            if (TuisongSlider == 0)
            {
                if (mSetGameView._tuisongSlider.value >= 0.4f)
                {
                    TuisongSlider = 1;
                    mSetGameView._tuisonglab.text = TextData.SetGameMin;
                    mSetGameView._tuisongSlider.value = TuisongSlider;
                }
                else
                {
                    mSetGameView._tuisongSlider.value = TuisongSlider;
                }
            }
            else if (TuisongSlider == 1)
            {
                if (mSetGameView._tuisongSlider.value <= 0.6f)
                {
                    TuisongSlider = 0;
                    mSetGameView._tuisonglab.text = TextData.SetGameMax;
                    mSetGameView._tuisongSlider.value = TuisongSlider;
                }
                else
                {
                    mSetGameView._tuisongSlider.value = TuisongSlider;
                }
            }
        }
    }
    /// <summary>
    /// Same snapping rule for shake; the value reaches PlayerInfoManager.CanShake only in OnClose.
    /// </summary>
    private void OnPressShakeBtn(GameObject go, bool no)
    {
        if (no == false)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            if (Shake == 0)
            {
                if (mSetGameView._ShakeSlider.value >= 0.4f)
                {
                    Shake = 1;
                    mSetGameView._ShakeLab.text = TextData.SetGameMin;
                    mSetGameView._ShakeSlider.value = Shake;
                }
                else
                {
                    mSetGameView._ShakeSlider.value = Shake;
                }
            }
            else if (Shake == 1)
            {
                if (mSetGameView._ShakeSlider.value <= 0.6f)
                {
                    Shake = 0;
                    mSetGameView._ShakeLab.text = TextData.SetGameMax;
                    mSetGameView._ShakeSlider.value = Shake;
                }
                else
                {
                    mSetGameView._ShakeSlider.value = Shake;
                }
            }
        }
    }

    /// <summary>
    /// On release, takes the slider's continuous value as the volume, hands it to the audio manager
    /// and applies it with SetVolumeNum; the value is saved on close.
    /// </summary>
    private void OnPressVolumeBtn(GameObject go, bool no)
    {
        if (no==false)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            VolumeNun = mSetGameView._volumeSlider.value;
          
            Singleton<AudioManager>.Instance.volumeNum = mSetGameView._volumeSlider.value;
            Singleton<AudioManager>.Instance.SetVolumeNum();
        }
        
    }

    /// <summary>
    /// Sets the label to the text that matches a choice of 0, 1 or 2; any other index leaves the
    /// label unchanged. Callers with only two options pass an empty third text.
    /// </summary>
    private void SetFont(int index, UILabel label, string index1, string index2 , string index3 = "")
    {
        if (index == 0)
        {
            label.text = index1;           
        }
        else if (index == 1)
        {
            label.text = index2;        
        }
        else if (index == 2)
        {
            label.text = index3;
        }       
    }


    /// <summary>
    /// Gives the sprite at the chosen index the pitch sprite name and the other two the no-pitch
    /// name; an index outside 0 to 2 changes nothing.
    /// </summary>
    private void SetSpr3(int index, UISprite index1, UISprite index2, UISprite index3, string pitch, string Nopitch)
    {
        if (index == 0)
        {           
            index1.spriteName = pitch;
            index2.spriteName = Nopitch;
            index3.spriteName = Nopitch;
        }
        else if (index == 1)
        {           
            index1.spriteName = Nopitch;
            index2.spriteName = pitch; 
            index3.spriteName = Nopitch;
        }
        else if (index == 2)
        {
            index1.spriteName = Nopitch;
            index2.spriteName = Nopitch;
            index3.spriteName = pitch;
        }
    }
    /// <summary>
    /// Two-option form of SetSpr3; an index other than 0 or 1 leaves both sprites as they are.
    /// </summary>
    private void SetSpr2(int index, UISprite index1, UISprite index2,  string pitch, string Nopitch)
    {
        if (index == 0)
        {            
            index1.spriteName = pitch;
            index2.spriteName = Nopitch;        
        }
        else if (index == 1)
        {          
            index1.spriteName = Nopitch;
            index2.spriteName = pitch;
        }
    }




    private void OnClickBox(GameObject go)
    {
        FalseSetTrue(null);
    }


    /// <summary>
    /// Opens dropdown go while closing the one currently open, acting as a toggle: if go is already
    /// active it is only closed. For example, with the voice list open, clicking the invite opener
    /// closes voice and opens invite, while clicking the voice opener again only closes it. A null
    /// go only closes.
    /// </summary>
    private void FalseSetTrue(GameObject go = null)
    {
        
        if (go!=null)
        {
            if (go.activeInHierarchy==true)
            {
                SetFalse();
            }
            else
            {
                SetFalse();
                go.SetActive(true);
            }
        }
        else
        {
            SetFalse();
        }
    }

    /// <summary>
    /// Closes the first active dropdown in the order voice, invite, friend, chat, joystick, fight
    /// button, and resets that row's label from its stored choice. Because this is an else-if
    /// chain, one call closes at most one dropdown, which matches FalseSetTrue keeping only one
    /// open.
    /// </summary>
    private void SetFalse()
    {
        if (mSetGameView._VoiceBG.activeInHierarchy == true)
        {
            mSetGameView._VoiceBG.SetActive(false);
            SetFont(VoiceID, mSetGameView._VoiceLab, TextData.SetGameMax, TextData.SetGameMin, TextData.SetGameVoiceWifi);
        }
        else 
        if (mSetGameView._InviteBG.activeInHierarchy == true)
        {
            mSetGameView._InviteBG.SetActive(false);
            SetFont(Invite, mSetGameView._InviteLab, TextData.Invite3, TextData.Invite2, "");
        }
        else if (mSetGameView._FriendBG.activeInHierarchy ==true)
        {
            mSetGameView._FriendBG.SetActive(false);
            SetFont(Friend, mSetGameView._FriendLab, TextData.Friend2, TextData.Friend1, "");
        }
        else
        if (mSetGameView._ChatBG.activeInHierarchy == true)
        {
            mSetGameView._ChatBG.SetActive(false);
            SetFont(Chat, mSetGameView._ChatLab, TextData.Chat1, TextData.Chat2, "");
        }
        else if (mSetGameView._JoystickBG.activeInHierarchy == true)
        {
            mSetGameView._JoystickBG.SetActive(false);
            SetFont(Joystick, mSetGameView._JoystickLab, TextData.Joystick1, TextData.Joystick2, "");
        }
        else if (mSetGameView._FightButtonBG.activeInHierarchy == true)
        {
            mSetGameView._FightButtonBG.SetActive(false);
            SetFont(FightButton, mSetGameView._FightButtonLab, TextData.Right, TextData.Left, "");
        }
    }


    /// <summary>
    /// Toggles the voice dropdown and highlights the current VoiceID among its three entries.
    /// </summary>
    private void OnClickVoiceXLBTN(GameObject obj)
    {    
        FalseSetTrue(mSetGameView._VoiceBG);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SetSpr3(VoiceID, mSetGameView._Voicekq, mSetGameView._Voicegb, mSetGameView._Voicewifi, TextData.SetGamePitchSpr, TextData.SetGameNoPitchSpr);
    }

    /// <summary>
    /// Each voice choice stores its index, closes the list and relabels the row; VoiceID is saved
    /// only on close.
    /// </summary>
    private void OnClickVoiceKQ(GameObject obj)
    {
        VoiceID = 0;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mSetGameView._VoiceBG.SetActive(false);
        SetFont(VoiceID, mSetGameView._VoiceLab, TextData.SetGameMax, TextData.SetGameMin, TextData.SetGameVoiceWifi);
    }

    private void OnClickVoiceGB(GameObject obj)
    {
        VoiceID =1;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mSetGameView._VoiceBG.SetActive(false);
        SetFont(VoiceID, mSetGameView._VoiceLab, TextData.SetGameMax, TextData.SetGameMin, TextData.SetGameVoiceWifi);
    }

    private void OnClickVoiceWIFI(GameObject obj)
    {
        VoiceID = 2;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mSetGameView._VoiceBG.SetActive(false);
        SetFont(VoiceID, mSetGameView._VoiceLab, TextData.SetGameMax, TextData.SetGameMin, TextData.SetGameVoiceWifi);
    }


    /// <summary>
    /// Toggles the fight-button dropdown with the current side highlighted.
    /// </summary>
    private void OnClickFightButtonXLBTN(GameObject obj)
    {
        FalseSetTrue(mSetGameView._FightButtonBG);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SetSpr2(FightButton, mSetGameView._FightButton1, mSetGameView._FightButton2, TextData.SetGamePitchSpr, TextData.SetGameNoPitchSpr);
    }
    /// <summary>
    /// Applies the right-hand layout at once: it updates GameConfig and the preview icons, saves
    /// the choice under the role key, dispatches both the fight-UI and joystick type events, then
    /// closes the list and relabels.
    /// </summary>
    private void OnClickFightButton1(GameObject obj)
    {
        FightButton = 0;
        GameConfig.GameFightButtonType = GameConfig.FightButtonType.Right;
        SetPos();
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        PlayerPrefs.SetInt(PlayerInfoManager.Instance.RoleId + "FightButton", FightButton);
        EventManager.Instance.DispachEvent(GameEventDefine.Action_SetFightUIType);
        EventManager.Instance.DispachEvent(GameEventDefine.Action_SetJoystickType);
        mSetGameView._FightButtonBG.SetActive(false);
        SetFont(FightButton, mSetGameView._FightButtonLab, TextData.Right, TextData.Left, "");
    }

    /// <summary>
    /// Left-hand counterpart of OnClickFightButton1, with the same steps in a slightly different
    /// order.
    /// </summary>
    private void OnClickFightButton2(GameObject obj)
    {
        FightButton = 1;
        GameConfig.GameFightButtonType = GameConfig.FightButtonType.Left;
        SetPos();
        PlayerPrefs.SetInt(PlayerInfoManager.Instance.RoleId + "FightButton", FightButton);
        EventManager.Instance.DispachEvent(GameEventDefine.Action_SetFightUIType);
        EventManager.Instance.DispachEvent(GameEventDefine.Action_SetJoystickType);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mSetGameView._FightButtonBG.SetActive(false);
        SetFont(FightButton, mSetGameView._FightButtonLab, TextData.Right, TextData.Left, "");
    }
    
    /// <summary>
    /// Toggles the joystick dropdown with the current type highlighted.
    /// </summary>
    private void OnClickJoystickXLBTN(GameObject obj)
    {
        FalseSetTrue(mSetGameView._JoystickBG);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SetSpr2(Joystick, mSetGameView._Joystick1, mSetGameView._Joystick2, TextData.SetGamePitchSpr, TextData.SetGameNoPitchSpr);
    }
    /// <summary>
    /// Selects the fixed joystick (0): sets GameConfig, repositions the previews and shows the
    /// stick icon again through SetPos, saves the choice per role and dispatches the joystick and
    /// fight-UI events.
    /// </summary>
    private void OnClickJoystick1(GameObject obj)
    {
        Joystick = 0;
        GameConfig.GameJoystickType = GameConfig.JoystickType.Fixed;
        SetPos();
        PlayerPrefs.SetInt(PlayerInfoManager.Instance.RoleId + "Joystick", Joystick);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mSetGameView._JoystickBG.SetActive(false);
        EventManager.Instance.DispachEvent(GameEventDefine.Action_SetJoystickType);
        EventManager.Instance.DispachEvent(GameEventDefine.Action_SetFightUIType);
        SetFont(Joystick, mSetGameView._JoystickLab, TextData.Joystick1, TextData.Joystick2, "");
    }

    /// <summary>
    /// Selects the free joystick (1); with this value SetPos hides the stick preview.
    /// </summary>
    private void OnClickJoystick2(GameObject obj)
    {
        Joystick = 1;
        GameConfig.GameJoystickType = GameConfig.JoystickType.Free;
        SetPos();
        PlayerPrefs.SetInt(PlayerInfoManager.Instance.RoleId + "Joystick", Joystick);
        EventManager.Instance.DispachEvent(GameEventDefine.Action_SetJoystickType);
        EventManager.Instance.DispachEvent(GameEventDefine.Action_SetFightUIType);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mSetGameView._JoystickBG.SetActive(false);
        SetFont(Joystick, mSetGameView._JoystickLab, TextData.Joystick1, TextData.Joystick2, "");
    }


    /// <summary>
    /// Invite dropdown: choice 0 highlights _Invite2 and labels the row with TextData.Invite3,
    /// while choice 1 highlights _Invite3 and uses Invite2.
    /// </summary>
    private void OnClickInviteXLBTN(GameObject obj)
    {
        FalseSetTrue(mSetGameView._InviteBG);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SetSpr2(Invite, mSetGameView._Invite2, mSetGameView._Invite3, TextData.SetGamePitchSpr, TextData.SetGameNoPitchSpr);
    }
    /// <summary>
    /// The team switch is sent to the server in OnClose only if it differs from
    /// PlayerInfoManager.SetTeam.
    /// </summary>
    private void OnClickInvite2(GameObject obj)
    {
        Invite = 0;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mSetGameView._InviteBG.SetActive(false);
        SetFont(Invite, mSetGameView._InviteLab, TextData.Invite3, TextData.Invite2, "");
    }
    private void OnClickInvite3(GameObject obj)
    {
        Invite = 1;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mSetGameView._InviteBG.SetActive(false);
        SetFont(Invite, mSetGameView._InviteLab, TextData.Invite3, TextData.Invite2, "");
    }

    /// <summary>
    /// Friend dropdown: choice 0 highlights _Friend1 and labels the row with TextData.Friend2,
    /// while choice 1 highlights _Friend2 with Friend1.
    /// </summary>
    private void OnClickFriendXLBTN(GameObject obj)
    {
        FalseSetTrue(mSetGameView._FriendBG);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SetSpr2(Friend, mSetGameView._Friend1, mSetGameView._Friend2, TextData.SetGamePitchSpr, TextData.SetGameNoPitchSpr);
    }
    /// <summary>
    /// Stays local until OnClose compares it with SetGameFriends.
    /// </summary>
    private void OnClickFriend1(GameObject obj)
    {
        Friend = 0;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mSetGameView._FriendBG.SetActive(false);
        SetFont(Friend, mSetGameView._FriendLab, TextData.Friend2, TextData.Friend1, "");
    }

    private void OnClickFriend2(GameObject obj)
    {
        Friend = 1;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mSetGameView._FriendBG.SetActive(false);
        SetFont(Friend, mSetGameView._FriendLab, TextData.Friend2, TextData.Friend1, "");
    }

    /// <summary>
    /// Chat dropdown, with choice 0 for _Chat1 and 1 for _Chat2; the value is sent on close when it
    /// differs from SetChat.
    /// </summary>
    private void OnClickChatXLBTN(GameObject obj)
    {
        FalseSetTrue(mSetGameView._ChatBG);
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SetSpr2(Chat, mSetGameView._Chat1, mSetGameView._Chat2, TextData.SetGamePitchSpr, TextData.SetGameNoPitchSpr);
    }

    private void OnClickChat1(GameObject obj)
    {
        Chat = 0;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mSetGameView._ChatBG.SetActive(false);
        SetFont(Chat, mSetGameView._ChatLab, TextData.Chat1, TextData.Chat2, "");
    }

    private void OnClickChat2(GameObject obj)
    {
        Chat = 1;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mSetGameView._ChatBG.SetActive(false);
        SetFont(Chat, mSetGameView._ChatLab, TextData.Chat1, TextData.Chat2, "");
    }


    private void OnClickExitSetGameBtn(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        UIManager.Instance.CloseUI(UI_SkinID.UI_SetGame);
    }

    private void OnClickGameTuiSongBtn(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
    }

    private void OnClickGameFriendBtn(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
    }


    /// <summary>
    /// Replays both entry tweens from their start and reloads every setting into the widgets.
    /// Absent PlayerPrefs keys read as 0, so a role with no saved keys starts with music, sound,
    /// push and shake at 0 and volume at 0.
    /// </summary>
    public override void OnOpen()
    {
        mSetGameView._tweenpos.ResetToBeginning();
        mSetGameView._tweenpos.PlayForward();
        mSetGameView._bgtween.ResetToBeginning();
        mSetGameView._bgtween.PlayForward();
        MusicSlider = PlayerPrefs.GetInt(PlayerInfoManager.Instance.RoleId + "MusicSlider");
        // A saved value other than 0 or 1 leaves the audio flag, slider and label untouched; the
        // same holds for shake and sound below.
        if (MusicSlider == 0)
        {
            Singleton<AudioManager>.Instance.MusicBG = false;
            mSetGameView._musicbgSlider.value = MusicSlider;
            mSetGameView._musiclab.text = TextData.SetGameMax;
        }
        else if (MusicSlider == 1)
        {
            Singleton<AudioManager>.Instance.MusicBG = true;
            mSetGameView._musicbgSlider.value = MusicSlider;
            mSetGameView._musiclab.text = TextData.SetGameMin;
        }
        Shake = PlayerPrefs.GetInt(PlayerInfoManager.Instance.RoleId + "Shake");
        if (Shake == 0)
        {           
            mSetGameView._ShakeSlider.value = Shake;
            mSetGameView._ShakeLab.text = TextData.SetGameMax;
        }
        else if(Shake==1)
        {           
            mSetGameView._ShakeSlider.value =Shake;
            mSetGameView._ShakeLab.text = TextData.SetGameMin;
        }
        MusicSoundSlider = PlayerPrefs.GetInt(PlayerInfoManager.Instance.RoleId + "MusicSoundSlider");
        if (MusicSoundSlider == 0)
        {
            Singleton<AudioManager>.Instance.MusicSound = false;
            mSetGameView._musicsoundSlider.value = MusicSoundSlider;
            mSetGameView._musicsoundlab.text = TextData.SetGameMax;
        }
        else if (MusicSoundSlider == 1)
        {
            Singleton<AudioManager>.Instance.MusicSound = true;
            mSetGameView._musicsoundSlider.value = MusicSoundSlider;
            mSetGameView._musicsoundlab.text = TextData.SetGameMin;
        }


        TuisongSlider = PlayerPrefs.GetInt(PlayerInfoManager.Instance.RoleId + "TuisongSlider");
        // Unlike the other toggles, the slider takes the raw saved value, and any nonzero value
        // gets the Min label.
        mSetGameView._tuisongSlider.value = TuisongSlider;
        if (TuisongSlider == 0)
        {
            mSetGameView._tuisonglab.text = TextData.SetGameMax;
        }
        else
        {
            mSetGameView._tuisonglab.text = TextData.SetGameMin;
        }
        VolumeNun = PlayerPrefs.GetFloat(PlayerInfoManager.Instance.RoleId + "VolumeNun");
        mSetGameView._volumeSlider.value = VolumeNun;

       
        VoiceID = PlayerPrefs.GetInt(PlayerInfoManager.Instance.RoleId + "VoiceID");
        SetFont(VoiceID, mSetGameView._VoiceLab, TextData.SetGameMax, TextData.SetGameMin, TextData.SetGameVoiceWifi);

        // Casts the current Shadow and Qunlity field values into GameConfig's enums.
        GameConfig.shadowType = (GameConfig.ShadowType)Shadow;
        GameConfig.shadowQuality = (GameConfig.ShadowQuality)Qunlity;
        Singleton<AudioManager>.Instance.volumeNum = VolumeNun;


        // These copies become the baseline that OnClose compares against, so only changed switches
        // are sent.
        Friend = PlayerInfoManager.Instance.SetGameFriends;
        Chat = PlayerInfoManager.Instance.SetChat;
        Invite = PlayerInfoManager.Instance.SetTeam;
        SetFont(Invite, mSetGameView._InviteLab, TextData.Invite3, TextData.Invite2, "");
        SetFont(Friend, mSetGameView._FriendLab, TextData.Friend2, TextData.Friend1, "");
        SetFont(Chat, mSetGameView._ChatLab, TextData.Chat1, TextData.Chat2, "");
        // A null or empty constant hides _QQLab; otherwise the label shows a fixed prefix followed
        // by the value, which is fetched a second time for the text.
        string a= ClientConstant.Instance.GetValue("12");
        if (a == null || a.Length == 0)
        {
            mSetGameView._QQLab.gameObject.SetActive(false);
        }
        else
        {
            mSetGameView._QQLab.text = "官网QQ群:      " + ClientConstant.Instance.GetValue("12");
        }        
        // The version label joins a fixed prefix with GameConfig.CurGameVersion.
        mSetGameView._Vers.text = "版本:     "+GameConfig.CurGameVersion;
        base.OnOpen();
    }

    /// <summary>
    /// Sends each friend, team or chat switch that differs from the player info manager, saves
    /// every per-role setting, turns Shake into CanShake and, when the menu is the current UI,
    /// replays the menu animation.
    /// </summary>
    public override void OnClose()
    {
        if (Friend != PlayerInfoManager.Instance.SetGameFriends)
        {
            NetMessageSendManager.Instance.SendRoleSetChange(PlayerInfoManager.Instance.RoleId, PsSwitchType.FRIEND, Friend);
        }
        if (Invite != PlayerInfoManager.Instance.SetTeam)
        {
            NetMessageSendManager.Instance.SendRoleSetChange(PlayerInfoManager.Instance.RoleId, PsSwitchType.TEAM, Invite);
        }
        if (Chat != PlayerInfoManager.Instance.SetChat)
        {
            NetMessageSendManager.Instance.SendRoleSetChange(PlayerInfoManager.Instance.RoleId, PsSwitchType.CHAT, Chat);
        }
        PlayerPrefs.SetInt(PlayerInfoManager.Instance.RoleId + "MusicSlider", MusicSlider);
        PlayerPrefs.SetInt(PlayerInfoManager.Instance.RoleId + "MusicSoundSlider", MusicSoundSlider);
        PlayerPrefs.SetInt(PlayerInfoManager.Instance.RoleId + "TuisongSlider", TuisongSlider);
        PlayerPrefs.SetFloat(PlayerInfoManager.Instance.RoleId + "VolumeNun", VolumeNun);
        PlayerPrefs.SetInt(PlayerInfoManager.Instance.RoleId + "VoiceID", VoiceID);
        PlayerPrefs.SetInt(PlayerInfoManager.Instance.RoleId + "Qunlity", Qunlity);
        PlayerPrefs.SetInt(PlayerInfoManager.Instance.RoleId + "Shadow", Shadow);
        PlayerPrefs.SetInt(PlayerInfoManager.Instance.RoleId + "Shake", Shake);
        // A Shake value other than 0 or 1 keeps CanShake as it was.
        if (Shake == 0)
        {
            PlayerInfoManager.Instance.CanShake = false;
        }
        else if (Shake == 1)
        {
            PlayerInfoManager.Instance.CanShake = true;
        }
        // The null check comes first, so the current-UI lookup is made only while a menu proxy
        // exists.
        if (MenuViewProxy.Instance!=null && UIManager.Instance.mCurUI.m_SkinID == UI_SkinID.UI_Menu)
        {
            MenuViewProxy.Instance.AniPlayForward();
        }
        base.OnClose();
    }
    /// <summary>
    /// Runs OnClose first, so the settings are sent and saved on this path too, then lets the base
    /// clean up before the view references are dropped.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();

        mSetGameView = null;
        mSetGameViewData = null;
    }
}
