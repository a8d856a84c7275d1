/*
 * Drives a post-match result panel: InitResult resets the layout, then fills stat rows, title
 * icons and up to five reward slots from a GcRoomFightResult according to the room type. SetAddExp
 * starts a timer-driven reveal. After a 0.5 delay it runs OpenRnak, which loads effect prefabs and
 * starts MovePosAll; MovePosAll slides one stat row per tick from x = -2000 to x = 0, then starts
 * GoodsDown and SetExpUp. GoodsDown pops reward slots in one per tick and stops at a box slot,
 * which ChectTweenGood restarts, while SetExpUp animates the experience bar through UpDataExp or
 * UpDataExp1 and writes the gained experience into PlayerInfoManager. These callbacks share
 * MyroomType, MoveIndex, OpenGoodsNum, GoodNum and mData or mFightResult, so InitResult has to run
 * before SetAddExp.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Proxy that owns one SecondPanelView and five GetGoodsPreProxy slots; all reveal progress lives
/// in its fields, so one instance animates one result at a time.
/// </summary>
public class SecondPanelProxy : FrameBase.BaseViewProxy
{
    /// <summary>
    /// Typed alias of the base mView, set once in OnInit and cleared in OnDestroy; nearly every
    /// method dereferences it.
    /// </summary>
    private SecondPanelView mSecondPanelView;

    //物品的view
    private GetGoodsPreProxy[] mgoods;

    //框的底层特效
    private GameObject effect1;

    //动效设置最低值-2000
    //王者战令击杀详情上移的位置
    private Vector3 Number0Pos = new Vector3(-2000.0f, 215.0f, 0.0f);
    //王者战令击杀详情中心位置
    private Vector3 Number0PosCenter = new Vector3(0.0f, 215.0f, 0.0f);
    //王者战令击杀详情上移的位置
    private Vector3 Number1Pos = new Vector3(-2000.0f, 150.0f, 0.0f);
    //王者战令击杀详情中心位置
    private Vector3 Number1PosCenter = new Vector3(0.0f, 150.0f, 0.0f);
    //王者战令伤害详情位置
    private Vector3 Number2Pos = new Vector3(-2000.0f, 85.0f, 0.0f);
    //王者战令伤害详情详情中心位置
    private Vector3 Number2PosCenter = new Vector3(0.0f, 85.0f, 0.0f);
    //王者战令LV上移的位置
    private Vector3 LvPos = new Vector3(-2000.0f, 0.0f, 0.0f);
    //王者战令LV详情中心位置
    private Vector3 LvPosCenter = new Vector3(0.0f, 0.0f, 0.0f);
    //王者战令物品位置
    private Vector3 GridPos = new Vector3(0.0f, -160.0f, 0.0f);


    //吃鸡战令顺移的位置
    private Vector3 Number0Pubg = new Vector3(-2000.0f, 183.0f, 0.0f);
    //吃鸡战令顺中心移的位置
    private Vector3 Number0PubgCenter = new Vector3(0.0f, 183.0f, 0.0f);
    //吃鸡战令顺移的位置
    private Vector3 Number1Pubg = new Vector3(-2000.0f, 93.0f, 0.0f);
    //吃鸡战令顺中心移的位置
    private Vector3 Number1PubgCenter = new Vector3(0.0f, 93.0f, 0.0f);

    //当显示到的动画下标
    private int MoveIndex;

    /// <summary>
    /// Index of the next reward slot GoodsDown or ChectTweenGood will reveal; reset to 0 at the
    /// last step of MovePosAll and compared with GoodNum to detect the end of the reveal.
    /// </summary>
    private int OpenGoodsNum;

    /// <summary>
    /// Room type stored by InitResult; SetAddExp, OpenRnak, MovePosAll and GoodsDown branch on it,
    /// and for a type other than ITEM, PUBG, FIGHT or MATCH SetAddExp schedules nothing, so the
    /// reveal never starts.
    /// </summary>
    private PsRoomType MyroomType;

    /// <summary>
    /// Holds the instance created by LoadEffectFrame.
    /// </summary>
    private GameObject FrameEffect;

    /// <summary>
    /// 为了表现经验条效果预设的长度
    /// </summary>
    private float WillWidth;

    /// <summary>
    /// Owner result used in ITEM and PUBG rooms; the final MovePosAll step reads its exp.
    /// </summary>
    private PsFightResultOwner mData;

    /// <summary>
    /// The local player's team entry in FIGHT and MATCH rooms, found by role id in InitResult; the
    /// final MovePosAll step reads its exp.
    /// </summary>
    private PsFightResultTeamMember mFightResult;

    //当前显示物品数量
    private int GoodNum;

	/// <summary>
	/// Builds the view, wires the continue, replay and share buttons, and wraps the five item
	/// GameObjects in slot proxies at indexes 0 to 4.
	/// </summary>
	public override void OnInit( GameObject obj )
	{
		this.mView = new SecondPanelView(obj ) ;
        mSecondPanelView = this.mView as SecondPanelView;

        UIEventListener.Get(mSecondPanelView._GoOnBtn).onClick += this.OnClickGoOnBtn;
        UIEventListener.Get(mSecondPanelView._ppBtn).onClick += this.OnClickppBtn;

        UIEventListener.Get(mSecondPanelView._ShareBtn).onClick += this.OnClickShareBtn;

        // The array length of 5 is the hard limit on shown rewards; InitResult and the reveal
        // index against mgoods.Length rather than a separate constant.
        mgoods = new GetGoodsPreProxy[5];
        OnInitItem(0, mSecondPanelView._item0);
        OnInitItem(1, mSecondPanelView._item1);
        OnInitItem(2, mSecondPanelView._item2);
        OnInitItem(3, mSecondPanelView._item3);
        OnInitItem(4, mSecondPanelView._item4);



        // Ending with OnClose leaves none of this proxy's tick callbacks registered and runs the
        // base close logic before first use.
        OnClose();
    }

    /// <summary>
    /// 点击分享按钮
    /// </summary>
    /// <param name="go"></param>
    void OnClickShareBtn( GameObject go )
    {
    }

    /// <summary>
    /// Load callback: instantiates the prefab into effect1 under the Transform in data[0] at zero
    /// position and unit scale, then adds UIEffectQueue components to each child, with child index
    /// 2 taking the offset in data[2] and the others the offset in data[3]; data[1] is not read.
    /// </summary>
    void LoadEffect2(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        Transform frameparent = data[0] as Transform;

        effect1 = GameObject.Instantiate(obj) as GameObject;
        Transform trans = effect1.transform;
        trans.SetParent(parent.transform);
        trans.localPosition = CommonUtil.V3Zero;
        trans.localScale = CommonUtil.V3One;
        int Count = trans.childCount;
        Transform child;
        UIEffectQueue charpter;
        // The offsets arrive boxed in the params array, so these casts throw if the caller passed
        // anything but int.
        int left = (int)data[2];
        int right = (int)data[3];
        for ( int i = 0; i < Count; i++)
        {
            child = trans.GetChild(i);
            charpter = child.gameObject.AddComponent<UIEffectQueue>();
            charpter.basewidget = parent.gameObject;
            if (i == 2)
            {
                charpter = child.gameObject.AddComponent<UIEffectQueue>();
                charpter.basewidget = parent.gameObject;
                charpter.rendererOffset = left;
            }
            else
            {
                charpter = child.gameObject.AddComponent<UIEffectQueue>();
                charpter.basewidget = frameparent.gameObject;
                charpter.rendererOffset = right;
            }
        }
    }

    /// <summary>
    /// Plays the button sound and raises Action_ChangePanel with 0; the replay handler below sends
    /// 1, so a listener tells the two buttons apart only by that argument.
    /// </summary>
    void OnClickGoOnBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        FrameBase.Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ChangePanel, 0);
    }

    void OnClickppBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        FrameBase.Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ChangePanel, 1);
    }

    /// <summary>
    /// Load callback used by OpenRnak with data = (_ResultbgSpr.transform, 1): every child gets a
    /// UIEffectQueue anchored to the parent widget with that offset. Only localPosition is reset,
    /// so with SetParent's default world-position-keeping mode the local scale is whatever keeps
    /// the prefab's world scale.
    /// </summary>
    void LoadEffectTwoLine(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;

        GameObject GLin = GameObject.Instantiate(obj) as GameObject;
        Transform trans = GLin.transform;
        trans.SetParent(parent.transform);
        trans.localPosition = CommonUtil.V3Zero;

        int Count = trans.childCount;
        Transform child;
        UIEffectQueue charpter;
        int left = (int)data[1];
        for ( int i = 0; i < Count; i++)
        {
            child = trans.GetChild(i);
            charpter = child.gameObject.AddComponent<UIEffectQueue>();
            charpter.basewidget = parent.gameObject;
            
            charpter.rendererOffset = left;
        }
    }

    /// <summary>
    /// Load callback used by OpenRnak with data = (_Title.transform, _ResultbgSpr.gameObject, 1,
    /// -1): the instance is parented to the title, but each child's UIEffectQueue is anchored to
    /// the background widget passed in data[1].
    /// </summary>
    void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject GLin = GameObject.Instantiate(obj) as GameObject;
        Transform trans = GLin.transform;
        trans.SetParent(parent.transform);
        trans.localPosition = CommonUtil.V3Zero;
        trans.localScale = CommonUtil.V3One;

        int Count = trans.childCount;
        Transform child;
        UIEffectQueue charpter;
        GameObject CenterH = (GameObject)data[1];
        int left = (int)data[2];
        int right = (int)data[3];
        for (int i = 0; i < Count; i++)
        {
            // Child index 1 takes the right offset and every other child the left one; with
            // OpenRnak's arguments, child 1 gets -1 and the rest +1 relative to the background
            // widget.
            if (i != 1)
            {
                child = trans.GetChild(i);
                charpter = child.gameObject.AddComponent<UIEffectQueue>();
                charpter.basewidget = CenterH;
                charpter.rendererOffset = left;
            }
            else
            {
                child = trans.GetChild(i);
                charpter = child.gameObject.AddComponent<UIEffectQueue>();
                charpter.basewidget = CenterH;
                charpter.rendererOffset = right;
            }
        }
    }

    /// <summary>
    /// Each slot proxy is initialised once here and kept for the panel's lifetime; later code only
    /// opens, fills or closes it.
    /// </summary>
    private void OnInitItem(int num, GameObject obj)
    {
        GetGoodsPreProxy mProxy = new GetGoodsPreProxy();
        mProxy.OnInit(obj);
        mgoods[num] = mProxy;
    }

    /// <summary>
    /// Reloads a battle scene in single mode chosen by FightSceneBase._SceneType: ITEM enters
    /// TimeLimitScene, FIGHT enters BattleMap, and any other type does nothing.
    /// </summary>
    private void OnClickRepeat(GameObject obj)
    {
        PsRoomType type = FightSceneBase._SceneType;
        if (type == PsRoomType.ITEM)
        {
            FrameBase.SingletonExtendMono<GameSceneManager>.Instance.EnterScene<TimeLimitScene>("TimeLimitScene", null, false, UnityEngine.SceneManagement.LoadSceneMode.Single);
        }
        else if (type == PsRoomType.FIGHT)
        {
            FrameBase.SingletonExtendMono<GameSceneManager>.Instance.EnterScene<FightScene>("BattleMap", null, false, UnityEngine.SceneManagement.LoadSceneMode.Single);
        }
    }

    /// <summary>
    /// Load callback with data = (parent Transform, int offset): places the instance under the
    /// parent at zero position and unit scale, keeps it in FrameEffect, and anchors every child's
    /// UIEffectQueue to the parent with that offset.
    /// </summary>
    void LoadEffectFrame(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        FrameEffect = GameObject.Instantiate(obj) as GameObject;
        Transform trans = FrameEffect.transform;
        trans.SetParent(parent.transform);
        trans.localPosition = CommonUtil.V3Zero;
        trans.localScale = CommonUtil.V3One;

        int Count = trans.childCount;
        Transform child;
        UIEffectQueue charpter;
        int left = (int)data[1];
        for (int i = 0; i < Count; i++)
        {
            child = trans.GetChild(i);
            charpter = child.gameObject.AddComponent<UIEffectQueue>();
            charpter.basewidget = parent.gameObject;
            charpter.rendererOffset = left;
        }
    }

    /// <summary>
    /// Resets every animated element to its start state, then fills the panel for result.type;
    /// MyroomType, mData or mFightResult and GoodNum set here are what the SetAddExp chain reads
    /// later.
    /// </summary>
    public void InitResult(GcRoomFightResult result)
    {
        this.MyroomType = result.type;
        mSecondPanelView._GoOnBtn.SetActive(false);
        mSecondPanelView._ShareBtn.SetActive(false);
        // Rows start at x = -2000, the Number*Pos fields, so MovePosAll can slide them to x = 0 at
        // the same height; _CHPos shares the third row's start because it replaces that row in
        // FIGHT and MATCH rooms.
        mSecondPanelView._number0Pos.localPosition = Number0Pos;
        mSecondPanelView._number1Pos.localPosition = Number1Pos;
        mSecondPanelView._number2Pos.localPosition = Number2Pos;
        mSecondPanelView._CHPos.localPosition = Number2Pos;
        mSecondPanelView._LVPos.localPosition = LvPos;
        mSecondPanelView._grid.transform.localPosition = GridPos;
        // Experience label, result sprite and replay button stay hidden until the reveal reaches
        // them, and the background at alpha 0 is faded in by SetAddExp.
        mSecondPanelView._exp.gameObject.SetActive(false);
        mSecondPanelView._vicde.gameObject.SetActive(false);
        mSecondPanelView._ppBtn.SetActive(false);
        mSecondPanelView._ResultbgSpr.alpha = 0;
        // The level text is written before SetExpUp adds experience, so it shows the pre-match
        // level until UpDataExp1 rewrites it after a level-up.
        mSecondPanelView._lv.text = "LV." + FrameBase.Singleton<PlayerInfoManager>.Instance.Level;
        mSecondPanelView._ItemSpr.SetActive(false);

       
        //吃鸡战令需要
         
        if (result.type == PsRoomType.ITEM)
        {
            // With no owner data the method stops after the reset; mData and the item slots keep
            // whatever a previous call left in them.
            if (result.owner == null)
            {
                return;
            }
            // _ItemSpr is shown only for ITEM rooms; every other type leaves it hidden from the
            // reset above.
            mSecondPanelView._ItemSpr.SetActive(true);

            this.mData = result.owner;
            // ITEM rooms fill three rows: rank, kill count and length.
            mSecondPanelView._number0Spr.spriteName = TextData.SecondRankSpr;
            mSecondPanelView._number0Nam.text = TextData.SecondRankLab;
            mSecondPanelView._number0Dat.text = mData.rank + string.Empty;

            mSecondPanelView._number1Spr.spriteName = TextData.SecondKillSpr;
            mSecondPanelView._number1Nam.text = TextData.SecondKillLab;
            mSecondPanelView._number1Dat.text = mData.koCount + string.Empty;

            mSecondPanelView._number2Spr.spriteName = TextData.SecondLengthSpr;
            mSecondPanelView._number2Nam.text = TextData.SecondLengthLab;
            mSecondPanelView._number2Dat.text = mData.length + string.Empty;

            
            // A positive gold amount takes slot 0 under a fixed metaId, and goods follow from the
            // next free slot.
            GoodNum = 0;
            //检查是否有金币
            if (mData.gold > 0)
            {
                mgoods[GoodNum].OnOpen();
                mgoods[GoodNum].SetData("202001", mData.gold.ToString(),PsTitleType.TITLE_UNKNOW);
                GoodNum++;
            }
            // This branch runs when goods alone exceed the four slots left after a possible gold
            // slot; it stops at five filled slots, so with gold and 5 goods the fifth good is
            // dropped. GoodNum always ends at 5 here, so no slot needs closing.
            if (mData.goods.Count > mgoods.Length - 1)
            {
                for (int i = 0; i < mData.goods.Count; i++)
                {
                    //如果物品数小于数组数，正常显示，否则只显示可显示的数量
                    if (GoodNum < mgoods.Length)
                    {
                        mgoods[GoodNum].OnOpen();
                        mgoods[GoodNum].SetData(mData.goods[i].metaId, mData.goods[i].count.ToString(), PsTitleType.TITLE_UNKNOW);
                        GoodNum++;
                    }
                }
            }
            else
            {
                // Here goods.Count is at most 4, so even with gold no more than five slots fill;
                // for example gold plus 3 goods gives GoodNum 4, and the loop below closes slot 4.
                for (int i = 0; i < mData.goods.Count; i++)
                {
                    mgoods[GoodNum].OnOpen();
                    mgoods[GoodNum].SetData(mData.goods[i].metaId, mData.goods[i].count.ToString(), PsTitleType.TITLE_UNKNOW);
                    GoodNum++;
                }
                //关闭后面没显示的空位
                for (int i = GoodNum; i < mgoods.Length; i++)
                {
                    mgoods[i].OnClose();
                }
            }
        }
        //吃鸡战令需要
        else if (result.type == PsRoomType.PUBG)
        {
            if (result.owner == null)
            {
                return;
            }
            // PUBG rooms use two rows at their own heights, y 183 and 93; the third row and _CHPos
            // stay at x = -2000 because MovePosAll never moves them for this type.
            mSecondPanelView._number0Pos.localPosition = Number0Pubg;
            mSecondPanelView._number1Pos.localPosition = Number1Pubg;
            this.mData = result.owner;
            mSecondPanelView._number0Spr.spriteName = TextData.SecondRankSpr;
            mSecondPanelView._number0Nam.text = TextData.SecondRankLab;
            mSecondPanelView._number0Dat.text = mData.rank + string.Empty;

            mSecondPanelView._number1Spr.spriteName = TextData.SecondDamageSpr;
            mSecondPanelView._number1Nam.text = TextData.SecondDamageLab;
            mSecondPanelView._number1Dat.text = mData.allDamage + string.Empty;

            // Same slot rules as the ITEM branch: optional gold in slot 0, then goods, capped at
            // five.
            GoodNum = 0;
            //检查是否有金币
            if (mData.gold > 0)
            {
                mgoods[GoodNum].OnOpen();
                mgoods[GoodNum].SetData("202001", mData.gold.ToString(), PsTitleType.TITLE_UNKNOW);
                GoodNum++;
            }
            if (mData.goods.Count > mgoods.Length - 1)
            {
                for (int i = 0; i < mData.goods.Count; i++)
                {
                    //如果物品数小于数组数，正常显示，否则只显示可显示的数量
                    if (GoodNum < mgoods.Length)
                    {
                        mgoods[GoodNum].OnOpen();
                        mgoods[GoodNum].SetData(mData.goods[i].metaId, mData.goods[i].count.ToString(), PsTitleType.TITLE_UNKNOW);
                        GoodNum++;
                    }
                }
            }
            else
            {
                for (int i = 0; i < mData.goods.Count; i++)
				{
                    mgoods[GoodNum].OnOpen();
                    mgoods[GoodNum].SetData(mData.goods[i].metaId, mData.goods[i].count.ToString(), PsTitleType.TITLE_UNKNOW);
                    GoodNum++;
                }
                //关闭后面没显示的空位
                for (int i = GoodNum; i < mgoods.Length; i++)
                {
                    mgoods[i].OnClose();
                }
            }
        }
        //王者战令需要的数据
        else if (result.type == PsRoomType.MATCH || result.type == PsRoomType.FIGHT)
        {
            // The win/lose sprite is shown but scaled to zero; SetAddExp tweens it up to full
            // size.
            mSecondPanelView._vicde.gameObject.SetActive(true);

            mSecondPanelView._vicde.transform.localScale = Vector3.zero;

            //计算红蓝方
            int Count = Mathf.Max(result.team.bules.Count, result.team.reds.Count);

            // Number of title icons filled so far for the local player; it also selects the next
            // _FightCh slot.
            int isCH = 0;
            for ( int i = 0; i < Count; i++)
            {
                // The local player is matched by role id; the first hit fills the panel and the
                // break ends the search, so the red check at that same index is never reached.
                if (i < result.team.bules.Count && result.team.bules[i].roleInfo.roleId == FrameBase.Singleton<PlayerInfoManager>.Instance.RoleId)
                {
                    mFightResult = result.team.bules[i];
                    if (result.team.winCamp == PsCampType.CAMP_BLUE)
                    {
                        // The sprite name also serves as state: OpenRnak compares it with the win
                        // sprite to decide whether to load Q_Effect057.
                        mSecondPanelView._vicde.spriteName = "js_shengli";
                    }
                    else
                    {
                        mSecondPanelView._vicde.spriteName = "js_shibai";
                    }
                    mSecondPanelView._number0Spr.spriteName = TextData.SecondKillSpr;
                    mSecondPanelView._number0Nam.text = TextData.SecondKillAndDeathLab;
                    mSecondPanelView._number0Dat.text = result.team.bules[i].koCount + "/" + result.team.bules[i].deathCount;

                    mSecondPanelView._number1Spr.spriteName = TextData.SecondDamageSpr;
                    mSecondPanelView._number1Nam.text = TextData.SecondDamageAndStrckLab;
                    mSecondPanelView._number1Dat.text = result.team.bules[i].allDamage + string.Empty;
                    // Every entry in result.bests whose role id is the local player's adds one
                    // title icon, up to five; later matches fall into the continue branch and are
                    // ignored.
                    for (int j = 0; j < result.bests.Count; j++)
                    {
                        if (result.bests[j].roleInfo.roleId == FrameBase.Singleton<PlayerInfoManager>.Instance.RoleId)
                        {
                            if (isCH==0)
                            {
                                mSecondPanelView._FightCh1.gameObject.SetActive(true);
                                SetCh(mSecondPanelView._FightCh1, result.bests[j].title);
                                isCH++;
                            }
                            else if (isCH == 1)
                            {
                                mSecondPanelView._FightCh2.gameObject.SetActive(true);
                                SetCh(mSecondPanelView._FightCh2, result.bests[j].title);
                                isCH++;
                            }
                            else if (isCH == 2)
                            {
                                mSecondPanelView._FightCh3.gameObject.SetActive(true);
                                SetCh(mSecondPanelView._FightCh3, result.bests[j].title);
                                isCH++;
                            }
                            else if (isCH == 3)
                            {
                                mSecondPanelView._FightCh4.gameObject.SetActive(true);
                                SetCh(mSecondPanelView._FightCh4, result.bests[j].title);
                                isCH++;
                            }
                            else if (isCH == 4)
                            {
                                mSecondPanelView._FightCh5.gameObject.SetActive(true);
                                SetCh(mSecondPanelView._FightCh5, result.bests[j].title);
                                isCH++;
                            }
                            else
                            {
                                continue;
                            }

                        }
                    }
                    // Goods fill slots from index 0 with the type sent in the result, since this
                    // mode has no gold slot; entries beyond the fifth are skipped.
                    for (int j = 0; j < result.team.bules[i].goods.Count; j++)
                    {
						if (j < mgoods.Length)
						{
                            
                            mgoods[j].OnOpen();
                            mgoods[j].SetData(result.team.bules[i].goods[j].metaId, result.team.bules[i].goods[j].count.ToString(), result.team.bules[i].goods[j].type);
							
                        }
                    }
                    //关闭后面没显示的空位
                    if (result.team.bules[i].goods.Count <= mgoods.Length)
                    {
                        GoodNum = result.team.bules[i].goods.Count;
                        for (int j = result.team.bules[i].goods.Count; j < mgoods.Length; j++)
                        {
                            mgoods[j].OnClose();
                        }
                    }
                    else
                    {
                        GoodNum = mgoods.Length;
                    }
                    break;
                }
                // Same steps as the blue branch, with the win check made against CAMP_RED.
                if (i < result.team.reds.Count && result.team.reds[i].roleInfo.roleId == FrameBase.Singleton<PlayerInfoManager>.Instance.RoleId)
                {
                    mFightResult = result.team.reds[i];
                    if (result.team.winCamp == PsCampType.CAMP_RED)
                    {
                        mSecondPanelView._vicde.spriteName = "js_shengli";
                    }
                    else
                    {
                        mSecondPanelView._vicde.spriteName = "js_shibai";
                    }

                    mSecondPanelView._number0Spr.spriteName = TextData.SecondKillSpr;
                    mSecondPanelView._number0Nam.text = TextData.SecondKillAndDeathLab;
                    mSecondPanelView._number0Dat.text = result.team.reds[i].koCount + "/" + result.team.reds[i].deathCount;

                    mSecondPanelView._number1Spr.spriteName = TextData.SecondDamageSpr;
                    mSecondPanelView._number1Nam.text = TextData.SecondDamageAndStrckLab;
                    mSecondPanelView._number1Dat.text = result.team.reds[i].allDamage + string.Empty;
                    for (int j = 0; j < result.bests.Count; j++)
                    {
                        if (result.bests[j].roleInfo.roleId == FrameBase.Singleton<PlayerInfoManager>.Instance.RoleId)
                        {
                            if (isCH == 0)
                            {
                                mSecondPanelView._FightCh1.gameObject.SetActive(true);
                                SetCh(mSecondPanelView._FightCh1, result.bests[j].title);
                                isCH++;
                            }
                            else if (isCH == 1)
                            {
                                mSecondPanelView._FightCh2.gameObject.SetActive(true);
                                SetCh(mSecondPanelView._FightCh2, result.bests[j].title);
                                isCH++;
                            }
                            else if (isCH == 2)
                            {
                                mSecondPanelView._FightCh3.gameObject.SetActive(true);
                                SetCh(mSecondPanelView._FightCh3, result.bests[j].title);
                                isCH++;
                            }
                            else if (isCH == 3)
                            {
                                mSecondPanelView._FightCh4.gameObject.SetActive(true);
                                SetCh(mSecondPanelView._FightCh4, result.bests[j].title);
                                isCH++;
                            }
                            else if (isCH == 4)
                            {
                                mSecondPanelView._FightCh5.gameObject.SetActive(true);
                                SetCh(mSecondPanelView._FightCh5, result.bests[j].title);
                                isCH++;
                            }
                            else
                            {
                                continue;
                            }

                        }
                    }
                    for (int j = 0; j < result.team.reds[i].goods.Count; j++)
                    {
                        if (j < mgoods.Length)
                        {
                            mgoods[j].OnOpen();
                            mgoods[j].SetData(result.team.reds[i].goods[j].metaId, result.team.reds[i].goods[j].count.ToString(), result.team.reds[i].goods[j].type);
                        }
                    }
                    //关闭后面没显示的空位
                    if (result.team.reds[i].goods.Count <= mgoods.Length)
                    {
                        GoodNum = result.team.reds[i].goods.Count;
                        for (int j = result.team.reds[i].goods.Count; j < mgoods.Length; j++)
                        {
                            mgoods[j].OnClose();
                        }
                    }
                    else
                    {
                        GoodNum = mgoods.Length;
                    }


                    break;
                }
            }
            // After the search, the first isCH title slots are shown and the rest hidden; isCH 2,
            // for instance, shows _FightCh1 and _FightCh2. If the local role is in neither team,
            // isCH stays 0 and all five are hidden, while the sprite, stats, slots, GoodNum and
            // mFightResult keep earlier values.
            if (isCH==0)
            {
                mSecondPanelView._FightCh1.gameObject.SetActive(false);
                mSecondPanelView._FightCh2.gameObject.SetActive(false);
                mSecondPanelView._FightCh3.gameObject.SetActive(false);
                mSecondPanelView._FightCh4.gameObject.SetActive(false);
                mSecondPanelView._FightCh5.gameObject.SetActive(false);
            }
            else if (isCH == 1)
            {
                mSecondPanelView._FightCh1.gameObject.SetActive(true);
                mSecondPanelView._FightCh2.gameObject.SetActive(false);
                mSecondPanelView._FightCh3.gameObject.SetActive(false);
                mSecondPanelView._FightCh4.gameObject.SetActive(false);
                mSecondPanelView._FightCh5.gameObject.SetActive(false);
            }
            else if (isCH == 2)
            {
                mSecondPanelView._FightCh1.gameObject.SetActive(true);
                mSecondPanelView._FightCh2.gameObject.SetActive(true);
                mSecondPanelView._FightCh3.gameObject.SetActive(false);
                mSecondPanelView._FightCh4.gameObject.SetActive(false);
                mSecondPanelView._FightCh5.gameObject.SetActive(false);
            }
            else if (isCH == 3)
            {
                mSecondPanelView._FightCh1.gameObject.SetActive(true);
                mSecondPanelView._FightCh2.gameObject.SetActive(true);
                mSecondPanelView._FightCh3.gameObject.SetActive(true);
                mSecondPanelView._FightCh4.gameObject.SetActive(false);
                mSecondPanelView._FightCh5.gameObject.SetActive(false);
            }
            else if (isCH == 4)
            {
                mSecondPanelView._FightCh1.gameObject.SetActive(true);
                mSecondPanelView._FightCh2.gameObject.SetActive(true);
                mSecondPanelView._FightCh3.gameObject.SetActive(true);
                mSecondPanelView._FightCh4.gameObject.SetActive(true);
                mSecondPanelView._FightCh5.gameObject.SetActive(false);
            }
            else if (isCH == 5)
            {
                mSecondPanelView._FightCh1.gameObject.SetActive(true);
                mSecondPanelView._FightCh2.gameObject.SetActive(true);
                mSecondPanelView._FightCh3.gameObject.SetActive(true);
                mSecondPanelView._FightCh4.gameObject.SetActive(true);
                mSecondPanelView._FightCh5.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sets a title slot's icon from FightTitleManager, keyed by the enum's integer value.
    /// </summary>
    void SetCh(UISprite sprite, PsTitleType type)
    {
        sprite.spriteName = FrameBase.Singleton<FightTitleManager>.Instance.GetIcon((int)type);
    }

    /// <summary>
    /// Before the base open, starts the OpenBox guide when it is unfinished, still at step 0 and
    /// the fight type is ITEM; GoodsDown advances that guide once every slot is revealed.
    /// </summary>
    public override void OnOpen()
    {

        if (GuideDefine.CheckGuideIsDone(GuideType.OpenBox) == false)
            if (FightSceneBase._FightType == PsRoomType.ITEM && GuideDefine.GetGuideStep(GuideType.OpenBox) == 0)
                GuideDefine.OpenGuide(GuideType.OpenBox);
        base.OnOpen();
    }
    //打开排行榜的部分
    void OpenRnak()
    {
        // Loads effect prefabs through the resource loader, whose callbacks receive the trailing
        // arguments as their data array, then resets MoveIndex and registers MovePosAll at a 0.25
        // interval. It removes its own timer at the end, so it acts once per SetAddExp.
        FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "ResultRankMusic");

        //吃鸡战令的表现
        if (MyroomType == PsRoomType.ITEM)
        {
            FrameBase.SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync
                       ("Q_Effect057", FrameBase.LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mSecondPanelView._Title.transform, mSecondPanelView._ResultbgSpr.gameObject, 1, -1);
            FrameBase.SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync
                       ("Q_Effect040", FrameBase.LoadType.Type_UnFightEffect, LoadEffectTwoLine, TextData.Asset_Prefab, mSecondPanelView._ResultbgSpr.transform, 1);
            MoveIndex = 0;
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.25f, this.MovePosAll);
        }
        else if (MyroomType == PsRoomType.PUBG)
        {
            FrameBase.SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync
                       ("Q_Effect057", FrameBase.LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mSecondPanelView._Title.transform, mSecondPanelView._ResultbgSpr.gameObject, 1, -1);
            FrameBase.SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync
                       ("Q_Effect040", FrameBase.LoadType.Type_UnFightEffect, LoadEffectTwoLine, TextData.Asset_Prefab, mSecondPanelView._ResultbgSpr.transform, 1);
            MoveIndex = 0;
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.25f, this.MovePosAll);
        }
        else if (MyroomType == PsRoomType.FIGHT || MyroomType == PsRoomType.MATCH)
        {
            //结算界面的表现
            if (mSecondPanelView._vicde.spriteName == "js_shengli")
            {
                FrameBase.SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync
                                                       ("Q_Effect057", FrameBase.LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mSecondPanelView._Title.transform, mSecondPanelView._ResultbgSpr.gameObject, 1, -1);
            }
            FrameBase.SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync
                       ("Q_Effect040", FrameBase.LoadType.Type_UnFightEffect, LoadEffectTwoLine, TextData.Asset_Prefab, mSecondPanelView._ResultbgSpr.transform, 1);
            MoveIndex = 0;
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.25f, this.MovePosAll);
        }
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenRnak);
    }

    /// <summary>
    /// 数据表现移动表现
    /// </summary>
    void MovePosAll()
    {
        // Each call performs one step chosen by MoveIndex: one 0.2 row tween per call, then a
        // final step that starts GoodsDown, applies the experience and removes this timer. ITEM
        // and FIGHT/MATCH have four row steps and PUBG three, so the final step comes at MoveIndex
        // 4, 3 and 4.
        if (MyroomType == PsRoomType.ITEM)
        {
            if (MoveIndex == 0)
            {
                TweenPosition.Begin(mSecondPanelView._number0Pos.gameObject, 0.2f, Number0PosCenter);
                MoveIndex++;
            }
            else if (MoveIndex == 1)
            {
                TweenPosition.Begin(mSecondPanelView._number1Pos.gameObject, 0.2f, Number1PosCenter);
                MoveIndex++;
            }
            else if (MoveIndex == 2)
            {
                TweenPosition.Begin(mSecondPanelView._number2Pos.gameObject, 0.2f, Number2PosCenter);
                MoveIndex++;
            }
            else if (MoveIndex == 3)
            {
                TweenPosition.Begin(mSecondPanelView._LVPos.gameObject, 0.2f, LvPosCenter);
                MoveIndex++;
            }
            else
            {
                // OpenGoodsNum restarts at 0 so GoodsDown reveals from the first slot up to the
                // GoodNum InitResult stored.
                OpenGoodsNum = 0;
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.25f, this.GoodsDown);
                // Experience comes from mData here and from mFightResult in FIGHT and MATCH rooms,
                // matching what InitResult stored for each type.
                SetExpUp(mData.exp);
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MovePosAll);
            }
        }
        else if (MyroomType == PsRoomType.PUBG)
        {
            if (MoveIndex == 0)
            {
                TweenPosition.Begin(mSecondPanelView._number0Pos.gameObject, 0.2f, Number0PubgCenter);
                MoveIndex++;
            }
            else if (MoveIndex == 1)
            {
                TweenPosition.Begin(mSecondPanelView._number1Pos.gameObject, 0.2f, Number1PubgCenter);
                MoveIndex++;
            }
            else if (MoveIndex == 2)
            {
                TweenPosition.Begin(mSecondPanelView._LVPos.gameObject, 0.2f, LvPosCenter);
                MoveIndex++;
            }
            else
            {
                OpenGoodsNum = 0;
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.25f, this.GoodsDown);
                SetExpUp(mData.exp);
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MovePosAll);
            }
        }
        else if (MyroomType == PsRoomType.FIGHT || MyroomType == PsRoomType.MATCH)
        {
            if (MoveIndex == 0)
            {
                TweenPosition.Begin(mSecondPanelView._number0Pos.gameObject, 0.2f, Number0PosCenter);
                MoveIndex++;
            }
            else if (MoveIndex == 1)
            {
                TweenPosition.Begin(mSecondPanelView._number1Pos.gameObject, 0.2f, Number1PosCenter);
                MoveIndex++;
            }
            else if (MoveIndex == 2)
            {
                // FIGHT and MATCH slide the title row _CHPos into the third row's centre instead
                // of _number2Pos.
                TweenPosition.Begin(mSecondPanelView._CHPos.gameObject, 0.2f, Number2PosCenter);
                MoveIndex++;
            }
            else if (MoveIndex == 3)
            {
                TweenPosition.Begin(mSecondPanelView._LVPos.gameObject, 0.2f, LvPosCenter);
                MoveIndex++;
            }
            else
            {
                OpenGoodsNum = 0;
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.25f, this.GoodsDown);
                SetExpUp(mFightResult.exp);
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MovePosAll);
            }
        }
    }


    void ItemMoveOne()
    {
    }
    /// <summary>
    /// Load callback with data = (parent Transform, int offset): instantiates under the parent at
    /// zero position and unit scale and anchors every child's UIEffectQueue to the parent with that
    /// offset.
    /// </summary>
    void LoadEffect3(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject GLin = GameObject.Instantiate(obj) as GameObject;
        Transform trans = GLin.transform;
        trans.SetParent(parent.transform);
        trans.localPosition = CommonUtil.V3Zero;
        trans.localScale = CommonUtil.V3One;

        int Count = trans.childCount;
        Transform child;
        UIEffectQueue charpter;
        int left = (int)data[1];
        
        for (int i = 0; i < Count; i++)
        {
                child = trans.GetChild(i);
                charpter = child.gameObject.AddComponent<UIEffectQueue>();
                charpter.basewidget = parent.gameObject;
                charpter.rendererOffset = left;
        }
    }

    /// <summary>
    /// Restarts the reward reveal after GoodsDown has stopped at a box slot: shows the current slot
    /// at normal scale without the pop tween, moves OpenGoodsNum past it and re-registers
    /// GoodsDown. If the box was the last slot, that GoodsDown goes straight to its finishing
    /// branch; if every slot is already shown, nothing happens.
    /// </summary>
    public void ChectTweenGood()
    {
        if (OpenGoodsNum < GoodNum)
        {
            mgoods[OpenGoodsNum].OnOpen();
            mgoods[OpenGoodsNum].mView.gameObject.transform.localScale = Vector3.one;
            OpenGoodsNum++;
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.25f, this.GoodsDown);
        }
        else
        {
        }
    }

    /// <summary>
    /// One slot per tick: a box slot starts its own tween and halts this timer, while any other
    /// slot opens at scale 2 and shrinks to 1 over 0.2. When OpenGoodsNum reaches GoodNum it
    /// unregisters itself, shows the continue button, adds the replay button for FIGHT and MATCH,
    /// and advances the OpenBox guide if it is at step 0.
    /// </summary>
    void GoodsDown()
    {
        if (OpenGoodsNum < GoodNum)
        {
            //开启宝箱
            if (mgoods[OpenGoodsNum].ChectIsBox())
            {
                // OpenGoodsNum is not advanced here, so ChectTweenGood later acts on this same box
                // slot.
                mgoods[OpenGoodsNum].SetTween();
                FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(GoodsDown);
                return;
            }
            mgoods[OpenGoodsNum].OnOpen();
            mgoods[OpenGoodsNum].mView.gameObject.transform.localScale = new Vector3(2, 2, 2);


            TweenScale.Begin(mgoods[OpenGoodsNum].mView.gameObject, 0.2f, Vector3.one);
            OpenGoodsNum++;


        }
        else
        {
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(GoodsDown);
            mSecondPanelView._GoOnBtn.SetActive(true);
            if (MyroomType == PsRoomType.FIGHT || MyroomType == PsRoomType.MATCH)
            {
                mSecondPanelView._ppBtn.SetActive(true);
            }
            else if (MyroomType == PsRoomType.ITEM)
            {
            }
            if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox, 0))
            {
                GuideProxy.Instance.NextStep();
            }
        }
    }

    /// <summary>
    /// Starting point of the reveal: forces the grid to reposition, hides every slot by zero scale
    /// so GoodsDown can pop them in, sets the bar to the player's current experience ratio and
    /// fades the background in over 0.5. For ITEM, PUBG, FIGHT and MATCH it schedules OpenRnak
    /// after 0.5.
    /// </summary>
    public void SetAddExp()
    {
        mSecondPanelView._grid.repositionNow = true;

        for (int i = 0; i < mgoods.Length; ++i)
        {
            mgoods[i].mView.gameObject.transform.localScale = Vector3.zero;
        }

        // The cast keeps the division in floating point; for example Exp 30 with 120 needed for
        // the current level gives a fill of 0.25.
        mSecondPanelView._expSpr.fillAmount = ((float)(FrameBase.Singleton<PlayerInfoManager>.Instance.Exp)) / (FrameBase.Singleton<LevelManager>.Instance.GetExp(FrameBase.Singleton<PlayerInfoManager>.Instance.Level));
        TweenAlpha.Begin(mSecondPanelView._ResultbgSpr.gameObject, 0.5f, 1.0f);
        if (MyroomType == PsRoomType.ITEM)
        {
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, this.OpenRnak);
        }
        else if (MyroomType == PsRoomType.PUBG)
        {
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, this.OpenRnak);
        }
        else if (MyroomType == PsRoomType.MATCH || MyroomType == PsRoomType.FIGHT)
        {
            // Brings the win/lose sprite up from the zero scale InitResult gave it.
            TweenScale.Begin(mSecondPanelView._vicde.gameObject, 0.2f, Vector3.one);



            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.5f, this.OpenRnak);
        }
    }

    /// <summary>
    /// Picks the bar animation and writes the gain into PlayerInfoManager. Below the level
    /// threshold, WillWidth is the new ratio and UpDataExp eases toward it; at or above it,
    /// WillWidth is the overflow over the next level's requirement and UpDataExp1 first fills the
    /// bar. Example: Exp 80, need 100, gain 50 gives 130, so WillWidth = 30 / GetExp(Level + 1),
    /// e.g. 30 / 200 = 0.15.
    /// </summary>
    void SetExpUp(int exp)
    {
        if (FrameBase.Singleton<PlayerInfoManager>.Instance.Exp + exp < FrameBase.Singleton<LevelManager>.Instance.GetExp(FrameBase.Singleton<PlayerInfoManager>.Instance.Level))
        {
            WillWidth = ((float)FrameBase.Singleton<PlayerInfoManager>.Instance.Exp + exp) / (FrameBase.Singleton<LevelManager>.Instance.GetExp(FrameBase.Singleton<PlayerInfoManager>.Instance.Level));
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.04f, this.UpDataExp);
        }
        else
        {
            float all = FrameBase.Singleton<PlayerInfoManager>.Instance.Exp + exp;
            WillWidth = ((all - FrameBase.Singleton<LevelManager>.Instance.GetExp(FrameBase.Singleton<PlayerInfoManager>.Instance.Level))) / (FrameBase.Singleton<LevelManager>.Instance.GetExp(FrameBase.Singleton<PlayerInfoManager>.Instance.Level + 1));
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.04f, this.UpDataExp1);
        }
        mSecondPanelView._exp.gameObject.SetActive(true);
        mSecondPanelView._exp.text = "+" + exp;
        // Exp holds the new total at once, before the bar finishes; UpDataExp1 depends on that
        // when it subtracts the level requirement.
        FrameBase.Singleton<PlayerInfoManager>.Instance.Exp = FrameBase.Singleton<PlayerInfoManager>.Instance.Exp + exp;
    }

    /// <summary>
    /// Each tick moves the fill 10% of the remaining gap toward WillWidth, then snaps and removes
    /// itself once within 0.01; from a gap of 0.5 that takes 38 ticks, since 0.5 × 0.9^38 ≈ 0.009.
    /// </summary>
    void UpDataExp()
    {
        mSecondPanelView._expSpr.fillAmount = Mathf.Lerp(mSecondPanelView._expSpr.fillAmount, WillWidth, 0.1f);
        if (Mathf.Abs(WillWidth - mSecondPanelView._expSpr.fillAmount) < 0.01)
        {
            mSecondPanelView._expSpr.fillAmount = WillWidth;
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataExp);
        }
    }

    /// <summary>
    /// Eases the bar to full the same way, then levels up: subtracts the current level's
    /// requirement before raising Level, so the old threshold is used, empties the bar, refreshes
    /// the level text and hands over to UpDataExp to ease to WillWidth. With the example above, Exp
    /// 130 becomes 30 and Level rises by one.
    /// </summary>
    void UpDataExp1()
    {
        mSecondPanelView._expSpr.fillAmount = Mathf.Lerp(mSecondPanelView._expSpr.fillAmount, 1, 0.1f);
        if (Mathf.Abs(1 - mSecondPanelView._expSpr.fillAmount) < 0.01)
        {

            FrameBase.Singleton<PlayerInfoManager>.Instance.Exp = FrameBase.Singleton<PlayerInfoManager>.Instance.Exp - (int)FrameBase.Singleton<LevelManager>.Instance.GetExp(FrameBase.Singleton<PlayerInfoManager>.Instance.Level);
            FrameBase.Singleton<PlayerInfoManager>.Instance.Level = FrameBase.Singleton<PlayerInfoManager>.Instance.Level + 1;
            mSecondPanelView._expSpr.fillAmount = 0;
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataExp1);
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.02f, this.UpDataExp);
            mSecondPanelView._lv.text = "LV." + FrameBase.Singleton<PlayerInfoManager>.Instance.Level;
        }
    }

    /// <summary>
    /// Unregisters the tick callbacks for the row slide, goods reveal and experience bar so a
    /// closed panel stops animating; progress counters are left as they are until the next
    /// InitResult and reveal.
    /// </summary>
    public override void OnClose()
    {
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataExp);
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(MovePosAll);
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataExp1);
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ItemMoveOne);
		FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(GoodsDown);
        base.OnClose();
    }

    /// <summary>
    /// Closes first so no tick callback reaches the slots during teardown, then destroys each slot
    /// proxy and drops the array and view references.
    /// </summary>
    public override void OnDestroy()
    {
		OnClose();
		int Count = mgoods.Length;
        for (int i = 0; i < Count; i++)
		{
            mgoods[i].OnDestroy();
            mgoods[i] = null;
        }
        mgoods = null;
        base.OnDestroy();
        mSecondPanelView = null;
    }
}
