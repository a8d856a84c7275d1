/*
 * Receives four notice events, turns each server notice into display text and plays it on one of
 * three banner channels. The text template comes from KeyServerDataManager by the notice's content
 * key, and values parsed from its JSON data array fill the {n} placeholders, often wrapped in NGUI
 * color tags that end with [-]. Each channel has a queue, a rolling flag and a child tips proxy.
 * Its Tween method starts playback only when the channel is idle; a timed Agin callback then shows
 * each waiting message in turn, and once the queue is empty it clears the flag and schedules the
 * close one second later. OnInit builds the children and queues and then opens the proxy, while
 * OnClose unregisters the listeners, cancels the timers and empties the queues. A gift effect,
 * loaded once and then reused, is shown when channel one displays a gift message.
 */
using FrameBase;
using System.Collections;
using Protocol;
using LitJson;
using System.Collections.Generic;
using System;
using UnityEngine;


/// <summary>
/// Static Instance lets TipsOneProxy reach the live notice proxy; it is null until OnInit assigns
/// it and is cleared again in OnDestroy.
/// </summary>
public class BulltinNoticeProxy : BaseViewProxy
{
    //单例
    public static BulltinNoticeProxy Instance;

    private BulltinNoticeView mBulltinNoticeView;

    //通知消息队列
    public Queue queueone;
    /// <summary>
    /// Each queue holds messages waiting for its channel; queuethree may also hold raw payloads
    /// from NoticeThreeContent, which are turned into text by ToString only when shown.
    /// </summary>
    public Queue queuetwo;
    public Queue queuethree;

    // 是否开启滚动
    private bool isRollOne;
    /// <summary>
    /// A flag is true while its channel is cycling through its queue; notices that arrive meanwhile
    /// only wait in the queue and are picked up by the running Agin callback instead of restarting
    /// playback.
    /// </summary>
    private bool isRollTwo;
    private bool isRollThree;

    /// <summary>
    /// Each child proxy drives one banner sub-object of the view: one, two and three match
    /// queueone, queuetwo and queuethree.
    /// </summary>
    private TipsOneProxy tipsone;
    private TipsTwoProxy tipstwo;
    private TipsThreeProxy tipsthree;

    /// <summary>
    /// Gift effect instance, null until the first load completes; after that it is reused by
    /// toggling its active state.
    /// </summary>
    private GameObject GiftShip;

    //缓存的数据
    private List<object> mDataOne = new List<object>();
    /// <summary>
    /// mDataTwo and mDataThree stay null until the first message of their kind; each handler
    /// replaces its list with freshly parsed data, so a list only holds the latest message's
    /// values.
    /// </summary>
    private List<object> mDataTwo;
    private List<object> mDataThree;

    public override void OnInit(GameObject obj)
    {
        mView = new BulltinNoticeView(obj);
        mBulltinNoticeView = mView as BulltinNoticeView;

        // Children are initialized before Instance is assigned, so on first creation
        // TipsOneProxy.OnOpen sees a null Instance and skips its SetDepth call.
        tipsone = new TipsOneProxy();
        tipsone.OnInit(mBulltinNoticeView.TipsOne);

        tipstwo = new TipsTwoProxy();
        tipstwo.OnInit(mBulltinNoticeView.TipsTwo);

        tipsthree = new TipsThreeProxy();
        tipsthree.OnInit(mBulltinNoticeView.TipsThree);

        queueone = new Queue();
        queuetwo = new Queue();
        queuethree = new Queue();

        // Assigned only after the queues exist, so code reaching the proxy through Instance never
        // finds null queues.
        Instance = this;

        // OnOpen registers the event listeners, so notices are received only from this point on.
        OnOpen();
    }
    

    //设置层级
    public void SetDepth(int depth)
    {
       
    }

