/*
 * Drives a player statistics panel with three tab buttons, a grade badge and several numeric
 * labels. OnInit builds the view, routes the tab clicks into SetBtn with 1, 2 and 3, starts an
 * asynchronous effect load under the grade sprite, then calls OnOpen. OnOpen subscribes
 * ReceiveRoleInfo to the role info event, which fills the labels and grade visuals from a
 * GcRoleInfo message. OnClose removes that subscription, and OnDestroy calls OnClose so the
 * listener is dropped during teardown. CurrentBtn remembers the raised tab between clicks.
 */
using Protocol;
using FrameBase;

public class PlayerInfoNumberProxy : BaseViewProxy
{
    private PlayerInfoNumberView mPlayerInfoNumberView;

    /// <summary>
    /// Starts at 0, so the first SetBtn(1) is never skipped as a repeat.
    /// </summary>
    private int CurrentBtn;

    public PlayerInfoNumberProxy()
    {
    }

    public override void OnInit(UnityEngine.GameObject obj)
    {
        mView = new PlayerInfoNumberView(obj);
        mPlayerInfoNumberView = mView as PlayerInfoNumberView;
        UIEventListener.Get(mPlayerInfoNumberView._MyNumBtn.gameObject).onClick += OnClickMyNumber;
        UIEventListener.Get(mPlayerInfoNumberView._MySeasonBtn.gameObject).onClick += OnClickMySeasonBtn;
        UIEventListener.Get(mPlayerInfoNumberView._MyRecordBtn.gameObject).onClick += OnClickMyRecordBtn;

        // LoadEffect reads its data as this parent transform followed by the two offsets, 1 and
        // -1, so these arguments must keep that order.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect008", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mPlayerInfoNumberView._GradeSpr.transform, 1, -1);

        OnOpen();
    }

