/*
 * Runs the player profile panel: it builds the view, stretches the background to the screen, wraps
 * five flower-rank slots and a numbers sub-panel in their own proxies, and wires up the buttons.
 * OnInitData takes a role id and sends the role-info and flower-rank requests for it. Editing of
 * head, name and signature is enabled only when that id is the local player's own. The replies
 * come back as EventManager events, which OnOpen subscribes and OnClose unsubscribes.
 * ReceiveRoleInfo fills the labels for any role and, for the local role, also refreshes the cached
 * PlayerInfoManager fields. CurrentBtn records which of the two tabs SetOneBtn last showed.
 */
using System;
using UnityEngine;
using FrameBase;
using Protocol;

public class PlayerInfoNewProxy : BaseViewProxy
{
    /// <summary>
    /// Typed reference to mView, so the named widgets can be reached without casting each time; it
    /// is cleared in OnDestroy.
    /// </summary>
    private PlayerInfoNewView mPlayerInfoNewView;
    /// <summary>
    /// Its message handlers are registered in OnInit and unregistered in OnDestroy, so they stay
    /// active across open and close.
    /// </summary>
    private PlayerInfoNewViewData mPlayerInfoNewViewData;

    /// <summary>
    /// Sub-proxy built on _MyInfoBG. Showing or hiding that object in SetOneBtn shows or hides this
    /// proxy's content, and it is opened and closed together with this panel.
    /// </summary>
    private PlayerInfoNumberProxy mplayerInfoNumer;

    /// <summary>
    /// Five slots filled by InitItem from _item0 to _item4. ReceiveFlowerRank shows list entry i in
    /// slot i.
    /// </summary>
    private InfoFlowerRankPreProxy[] infoflowers;


    /// <summary>
    /// 0代表没有，1代表基础信息，2代表我的信息
    /// </summary>
    private int CurrentBtn;

    private GameObject FrameEffect;

    public PlayerInfoNewProxy()
    {

    }

    public override void OnInit(UnityEngine.GameObject obj)
    {
        mView = new PlayerInfoNewView(obj);
        mPlayerInfoNewView = mView as PlayerInfoNewView;

        mPlayerInfoNewViewData = new PlayerInfoNewViewData();


        // The background is sized in UI units as the screen pixels times this scale, so it covers
        // the whole screen. For example, 1920x1080 at 0.5 gives 960x540, with CeilToInt rounding
        // any fraction up.
        float num = SingletonExtendMono<UIManager>.Instance.GetScalePre();

        mPlayerInfoNewView._bg.height = Mathf.CeilToInt(Screen.height * num);
        mPlayerInfoNewView._bg.width = Mathf.CeilToInt(Screen.width * num);
        mPlayerInfoNewView._bg.transform.localScale = Vector3.one;

        // The array has to exist before the InitItem calls below write into it.
        infoflowers = new InfoFlowerRankPreProxy[5];

        InitItem(mPlayerInfoNewView._item0, 0);
        InitItem(mPlayerInfoNewView._item1, 1);
        InitItem(mPlayerInfoNewView._item2, 2);
        InitItem(mPlayerInfoNewView._item3, 3);
        InitItem(mPlayerInfoNewView._item4, 4);

        mPlayerInfoNewViewData.RegistMessageHandler();

        mplayerInfoNumer = new PlayerInfoNumberProxy();
        mplayerInfoNumer.OnInit(mPlayerInfoNewView._MyInfoBG);



      
        UIEventListener.Get(mPlayerInfoNewView._BasicInfoBtn.gameObject).onClick += OnClickBasicInfoBtn;
        UIEventListener.Get(mPlayerInfoNewView._MyInfoBtn.gameObject).onClick += OnClickMyInfoBtn;
        UIEventListener.Get(mPlayerInfoNewView._ExitBtn.gameObject).onClick += OnClickExitBtn;

        UIEventListener.Get(mPlayerInfoNewView._ChangeNameBtn.gameObject).onClick += OnClickChangePlayerNameBtn;
        UIEventListener.Get(mPlayerInfoNewView._ChangeHeadBtn).onClick += OnClickChangeHeadBtn;


        // Starts from the cached area; ReceiveRoleInfo later overwrites it with the server's
        // value.
        mPlayerInfoNewView._LocalLab.text = Singleton<PlayerInfoManager>.Instance.Area;

        // Initialising also opens the panel, so the event listeners are registered and tab 1 is
        // selected as soon as the panel is created.
        OnOpen();
    }