    /// <summary>
    /// Registers the four handlers that OnClose removes; Action_NoticeThree2 delivers a ready-made
    /// payload rather than a GcNoticeInfo.
    /// </summary>
    public override void OnOpen()
    {
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_NoticeOne, NoticeOne);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_NoticeTwo, NoticeTwo);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_NoticeThree, NoticeThree);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_NoticeThree2, NoticeThreeContent);

        base.OnOpen();
    }

    //消息类型一
    void NoticeOne(object obj)
    {
        // Channel-one notices are dropped entirely while MenuViewProxy has no instance: nothing is
        // queued and no playback starts.
        if (MenuViewProxy.Instance == null)
        {
            return;
        }
        // The payload is expected to be a GcNoticeInfo whose data field is a JSON array; its
        // elements fill the template placeholders by index.
        GcNoticeInfo message = obj as GcNoticeInfo;

        if (mDataOne != null)
        {
            mDataOne.Clear();
        }

        // The parsed list replaces the old one; the Clear above only empties the previous list
        // before it is dropped.
        mDataOne = JsonMapper.ToObject<List<object>>(message.data);
        
        // keyNotice301 needs at least five values: {0} and {1} share one color, {2} and {3} share
        // another, and {4} stays plain.
        if (message.content == "keyNotice301")
        {
            // The fourth value becomes a goods name. The character at index 1 of its string form
            // is the gift key, so a string "a3…" gives "3". GetGiftItemID maps that key to an item
            // ID, and GetGoodsName maps the ID to the shown name.
            mDataOne[3] = Singleton<GoodsDataManager>.Instance.GetGoodsName(Singleton<GiftManager>.Instance.GetGiftItemID(mDataOne[3].ToString().Substring(1,1)));

            queueone.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                .Replace("{0}", "[57BAFFFF]" + mDataOne[0].ToString() + "[-]").Replace("{1}", "[57BAFFFF]" + mDataOne[1].ToString() + "[-]")
                .Replace("{2}", "[EDF015FF]" + mDataOne[2].ToString() + "[-]").Replace("{3}", "[EDF015FF]" + mDataOne[3].ToString() + "[-]")
                .Replace("{4}", mDataOne[4].ToString()));

        }else if (message.content == "keyNotice302")
        {
            // keyNotice302 is skipped when its first value equals the local player's name,
            // returning before TweenNoticeOne so no playback starts.
            if (Singleton<PlayerInfoManager>.Instance.Name == mDataOne[0].ToString())
            {
                return;
            }
            queueone.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content).Replace("{0}", "[57BAFFFF]" + mDataOne[0].ToString() + "[-]").Replace("{1}", "[EDF015FF]" + mDataOne[1].ToString() + "[-]"));
        }else if (message.content == "keyNotice303")
        {
            queueone.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content).Replace("{0}", "[57BAFFFF]" + mDataOne[0].ToString() + "[-]").Replace("{1}", "[EDF015FF]" + mDataOne[1].ToString() + "[-]"));
        }
        else if (message.content == "keyNotice304")
        {
            queueone.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content).Replace("{0}", "[57BAFFFF]" + mDataOne[0].ToString() + "[-]").Replace("{1}", "[FEC20BFF]" + mDataOne[1].ToString() + "[-]"));
        }
        else if (message.content == "keyNotice305")
        {
            // keyNotice305 fills only {0}, without color markup.
            queueone.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content).Replace("{0}", mDataOne[0].ToString()));
        }
        else
        {
            // Any other key queues the raw template, leaving any placeholders unfilled.
            queueone.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content));
        }

        // Every path reaching this call has just queued a message, which TweenNoticeOne needs
        // because it dequeues without checking the count.
        TweenNoticeOne();
    }

    //送礼物显示
    public void SetGift()
    {
        // An effect that is already loaded is restarted by deactivating and reactivating it, not
        // loaded again.
        if (GiftShip != null)
        {
            GiftShip.SetActive(false);
            GiftShip.SetActive(true);
        }
        else
        {
            // The first use loads the effect prefab asynchronously under the view's center object;
            // the parent transform passed as the last argument reaches LoadEffect as data[0].
            SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect060", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, mBulltinNoticeView._Center.transform);
        }
    }
    /// <summary>
    /// Load callback: it attaches the new effect to the parent transform passed in data[0].
    /// </summary>
    void LoadEffect(GameObject obj, params object[] data)
    {
        Transform mTransform = (data[0] as Transform);

        Transform tf = obj.transform;

        // Stored before positioning so that later SetGift calls reuse this instance.
        GiftShip = obj;

        tf.SetParent(mTransform.transform);

        // Zero local position and unit scale place the effect exactly on the center object.
        tf.localPosition = CommonUtil.V3Zero;
        tf.localScale = CommonUtil.V3One;

        // Hides the effect 10 seconds after it has loaded.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(10, OpenGiftShip);
    }
    void OpenGiftShip()
    {
        // Unregisters itself first, then only deactivates the effect, so a later SetGift can
        // reactivate it.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenGiftShip);
        if (GiftShip != null)
        {
            GiftShip.SetActive(false);
        }
    } 

    //通知消息动画
    public void TweenNoticeOne()
    {
        // Starts channel one only when it is idle; otherwise the new message simply waits in
        // queueone for AginTweenOne.
        if (!isRollOne)
        {
            // CloseOneOver first resets the banner and removes any pending CloseOneOver timer, so
            // a close scheduled by the previous cycle cannot hide the new message.
            CloseOneOver();
            isRollOne = true;
            tipsone.ChanAlpha1();
            tipsone.SetData(queueone.Dequeue().ToString());
            // Each message stays 5.5 seconds before AginTweenOne shows the next one.
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(5.5f, AginTweenOne);
        }
    }

    //消息一动画
    void AginTweenOne()
    {
        // The callback unregisters itself and re-registers only while messages wait. With two
        // messages waiting it runs three times: the first two calls each show the next message,
        // and the third finds the queue empty and winds down.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(AginTweenOne);
        if (queueone != null && queueone.Count > 0)
        {
            tipsone.SetData(queueone.Dequeue().ToString());
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(5.5f, AginTweenOne);
        }
        else if (queueone == null || queueone.Count == 0)
        {
            // Clearing the flag lets the next notice start a fresh cycle; the banner itself closes
            // one second later through CloseOneOver.
            isRollOne = false;
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, CloseOneOver);
        }
    }
    //关闭通知消息一
    void CloseOneOver()
    {
        // Closes the banner, then rewinds its position tween and plays the alpha tween in reverse
        // to fade it out; it also cancels its own timer so it can be called directly.
        tipsone.OnClose();
        tipsone.Revert();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseOneOver);
    }

    //清空消息一队列
    public void ClearOneQueue()
    {
        // Drops only the waiting messages; a message already on screen and its timer carry on, so
        // the cycle ends at the next AginTweenOne.
        if (queueone.Count > 0)
        {
            queueone.Clear();
        }
    }


    //消息类型二
    void NoticeTwo(object obj)
    {
        GcNoticeInfo message = obj as GcNoticeInfo;

        if (mDataTwo != null)
        {
            mDataTwo.Clear();
        }

        mDataTwo = JsonMapper.ToObject<List<object>>(message.data);
        
        // flag stays true when the message should fall through to the generic formatting at the
        // end, and branches that build their own text set it to false. keyNotice111 and
        // keyNotice109 leave it true, so after their sound or sprite they also get generic text.
        bool flag = true ;

        // keyNotice101 is ignored: nothing is queued and playback is not touched.
        if (message.content == "keyNotice101")
        {
            return;
        }
        else if (message.content == "keyNotice206")
        {
            flag = false;
            // Without the local snake's data the notice is dropped before any text is queued; many
            // branches below share this rule.
            if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData() == null)
            {
                return;
            }
            // For keyNotice206 the second value is a camp name, replaced by the localized team
            // name. All three values share one color when that camp is the local player's and
            // another color otherwise.
            if (mDataTwo[1].ToString() == "CAMP_BLUE")
            {
                mDataTwo[1] = TextData.BlueTeam;

                if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData().camp == PsCampType.CAMP_BLUE)
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                        .Replace("{0}", "[52E72BFF]" + mDataTwo[0].ToString() + "[-]").Replace("{1}", "[52E72BFF]" + mDataTwo[1].ToString() + "[-]")
                        .Replace("{2}", "[52E72BFF]" + mDataTwo[2].ToString() + "[-]"));
                }else
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                        .Replace("{0}", "[DE4B4BFF]" + mDataTwo[0].ToString() + "[-]").Replace("{1}", "[DE4B4BFF]" + mDataTwo[1].ToString() + "[-]")
                        .Replace("{2}", "[DE4B4BFF]" + mDataTwo[2].ToString() + "[-]"));  
                }
            }
            else
            {
                // Any camp value other than CAMP_BLUE is treated as red.
                mDataTwo[1] = TextData.RedTeam;

                if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData().camp == PsCampType.CAMP_RED)
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                       .Replace("{0}", "[52E72BFF]" + mDataTwo[0].ToString() + "[-]").Replace("{1}", "[52E72BFF]" + mDataTwo[1].ToString() + "[-]")
                       .Replace("{2}", "[52E72BFF]" + mDataTwo[2].ToString() + "[-]"));
                }
                else
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                       .Replace("{0}", "[DE4B4BFF]" + mDataTwo[0].ToString() + "[-]").Replace("{1}", "[DE4B4BFF]" + mDataTwo[1].ToString() + "[-]")
                       .Replace("{2}", "[DE4B4BFF]" + mDataTwo[2].ToString() + "[-]"));
                }
            }
            
        }else if (message.content == "keyNotice214" || message.content == "keyNotice215")
        {
            UnityEngine.Debug.Log("进入");
            flag = false;
            // keyNotice214 and 215 are also dropped in the ITEM and PUBG room types. Here the camp
            // is the first value, replaced by TextData.Blue or TextData.Red, and both values are
            // colored by whether it matches the local camp.
            if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData() == null || FightSceneBase._FightType == PsRoomType.ITEM ||
                FightSceneBase._FightType == PsRoomType.PUBG)
            {
                return;
            }
            if (mDataTwo[0].ToString() == "CAMP_BLUE")
            {
                mDataTwo[0] = TextData.Blue;

                if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData().camp == PsCampType.CAMP_BLUE)
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                        .Replace("{0}", "[52E72BFF]" + mDataTwo[0].ToString() + "[-]").Replace("{1}", "[52E72BFF]" + mDataTwo[1].ToString() + "[-]"));
                }
                else
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                        .Replace("{0}", "[DE4B4BFF]" + mDataTwo[0].ToString() + "[-]").Replace("{1}", "[DE4B4BFF]" + mDataTwo[1].ToString() + "[-]"));
                }
            }
            else
            {
                mDataTwo[0] = TextData.Red;

                if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData().camp == PsCampType.CAMP_RED)
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                       .Replace("{0}", "[52E72BFF]" + mDataTwo[0].ToString() + "[-]").Replace("{1}", "[52E72BFF]" + mDataTwo[1].ToString() + "[-]"));
                }
                else
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                       .Replace("{0}", "[DE4B4BFF]" + mDataTwo[0].ToString() + "[-]").Replace("{1}", "[DE4B4BFF]" + mDataTwo[1].ToString() + "[-]"));
                }
            }
        }
        else if (message.content == "keyNotice211" || message.content == "keyNotice210")
        {
            flag = false;
            if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData() == null)
            {
                return;
            }
            // Tower-destroyed notices choose a voice line by the local camp. For 210 and 211 a
            // blue player hears the lines without the Enemy prefix and a red player hears the
            // Enemy variants, and the text color flips the same way.
            if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData().camp == PsCampType.CAMP_BLUE)
            {
                switch(message.content)
                {
                    case "keyNotice211":
                        Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "DownTowerDestory");
                        UnityEngine.Debug.Log(message.content);
                        break;
                    case "keyNotice210":
                        Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "TopTowerDestory");
                        break;
                }
                queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                    .Replace("{0}", "[DE4B4BFF]" + mDataTwo[0].ToString() + "[-]"));
            }
            else
            {
                if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData() == null)
                {
                    flag = false;
                    return;
                }
                switch (message.content)
                {
                    case "keyNotice211":
                        Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "EnemyDownTowerDestory");
                        break;
                    case "keyNotice210":
                        Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "EnemyTopTowerDestory");
                        break;
                }
                queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                   .Replace("{0}", "[52E72BFF]" + mDataTwo[0].ToString() + "[-]"));
            }
        }
        else if (message.content == "keyNotice212" || message.content == "keyNotice213")
        {
            flag = false;
            if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData() == null)
            {
                return;
            }
            // keyNotice212 and 213 mirror the previous case with the camps swapped. A red player
            // hears the lines without the Enemy prefix; 212 maps to the top-tower line and 213 to
            // the down-tower line.
            if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData().camp == PsCampType.CAMP_RED)
            {
                switch (message.content)
                {
                    case "keyNotice212":
                        Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "TopTowerDestory");
                        break;
                    case "keyNotice213":
                        Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "DownTowerDestory");
                        break;
                }

                queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                    .Replace("{0}", "[DE4B4BFF]" + mDataTwo[0].ToString() + "[-]"));
            }
            else
            {
                switch (message.content)
                {
                    case "keyNotice212":
                        Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "EnemyTopTowerDestory");
                        break;
                    case "keyNotice213":
                        Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "EnemyDownTowerDestory");
                        break;
                }
                queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                    .Replace("{0}", "[52E72BFF]" + mDataTwo[0].ToString() + "[-]"));
            }
        }
        else if (message.content == "keyNotice111")
        {   
            if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData() == null)
            {
                return;
            }
            // The third value is the streak count, and int.Parse throws on a non-numeric value.
            // Counts 2, 3 and 5 have their own voice lines; any other count, for example 4 or 6,
            // plays KillMore.
            int count = int.Parse(mDataTwo[2].ToString());
            bool flag1 = false;
            // flag1 marks a streak by the local player; only such a streak shows a sprite, and
            // only when TipsSprProxy exists. A count of 5 shows no sprite.
            if (mDataTwo[0].ToString() == Singleton<PlayerInfoManager>.Instance.Name)
            {
                flag1 = true;
            }
            if (count == 2)
            {
                Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "DoubleKill");
                if (flag1&&TipsSprProxy.Instance!=null)
                {
                    TipsSprProxy.Instance.SetData("rlj",2);
                }
            }
            else if (count == 3)
            {
                Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "ThreeKill");
                if (flag1 && TipsSprProxy.Instance != null)
                {
                    TipsSprProxy.Instance.SetData("slj", 2);
                }
            }
            else if (count == 5)
            {
                Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "FiveKill");
            }
            else
            {
                Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "KillMore");
                if (flag1 && TipsSprProxy.Instance != null)
                {
                    TipsSprProxy.Instance.SetData("wrnd", 2);
                }
            }
        }
        else if (message.content == "keyNotice202")
        {
            flag = false;
            if (Singleton<SceneSnakeManager>.Instance.GetSelfSnakeData() == null)
            {
                return;
            }
            
            // With a team-fight view open, the notice is queued only when the local player and the
            // player named by the first value are on the same roster, red or blue. Otherwise
            // nothing is queued and TweenNoticeTwo finds an empty queue.
            if (TeamFightMainProxy.Instance != null)
            {
                if (TeamFightMainProxy.Instance.TeamRedInfo.Contains(
                    Singleton<PlayerInfoManager>.Instance.Name) && TeamFightMainProxy.Instance.TeamRedInfo.Contains(mDataTwo[0].ToString()))
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                        .Replace("{0}", "[52E72BFF]" + mDataTwo[0].ToString() + "[-]"));
                }
                else if (TeamFightMainProxy.Instance.TeamBlueInfo.Contains(
                    Singleton<PlayerInfoManager>.Instance.Name) && TeamFightMainProxy.Instance.TeamBlueInfo.Contains(mDataTwo[0].ToString()))
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                        .Replace("{0}", "[52E72BFF]" + mDataTwo[0].ToString() + "[-]"));
                }
                else
                {

                }
            }
            else
            {
                // Without a team-fight view the notice is always queued, in the other color.
                queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                        .Replace("{0}", "[DE4B4BFF]" + mDataTwo[0].ToString() + "[-]"));
            }

        }
        else if (message.content == "keyNotice109")
        {
            // keyNotice109 shows the dydx sprite only when the first value is the local player's
            // name, then continues to the generic formatting.
            bool flag1 = false;
            if (mDataTwo[0].ToString() == Singleton<PlayerInfoManager>.Instance.Name)
            {
                flag1 = true;
            }
            if (flag1 && TipsSprProxy.Instance != null)
            {
                TipsSprProxy.Instance.SetData("dydx", 2);
            }
        }

        // Generic formatting picks placeholders by the number of values. One value is filled
        // plain, and two to four values get a fixed color per position: ["A","B"] fills {0} and
        // {1} in two colors. A list of any other length, such as an empty one, queues nothing.
        if (flag)
        {
            if (mDataTwo != null)
            {
                if (mDataTwo.Count == 3)
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                       .Replace("{0}", "[52E72BFF]" + mDataTwo[0].ToString() + "[-]").Replace("{1}", "[DE4B4BFF]" + mDataTwo[1].ToString() + "[-]")
                       .Replace("{2}", "[DE1516FF]" + mDataTwo[2].ToString() + "[-]"));
                }
                else if (mDataTwo.Count == 2)
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                        .Replace("{0}", "[52E72BFF]" + mDataTwo[0].ToString() + "[-]").Replace("{1}", "[DE4B4BFF]" + mDataTwo[1].ToString() + "[-]"));
                }
                else if (mDataTwo.Count == 1)
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                          .Replace("{0}", mDataTwo[0].ToString()));
                }
                else if (mDataTwo.Count == 4)
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                        .Replace("{0}", "[52E72BFF]" + mDataTwo[0].ToString() + "[-]").Replace("{1}", "[DE4B4BFF]" + mDataTwo[1].ToString() + "[-]")
                        .Replace("{2}", "[DE1516FF]" + mDataTwo[2].ToString() + "[-]").Replace("{3}", "[DE1516FF]" + mDataTwo[3].ToString() + "[-]"));
                }
            }
            else
            {
                // When the data parsed to null the template is used without substitution;
                // keyNotice203 and 204 are wrapped whole in one color.
                if (message.content == "keyNotice203" || message.content == "keyNotice204")
                {
                    queuetwo.Enqueue("[DE4B4BFF]" + Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content) + "[-]");
                }
                else
                {
                    queuetwo.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content));
                }
            }
        }

        // Called even when nothing was queued, so TweenNoticeTwo must handle an empty queue.
        TweenNoticeTwo();
    }

    //通知消息动画
    void TweenNoticeTwo()
    {
        if (!isRollTwo)
        {
            // This guard is needed because several NoticeTwo paths reach TweenNoticeTwo without
            // queuing anything.
            if (queuetwo.Count == 0)
            {
                return ;
            }
            isRollTwo = true;
            // Resets the banner and cancels a pending CloseTwoOver from the previous cycle before
            // the first message is shown.
            CloseTwoOver();
            tipstwo.ChanAlpha1();
            tipstwo.SetData(queuetwo.Dequeue().ToString());
            // Each channel-two message stays 2.1 seconds.
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2.1f, AginTweenTwo);
        }
    }

    //通知消息动画
    void TweenNoticeThree()
    {
        // Has no empty check: both callers enqueue right before calling, and Queue.Dequeue throws
        // on an empty queue.
        if (!isRollThree)
        {
            isRollThree = true;
            CloseThreeOver();
            tipsthree.ChanAlpha1();
            tipsthree.SetData(queuethree.Dequeue().ToString());
            // Each channel-three message stays 3 seconds.
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(3f, AginTweenThree);
        }
    }

    //消息类型三
    void NoticeThree(object obj)
    {
        GcNoticeInfo message = obj as GcNoticeInfo;

        if (mDataThree != null)
        {
            mDataThree.Clear();
        }

        mDataThree = JsonMapper.ToObject<List<object>>(message.data);

        // Channel-three templates take up to three values, with no color markup; a longer or empty
        // list leaves every placeholder unfilled.
        if (mDataThree.Count == 3)
        {
            queuethree.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                .Replace("{0}", mDataThree[0].ToString()).Replace("{1}", mDataThree[1].ToString()).Replace("{2}", mDataThree[2].ToString()));
        }
        else if (mDataThree.Count == 2)
        {
            queuethree.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                .Replace("{0}", mDataThree[0].ToString()).Replace("{1}", mDataThree[1].ToString()));
        }
        else if (mDataThree.Count == 1)
        {
            queuethree.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content)
                  .Replace("{0}", mDataThree[0].ToString()));
        }
        else 
        {
            queuethree.Enqueue(Singleton<KeyServerDataManager>.Instance.GetContentByID(message.content));
        }

        TweenNoticeThree();
    }

    /// <summary>
    /// Queues the payload as it is; it becomes text through ToString only when displayed.
    /// </summary>
    void NoticeThreeContent(object obj)
    {
        queuethree.Enqueue(obj);

        TweenNoticeThree();
    }


    //消息三动画
    void AginTweenThree()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(AginTweenThree);
        if (queuethree != null && queuethree.Count > 0)
        {
            // Before each following message the text is hidden and the tween restarted, so every
            // channel-three message animates in anew.
            tipsthree.HideData();
            tipsthree.BeginTweens();
            tipsthree.SetData(queuethree.Dequeue().ToString());
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(3, AginTweenThree);
        }
        else if (queuethree == null || queuethree.Count == 0)
        {
            isRollThree = false;
            // Clearing the flag lets the next notice start a fresh cycle; the close runs one
            // second later.
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, CloseThreeOver);
        }
    }

    //关闭通知消息三
    void CloseThreeOver()
    {
        // Rewinds the tweens, empties the label and closes the banner. It also runs at the start
        // of each cycle to clear the last cycle's leftovers and cancel its pending close.
        tipsthree.Revert();
        tipsthree.SetData(string.Empty);
        tipsthree.OnClose();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseThreeOver);
    }

    //消息二动画
    void AginTweenTwo()
    {
        // Same stepping as channel one with 2.1-second steps: it unregisters itself and
        // re-registers only while messages wait.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(AginTweenTwo);
        if (queuetwo != null && queuetwo.Count > 0)
        {
            tipstwo.SetData(queuetwo.Dequeue().ToString());
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(2.1f, AginTweenTwo);
        }
        else if (queuetwo == null || queuetwo.Count == 0)
        {
            isRollTwo = false;
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1, CloseTwoOver);
        }
    }
    //关闭通知消息二
    void CloseTwoOver()
    {
        // Only rewinds channel two's tweens and cancels its own timer; the child proxy is not
        // closed here.
        tipstwo.Revert();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseTwoOver);
    }

    //清空消息二队列
    public void ClearTwoQueue()
    {
        // Drops only the waiting messages; a message on screen and its timer carry on.
        if (queuetwo.Count > 0)
        {
            queuetwo.Clear();
        } 
    }

    //清空队列
    public void ClearQueue()
    {
        // Empties all queues, cancels the three cycle timers and clears the flags, so the next
        // notice on any channel starts a new cycle. Pending close timers are left to OnClose.
        queuethree.Clear();
        queueone.Clear();
        queuetwo.Clear();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(this.AginTweenThree);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(this.AginTweenTwo);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(this.AginTweenOne);
        isRollOne = false;
        isRollTwo = false;
        isRollThree = false;
    }

    public override void OnClose()
    {
        // Stops receiving notices and cancels the gift-hide and close timers before ClearQueue
        // cancels the cycle timers, so none of this proxy's timers stays registered.
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_NoticeOne, NoticeOne);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_NoticeTwo, NoticeTwo);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_NoticeThree, NoticeThree);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_NoticeThree2, NoticeThreeContent);

        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenGiftShip);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(this.CloseTwoOver);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(this.CloseOneOver);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(this.CloseThreeOver);
        ClearQueue();
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose runs first so the listeners and timers are gone before the child proxies are
        // destroyed and Instance is cleared.
        OnClose();

        tipsone.OnDestroy();
        tipstwo.OnDestroy();
        tipsthree.OnDestroy();

        Instance = null;
        base.OnDestroy();
        mBulltinNoticeView = null;
    }

}