    /// <summary>
    /// Instantiates the loaded prefab under the transform in data[0], with zero local position and
    /// unit scale. It then adds a UIEffectQueue to each direct child and ties it to that parent
    /// widget. The first child gets data[1] as its renderer offset and every later child gets
    /// data[2]. With the arguments from OnInit, a prefab with three children gets offsets 1, -1 and
    /// -1.
    /// </summary>
    private void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        UnityEngine.Transform trans1 = data[0] as UnityEngine.Transform;
        UnityEngine.GameObject go = UnityEngine.Object.Instantiate(obj) as UnityEngine.GameObject;
        UnityEngine.Transform mytrans = go.transform;
        mytrans.SetParent(trans1.transform);
        mytrans.localPosition = CommonUtil.V3Zero;
        mytrans.localScale = CommonUtil.V3One;
        int mychild = mytrans.childCount;
        UnityEngine.Transform trans;
        UIEffectQueue queue;
        int num1 = (int)data[1];
        int num2 = (int)data[2];
        for (int i = 0; i < mychild; i++)
        {
            trans = mytrans.GetChild(i);
            queue = trans.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = trans1.gameObject;
            if (i == 0)
            {
                queue.rendererOffset = num1;
            }
            else
            {
                queue.rendererOffset = num2;
            }
        }
    }

    private void OnClickMyNumber(UnityEngine.GameObject go)
    {
        SetBtn(1);
    }

    private void OnClickMySeasonBtn(UnityEngine.GameObject go)
    {
        SetBtn(2);
    }

    private void OnClickMyRecordBtn(UnityEngine.GameObject go)
    {
        SetBtn(3);
    }

    /// <summary>
    /// Selects a tab by resizing the buttons, swapping sprites and label styles, and showing the
    /// matching background. A click on the tab already stored in CurrentBtn returns at once,
    /// without sound.
    /// </summary>
    public void SetBtn(int number)
    {
        if (CurrentBtn == number)
        {
            return;
        }
        // Every number other than 1 only shows the EndlissModeDes tip and returns, leaving
        // CurrentBtn and the layout as they were.
        if (number != 1)
        {
            TipsProxy.Instance.SetData(TextData.EndlissModeDes);
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

        // The raised tab is 380 by 85, with the down sprite and a white label at font size 50. The
        // other two are 342 by 78, with the up sprite and a label at font size 45 in the number
        // button colour. Only the raised tab's background object is active.
        if (number == 1)
        {
            this.CurrentBtn = number;
            mPlayerInfoNumberView._MyNumBtn.width = 380;
            mPlayerInfoNumberView._MyNumBtn.height = 85;
            mPlayerInfoNumberView._MyNumBtn.spriteName = TextData.PlayerinfoBtnDownSpr;
            mPlayerInfoNumberView._MyNumBtnLab.fontSize = 50;
            mPlayerInfoNumberView._MyNumBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mPlayerInfoNumberView._MySeasonBtn.width = 342;
            mPlayerInfoNumberView._MySeasonBtn.height = 78;
            mPlayerInfoNumberView._MySeasonBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mPlayerInfoNumberView._MySeasonBtnLab.fontSize = 45;
            mPlayerInfoNumberView._MySeasonBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoNumberBtnCor);

            mPlayerInfoNumberView._MyRecordBtn.width = 342;
            mPlayerInfoNumberView._MyRecordBtn.height = 78;
            mPlayerInfoNumberView._MyRecordBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mPlayerInfoNumberView._MyRecordBtnLab.fontSize = 45;
            mPlayerInfoNumberView._MyRecordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoNumberBtnCor);

            mPlayerInfoNumberView._NumberBG.SetActive(true);
            mPlayerInfoNumberView._SeasonBG.SetActive(false);
            mPlayerInfoNumberView._RecordBG.SetActive(false);
        }
        else if (number == 2)
        {
            // Same pattern with the season tab raised and only the season background active.
            this.CurrentBtn = number;
            mPlayerInfoNumberView._MyNumBtn.width = 342;
            mPlayerInfoNumberView._MyNumBtn.height = 78;
            mPlayerInfoNumberView._MyNumBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mPlayerInfoNumberView._MyNumBtnLab.fontSize = 45;
            mPlayerInfoNumberView._MyNumBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoNumberBtnCor);

            mPlayerInfoNumberView._MySeasonBtn.width = 380;
            mPlayerInfoNumberView._MySeasonBtn.height = 85;
            mPlayerInfoNumberView._MySeasonBtn.spriteName = TextData.PlayerinfoBtnDownSpr;
            mPlayerInfoNumberView._MySeasonBtnLab.fontSize = 50;
            mPlayerInfoNumberView._MySeasonBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mPlayerInfoNumberView._MyRecordBtn.width = 342;
            mPlayerInfoNumberView._MyRecordBtn.height = 78;
            mPlayerInfoNumberView._MyRecordBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mPlayerInfoNumberView._MyRecordBtnLab.fontSize = 45;
            mPlayerInfoNumberView._MyRecordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoNumberBtnCor);

            mPlayerInfoNumberView._NumberBG.SetActive(false);
            mPlayerInfoNumberView._SeasonBG.SetActive(true);
            mPlayerInfoNumberView._RecordBG.SetActive(false);
        }
        else if (number == 3)
        {
            // Same pattern with the record tab raised and only the record background active.
            this.CurrentBtn = number;
            mPlayerInfoNumberView._MyNumBtn.width = 342;
            mPlayerInfoNumberView._MyNumBtn.height = 78;
            mPlayerInfoNumberView._MyNumBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mPlayerInfoNumberView._MyNumBtnLab.fontSize = 45;
            mPlayerInfoNumberView._MyNumBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoNumberBtnCor);

            mPlayerInfoNumberView._MySeasonBtn.width = 342;
            mPlayerInfoNumberView._MySeasonBtn.height = 78;
            mPlayerInfoNumberView._MySeasonBtn.spriteName = TextData.PlayerinfoBtnUpSpr;
            mPlayerInfoNumberView._MySeasonBtnLab.fontSize = 45;
            mPlayerInfoNumberView._MySeasonBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoNumberBtnCor);

            mPlayerInfoNumberView._MyRecordBtn.width = 380;
            mPlayerInfoNumberView._MyRecordBtn.height = 85;
            mPlayerInfoNumberView._MyRecordBtn.spriteName = TextData.PlayerinfoBtnDownSpr;
            mPlayerInfoNumberView._MyRecordBtnLab.fontSize = 50;
            mPlayerInfoNumberView._MyRecordBtnLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);

            mPlayerInfoNumberView._NumberBG.SetActive(false);
            mPlayerInfoNumberView._SeasonBG.SetActive(false);
            mPlayerInfoNumberView._RecordBG.SetActive(true);
        }
    }

    public override void OnOpen()
    {
        // Registers ReceiveRoleInfo for role info events. OnClose removes the same delegate, so
        // the two must stay paired.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveRoleInfo, ReceiveRoleInfo);
        base.OnOpen();
    }

    private void ReceiveRoleInfo(object obj)
    {
        // The payload must be a GcRoleInfo. With any other object, info is null and reading
        // roleInfo throws.
        GcRoleInfo info = obj as GcRoleInfo;
        // Appending string.Empty turns each number into its text form.
        mPlayerInfoNumberView._TwoLab.text = info.roleInfo.detail.mvp + string.Empty;
        mPlayerInfoNumberView._ThreeLab.text = info.roleInfo.detail.roundCount + string.Empty;
        mPlayerInfoNumberView._FourLab.text = info.roleInfo.detail.killNum + string.Empty;
        // The win count comes from GlobalMessageHandler.ItenWinNum, not from this message.
        mPlayerInfoNumberView._FiveLab.text = string.Concat(GlobalMessageHandler.ItenWinNum, string.Empty);
        mPlayerInfoNumberView._SexLab.text = info.roleInfo.detail.fightScore + string.Empty;

        // The label shows the grade name, a space, then the raw score.
        mPlayerInfoNumberView._GradeLab.text = Singleton<BeltManager>.Instance.GetGradeName(info.roleInfo.score) + " " + info.roleInfo.score;
        int num = Singleton<BeltManager>.Instance.GetGradeLevel(info.roleInfo.score);
        mPlayerInfoNumberView._GradeSpr.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon(info.roleInfo.score);

        // GetGradeLevel picks the rank badge. -1 or 0 hide it, 1 to 3 show GradeLevel1,
        // GradeLevel11 or GradeLevel111, and any other value leaves the badge as it was. For
        // example, a level of 2 shows GradeLevel11.
        if (num == -1||num==0)
        {
            mPlayerInfoNumberView._GradeRankSpr.gameObject.SetActive(false);
        }
        else if (num == 1)
        {
            mPlayerInfoNumberView._GradeRankSpr.gameObject.SetActive(true);
            mPlayerInfoNumberView._GradeRankSpr.spriteName = TextData.GradeLevel1;
        }
        else if (num == 2)
        {
            mPlayerInfoNumberView._GradeRankSpr.gameObject.SetActive(true);
            mPlayerInfoNumberView._GradeRankSpr.spriteName = TextData.GradeLevel11;
        }
        else if (num == 3)
        {
            mPlayerInfoNumberView._GradeRankSpr.gameObject.SetActive(true);
            mPlayerInfoNumberView._GradeRankSpr.spriteName = TextData.GradeLevel111;
        }
    }

    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveRoleInfo, ReceiveRoleInfo);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose runs first, so the role info listener is removed before the view reference is
        // cleared.
        OnClose();
        base.OnDestroy();
        mPlayerInfoNumberView = null;
    }
}