    /// <summary>
    /// Wraps one slot object in its own proxy and stores it at index, which must be 0 to 4 to fit
    /// the array.
    /// </summary>
    private void InitItem(GameObject obj, int index)
    {
        InfoFlowerRankPreProxy temp = new InfoFlowerRankPreProxy();
        temp.OnInit(obj);

        infoflowers[index] = temp;
    }







    private void OnClickChangeHeadBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        SingletonExtendMono<UIManager>.Instance.ShowPopUI<ChangeHeadProxy>(UI_SkinID.UI_ChangeFace, null);
    }

    private void OnClickChangePlayerNameBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<ChangeNameProxy>(UI_SkinID.UI_ChangeName, null);
    }



    /// <summary>
    /// Switches between tab 1 (basic info) and tab 2 (my info). The chosen tab's background and
    /// marker are shown and its label gets the highlight colour, the other tab gets the plain
    /// colour and its parts are hidden, and the dress background is hidden in both cases. Any
    /// number other than 1 or 2 changes nothing, and CurrentBtn stays as it was.
    /// </summary>
    private void SetOneBtn(int number)
    {

        // Clicking the tab that is already shown is ignored, so its layout and scroll position are
        // not reset.
        if (number == CurrentBtn)
        {
            return;
        }

        if (number == 1)
        {
            CurrentBtn = number;


            mPlayerInfoNewView._BasicInfoBG.SetActive(true);

            mPlayerInfoNewView._BasicLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mPlayerInfoNewView._BasicSpr.SetActive(true);



            mPlayerInfoNewView._MyInfoBG.SetActive(false);

            mPlayerInfoNewView._MyInfoLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoInfoBtnCor);

            mPlayerInfoNewView._MyInfoSpr.SetActive(false);


            mPlayerInfoNewView._DressBG.SetActive(false);

            // Moves the picture scroll view back to its start each time the basic tab is shown.
            mPlayerInfoNewView._PictureSV.ResetPosition();
        }
        else if (number == 2)
        {
            CurrentBtn = number;

            mPlayerInfoNewView._BasicInfoBG.SetActive(false);

            mPlayerInfoNewView._BasicLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoBasicBtnCor);

            mPlayerInfoNewView._BasicSpr.SetActive(false);

             

            mPlayerInfoNewView._MyInfoBG.SetActive(true);

            mPlayerInfoNewView._MyInfoLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mPlayerInfoNewView._MyInfoSpr.SetActive(true);

            mPlayerInfoNewView._DressBG.SetActive(false);

            // Opening the my-info tab always starts the numbers panel on its first sub-tab.
            mplayerInfoNumer.SetBtn(1);

        }

    }





    private void OnClickBasicInfoBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SetOneBtn(1);
    }
    private void OnClickMyInfoBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SetOneBtn(2);
    }
    private void OnClickExitBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_PlayerInfo);


    }



    /// <summary>
    /// Sends the text now in the signature input, together with the local role id. The server's
    /// answer arrives as Action_ReceiveSignChange and is handled by ReceiveSignChange.
    /// </summary>
    private void SignClose()
    {
        Singleton<NetMessageSendManager>.Instance.SendSignChange(mPlayerInfoNewView._Sign.value, Singleton<PlayerInfoManager>.Instance.RoleId);
    }





    /// <summary>
    /// obj is compared with the local role id as a string through ToString.
    /// </summary>
    public override void OnInitData(object obj)
    {
        string str = obj.ToString();


        if (str == Singleton<PlayerInfoManager>.Instance.RoleId)
        {
            // The signature submit handler is attached only for the player's own profile; OnClose
            // detaches it.
            EventDelegate.Add(mPlayerInfoNewView._Sign.onSubmit, new EventDelegate.Callback(SignClose));

            Singleton<NetMessageSendManager>.Instance.SendRoleInfo(Singleton<PlayerInfoManager>.Instance.RoleId);

            Singleton<NetMessageSendManager>.Instance.SendFlowerRankList(Singleton<PlayerInfoManager>.Instance.RoleId);

            mPlayerInfoNewView._ChangeHeadBtn.SetActive(true);
            mPlayerInfoNewView._ChangeNameBtn.SetActive(true);
            // Turning the collider off stops the signature input from receiving clicks, so another
            // player's signature is read-only.
            mPlayerInfoNewView._Sign.GetComponent<Collider2D>().enabled = true;
        }
        else
        {
            Singleton<NetMessageSendManager>.Instance.SendRoleInfo(str);

            Singleton<NetMessageSendManager>.Instance.SendFlowerRankList(str);

            mPlayerInfoNewView._ChangeHeadBtn.SetActive(false);
            mPlayerInfoNewView._ChangeNameBtn.SetActive(false);
            mPlayerInfoNewView._Sign.GetComponent<Collider2D>().enabled = false;
        }



    }

    /// <summary>
    /// Called at the end of OnInit and on each later open. Each listener added here is removed in
    /// OnClose, so the two calls have to stay paired.
    /// </summary>
    public override void OnOpen()
    {
        mplayerInfoNumer.OnOpen();

        // Setting CurrentBtn to 0 first makes sure SetOneBtn(1) does not return early when the
        // panel was last closed on tab 1. Because of this, tab 1's layout is reapplied on every
        // open.
        CurrentBtn = 0;

        SetOneBtn(1);

        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_InfoChangeInfo, InfoChangeInfo);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveSignChange, ReceiveSignChange);

        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveRoleInfo, ReceiveRoleInfo);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ChnageMenuInfo, ChnageMenuInfo);

        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveFlowerRank, ReceiveFlowerRank);


        // Rewinding before playing restarts both tweens from their first frame on every open, not
        // just the first one.
        mPlayerInfoNewView._tweenAlpha.ResetToBeginning();
        mPlayerInfoNewView._tweenAlpha.PlayForward();

        mPlayerInfoNewView._TweenPos.ResetToBeginning();
        mPlayerInfoNewView._TweenPos.PlayForward();

        // Each client constant is handled the same way: a null or empty value hides its label, and
        // otherwise the label shows its prefix text followed by the value.
        string phone = Singleton<ClientConstant>.Instance.GetValue("13");

        if (phone == null || phone.Length == 0)
        {
            mPlayerInfoNewView._Phone.gameObject.SetActive(false);
        }
        else
        {
            mPlayerInfoNewView._Phone.text = "客服电话: " + Singleton<ClientConstant>.Instance.GetValue("13");
        }

        string wx = Singleton<ClientConstant>.Instance.GetValue("14");

        if (wx == null || wx.Length == 0)
        {
            mPlayerInfoNewView._WX.gameObject.SetActive(false);
        }
        else
        {
            mPlayerInfoNewView._WX.text = "客服微信公众号:  " + Singleton<ClientConstant>.Instance.GetValue("14");
        }



        base.OnOpen();

    }



    /// <summary>
    /// Fills the five rank slots from the reply. A null or empty list closes every slot. With up to
    /// five entries, slots 0 to n-1 are opened with ranks 1 to n and the rest are closed. With more
    /// than five, only the first five are shown and the count is logged. For example, 3 entries
    /// fill slots 0 to 2 with ranks 1, 2 and 3 and close slots 3 and 4.
    /// </summary>
    private void ReceiveFlowerRank(object obj)
    {
        GcFriendSendFlowerRank propert = obj as GcFriendSendFlowerRank;


        if (propert.info == null || propert.info.Count < 1)
        {
            for (int i = 0; i < infoflowers.Length; i++)
            {
                infoflowers[i].OnClose();
            }
            return;
        }


        if (propert.info.Count <= infoflowers.Length)
        {

            for (int i = 0; i < propert.info.Count; i++)
            {
                infoflowers[i].OnOpen();
                infoflowers[i].SetData(propert.info[i], i + 1);
            }

            // Closing the unused slots clears rankers left over from an earlier, longer list.
            for (int i = propert.info.Count; i < infoflowers.Length; i++)
            {
                infoflowers[i].OnClose();
            }


        }
        else
        {
            for (int i = 0; i < infoflowers.Length; i++)
            {
                infoflowers[i].OnOpen();
                infoflowers[i].SetData(propert.info[i], i + 1);
            }

            Debug.Log("送花超过5人" + propert.info.Count);
        }



    }




    private void ChnageMenuInfo(object obj)
    {



        // Refreshes only the name label, from the cached local name.
        mPlayerInfoNewView._NameLab.text = Singleton<PlayerInfoManager>.Instance.Name;
    }


    private void InspectEffect(string id)
    {
        if (FrameEffect != null)
        {
            if (FrameEffect.name.Contains(Singleton<FaceManager>.Instance.GetEffect(id)))
            {
                FrameEffect.SetActive(false);
                FrameEffect.SetActive(true);
            }
            else
            {
                GameObject.DestroyImmediate(FrameEffect);

                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mPlayerInfoNewView._HeadFranSpr.transform, 1, 0.5f);
            }

        }
        else
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mPlayerInfoNewView._HeadFranSpr.transform, 1, 0.5f);
        }


    }

    private void DestoryEffect()
    {
        if (FrameEffect != null)
        {
            GameObject.DestroyImmediate(FrameEffect);


        }

    }


    /// <summary>
    /// Refreshes the name, head and frame from the cached local data. The face string holds the
    /// head icon id before a comma and the frame icon id after it. For example, "12,3" sets the
    /// head from GetIcon("12") and the frame from GetIcon("3"). A string with no comma is replaced
    /// by a random face from FaceManager.
    /// </summary>
    private void InfoChangeInfo(object obj)
    {
        mPlayerInfoNewView._NameLab.text = Singleton<PlayerInfoManager>.Instance.Name;


        string[] str = Singleton<PlayerInfoManager>.Instance.Face.Split(',');

        if (str == null || str.Length < 2)
        {
            str = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }

        mPlayerInfoNewView._HeadSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(str[0]);
        mPlayerInfoNewView._HeadFranSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(str[1]);

        // Hides the _HeadBlack object once real icons have been assigned.
        mPlayerInfoNewView._HeadBlack.SetActive(false);
    }


    private void LoadEffect(UnityEngine.Object obj, params object[] data)
    {

        var ufantf = data[0] as UnityEngine.Transform;
        FrameEffect = UnityEngine.GameObject.Instantiate(obj) as UnityEngine.GameObject;


        UnityEngine.Transform effecttf = FrameEffect.transform;
        effecttf.SetParent(ufantf.transform);
        effecttf.localPosition = CommonUtil.V3Zero;
        effecttf.localScale = CommonUtil.V3One;


        int count = effecttf.childCount;
        UnityEngine.Transform tf = null;
        float dataone = (float)data[2];
        UnityEngine.Vector3 localscale = new UnityEngine.Vector3(dataone, dataone, dataone);
        int rendererOffset = (int)data[1];
        for (int i = 0; i < count; i++)
        {

            tf = effecttf.GetChild(i);

            tf.transform.localScale = localscale;
            UIEffectQueue tUIQueue = tf.gameObject.AddComponent<UIEffectQueue>();

            tUIQueue.basewidget = ufantf.gameObject;
            tUIQueue.rendererOffset = rendererOffset;
        }



    }


    /// <summary>
    /// Handles the role-info reply for whichever role was requested. The cache is overwritten only
    /// when the reply is for the local role, and exp and fightScore are cast to int there. The
    /// labels are filled in both cases.
    /// </summary>
    private void ReceiveRoleInfo(object obj)
    {

        GcRoleInfo propert = obj as GcRoleInfo;


        if (propert.roleInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
        {

            Singleton<PlayerInfoManager>.Instance.Name = propert.roleInfo.name;
            Singleton<PlayerInfoManager>.Instance.RoleId = propert.roleInfo.roleId;
            Singleton<PlayerInfoManager>.Instance.UserID = propert.roleInfo.userId;
            Singleton<PlayerInfoManager>.Instance.Sex = propert.roleInfo.sex;
            Singleton<PlayerInfoManager>.Instance.Sign = propert.roleInfo.signature;
            Singleton<PlayerInfoManager>.Instance.Area = propert.roleInfo.area;
            Singleton<PlayerInfoManager>.Instance.Face = propert.roleInfo.face;
            Singleton<PlayerInfoManager>.Instance.Frame = propert.roleInfo.frame;
            Singleton<PlayerInfoManager>.Instance.Diamond = propert.roleInfo.diamond;


            Singleton<PlayerInfoManager>.Instance.Love = propert.roleInfo.love;

            Singleton<PlayerInfoManager>.Instance.Money = propert.roleInfo.gold;

            Singleton<PlayerInfoManager>.Instance.Crystal = propert.roleInfo.crystal;

            Singleton<PlayerInfoManager>.Instance.Essence = propert.roleInfo.rune;

            Singleton<PlayerInfoManager>.Instance.Exp = (int)propert.roleInfo.exp;
            Singleton<PlayerInfoManager>.Instance.PlayerGradeScore = propert.roleInfo.score;
            Singleton<PlayerInfoManager>.Instance.Level = propert.roleInfo.level;
            Singleton<PlayerInfoManager>.Instance.BestGradeScore = (int)propert.roleInfo.detail.fightScore;
        }


        // These labels are set for both the local player and other players, so the panel always
        // reflects the reply.
        mPlayerInfoNewView._NameLab.text = propert.roleInfo.name;
        mPlayerInfoNewView._IDlab.text = propert.roleInfo.userId;
        mPlayerInfoNewView._LocalLab.text = propert.roleInfo.area;
        mPlayerInfoNewView._Sign.value = propert.roleInfo.signature;
        mPlayerInfoNewView._LevelLab.text = "Lv" + propert.roleInfo.level;
        // Fans and flower counts are turned into display text by ShowNumText.
        mPlayerInfoNewView._FenSiLab.text = ShowNumText.Intance.ByNumToString(propert.roleInfo.detail.fans);
        mPlayerInfoNewView._PopularLab.text = ShowNumText.Intance.ByNumToString(propert.roleInfo.detail.flowers);


        // Same face parsing as InfoChangeInfo, applied to the reply's face string.
        string[] str = propert.roleInfo.face.Split(',');

        if (str == null || str.Length < 2)
        {
            str = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }


      

        mPlayerInfoNewView._HeadSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(str[0]);
        mPlayerInfoNewView._HeadFranSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(str[1]);

         mPlayerInfoNewView._HeadBlack.SetActive(false);




        // Sex 0 shows the girl sprite and 1 shows the boy sprite. Any other value keeps whatever
        // sprite was there before.
        if (propert.roleInfo.sex == 0)
        {
            mPlayerInfoNewView._SexSpr.spriteName = TextData.GirlSpr;
        }
        else if (propert.roleInfo.sex == 1)
        {
            mPlayerInfoNewView._SexSpr.spriteName = TextData.BoySpr;
        }



        mPlayerInfoNewView._ScrollViewFlowerLab.text = ShowNumText.Intance.ByNumToString(propert.roleInfo.detail.flowers);
    }

    /// <summary>
    /// Handles the server's answer to the signature change. Error code 5 keeps the submitted text
    /// by copying it into the cache and shows the success tip. Code 6 shows the fail tip and any
    /// other code shows the abnormal tip; both of these restore the input to the cached signature.
    /// </summary>
    private void ReceiveSignChange(object obj)
    {

        GcSignChange propert = obj as GcSignChange;

        if (propert.errorCode == 5)
        {
            Singleton<PlayerInfoManager>.Instance.Sign = mPlayerInfoNewView._Sign.value;

            TipsProxy.Instance.SetData(TextData.PlayerinfoSignScuess);
        }
        else if (propert.errorCode == 6)
        {
            TipsProxy.Instance.SetData(TextData.PlayerinfoSignfail);
            mPlayerInfoNewView._Sign.value = Singleton<PlayerInfoManager>.Instance.Sign;
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.PlayerinfoSignAbn);
            mPlayerInfoNewView._Sign.value = Singleton<PlayerInfoManager>.Instance.Sign;
        }

    }


    /// <summary>
    /// Removes every listener OnOpen added, plus the signature submit handler, and closes the
    /// numbers sub-panel.
    /// </summary>
    public override void OnClose()
    {

        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_InfoChangeInfo, InfoChangeInfo);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveSignChange, ReceiveSignChange);

        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveRoleInfo, ReceiveRoleInfo);
        EventDelegate.Remove(mPlayerInfoNewView._Sign.onSubmit, new EventDelegate.Callback(SignClose));

        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveFlowerRank, ReceiveFlowerRank);

        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ChnageMenuInfo, ChnageMenuInfo);


        mplayerInfoNumer.OnClose();


        // Plays the menu's forward animation only when a menu proxy exists and the UI now current
        // is the menu.
        if (MenuViewProxy.Instance != null)
        {
            if (SingletonExtendMono<UIManager>.Instance.mCurUI.m_SkinID == UI_SkinID.UI_Menu)
            {
                MenuViewProxy.Instance.AniPlayForward();
            }

        }




        base.OnClose();
    }


    /// <summary>
    /// Calls OnClose first so every listener is detached, then unregisters the data object's
    /// handlers and nulls the references. After this the proxy needs OnInit again before it can be
    /// used.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();

        mPlayerInfoNewViewData.UnRegistMessageHandler();
        base.OnDestroy();

        mPlayerInfoNewView = null;
        mPlayerInfoNewViewData = null;
    }

}
