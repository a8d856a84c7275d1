/*
 * Drives the death screen shown when the player's snake dies. OnInit sizes the background textures
 * to the scaled screen, wires the exit button, picks the item or fight panel by scene type, and
 * reads revive timing from the room config. It also lowers that timing by a fraction summed from
 * equipped runes. SetData fills the kill labels, computes the revive delay into number (tenths of
 * a second) and schedules UpDataDethTime, which counts down and sends a revive request at zero.
 * OnClose, OnDestroy and the countdown itself remove that timer event, so a closed screen stops
 * counting.
 */
using UnityEngine;
using FrameBase;
using Protocol;
using DG.Tweening;
using System.Collections.Generic;

public class DeadProxy : BaseViewProxy
{
    /// <summary>
    /// Set in OnInit, so it stays null until the view has been initialised.
    /// </summary>
    public static DeadProxy Instance;
    DeadView mDeadView;
    /// <summary>
    /// Remaining revive countdown in tenths of a second; UpDataDethTime takes one off per call.
    /// </summary>
    int number = 0;
    int Fighttype;
    /// <summary>
    /// Room config values arrive in milliseconds and are multiplied by 0.001 into seconds in
    /// OnInit; they stay zero if no room is found.
    /// </summary>
    float FightReviveBaseTime;
    float FightReviveAddTime;
    float FiggtReviveRatio;
    /// <summary>
    /// Fraction removed from the revive time, summed from equipped runes; 0.2 means the delay is
    /// cut by 20%.
    /// </summary>
    float FightReviveLessPre;
    public DeadProxy() : base()
    {

    }
    public override void OnInit(GameObject obj)
    {
        mView = new DeadView(obj);
        mDeadView = mView as DeadView;

        // Every background takes the full scaled screen width and two also take its height,
        // rounded up so no gap is left at the edges.
        float per = UIManager.Instance.GetScalePre();
        mDeadView._bg.height = Mathf.CeilToInt(Screen.height * per);
        mDeadView._bg.width = Mathf.CeilToInt(Screen.width * per);
        mDeadView._bg1.height = Mathf.CeilToInt(Screen.height * per);
        mDeadView._bg1.width = Mathf.CeilToInt(Screen.width * per);
        mDeadView._bg2.width = Mathf.CeilToInt(Screen.width * per);
        mDeadView._bg3.width = Mathf.CeilToInt(Screen.width * per);

        UIEventListener.Get(mDeadView._DJExit).onClick += OnClickQuit;
        Instance = this;

        // Both panels are switched on first and exactly one is then switched off: FIGHT and MATCH
        // keep the fight panel, every other scene type keeps the item panel.
        mDeadView._DaoJuBG.SetActive(true);
        mDeadView._FightBG.SetActive(true);
        PsRoomType type = FightSceneBase._SceneType;
        if (type == PsRoomType.FIGHT || type == PsRoomType.MATCH)
        {
            mDeadView._DaoJuBG.SetActive(false);
        }
        else
        {
            mDeadView._FightBG.SetActive(false);
        }
        // The room is looked up by _FightType, while the panel above was chosen by _SceneType.
        Room room = RoomDataManager.Instance.GetRoom(FightSceneBase._FightType);
        if (room != null)
        {
            FightReviveBaseTime = room.reviveBaseCd * 0.001f;
            FightReviveAddTime = room.timeStep * 0.001f;
            FiggtReviveRatio = room.reviveRatio * 0.001f;
            // Reset here because the rune loop below adds to it.
            FightReviveLessPre = 0;
            string id = string.Empty;
            int listCount = GlobalBagManager.DressList.Count;
            int listrune = GlobalBagManager.BagRune.Count;
            PsGoodsInfo info = null;
            Dress dress = null;
            string[] array = null;
            Dictionary<string, string> fullrunePage = GlobalBagManager.FirstRunePageInfo;
            if (fullrunePage != null)
            {
                // Rune page slots are keyed "1" to "9" and hold the id of a rune in the bag.
                for (int i = 0; i < 9; i++)
                {
                    string key = (i + 1) + string.Empty;
                    if (fullrunePage.ContainsKey(key))
                    {
                        for (int j = 0; j < listrune; j++)
                        {
                            info = GlobalBagManager.BagRune[j];
                            // Only the first bag rune with the matching id counts; the break below
                            // applies even when no dress is found for it.
                            if (info.id.Equals(fullrunePage[key]))
                            {
                                id = DressDataManager.Instance.GetIDByAsset(info.goodsId);
                                dress = DressDataManager.Instance.GetDress(id);
                                if (dress != null)
                                {
                                    array = GoodsDataManager.Instance.GetParam2(dress.assert);
                                    // Only runes whose first param is "34" add their second param
                                    // to the reduction.
                                    if (array != null && array[0].Equals("34"))
                                    {
                                        FightReviveLessPre += float.Parse(array[1]);
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }

        }
        // The screen starts hidden and is opened later by SetData.
        OnClose();
    }

    /// <summary>
    /// Only ITEM shows the distance labels; FIGHT and MATCH differ only in which kill label they
    /// fill. Any other scene type skips the labels and the timer but still opens the screen.
    /// </summary>
    public void SetData(string name, float bestlength = 0, float length = 0)
    {
        PsRoomType type = FightSceneBase._SceneType;
        if (type == PsRoomType.ITEM)
        {
            if (name == null || name.Length == 0)
            {
                mDeadView._DJKilledMen.text = TextData.BeKillName2;
            }
            else
            {
                // string.Replace swaps every "x" in the template text for the killer's name.
                mDeadView._DJKilledMen.text = TextData.BeKillName.Replace("x", name);
            }
            mDeadView._DJlong.text = ((int)length) + string.Empty;
            mDeadView._DJbestLong.text = ((int)bestlength) + string.Empty;
            // Delay = (base + running time / step * ratio) * (1 - reduction). For example, base 5
            // s, 60 s running, 30 s step, ratio 1 and reduction 0.2 give 7 * 0.8 = 5.6 s, so
            // number = 56. A reduction of 1 or more makes number zero or less, and UpDataDethTime
            // then changes nothing.
            float time = (FightReviveBaseTime + SceneData.sRunningTime / FightReviveAddTime * FiggtReviveRatio) * (1 - FightReviveLessPre);
            number = (int)(time * 10);
            TimeEventManger.Instance.AddTimeEvent(0.1f, UpDataDethTime);
        }
        else if (type == PsRoomType.FIGHT)
        {
            if (name == null || name.Length == 0)
            {
                mDeadView._FightkillLab.text = TextData.BeKillName2;
            }
            else
            {
                mDeadView._FightkillLab.text = TextData.BeKillName.Replace("x", name);
            }
            float time = (FightReviveBaseTime + SceneData.sRunningTime / FightReviveAddTime * FiggtReviveRatio) * (1 - FightReviveLessPre);
            number = (int)(time * 10);
            TimeEventManger.Instance.AddTimeEvent(0.1f, UpDataDethTime);
        }
        else if (type == PsRoomType.MATCH)
        {
            if (name == null || name.Length == 0)
            {
                mDeadView._FightkillLab.text = TextData.BeKillName2;
            }
            else
            {
                mDeadView._FightkillLab.text = TextData.BeKillName.Replace("x", name);
            }
            float time = (FightReviveBaseTime + SceneData.sRunningTime / FightReviveAddTime * FiggtReviveRatio) * (1 - FightReviveLessPre);
            number = (int)(time * 10);
            TimeEventManger.Instance.AddTimeEvent(0.1f, UpDataDethTime);
        }
        OnOpen();
    }

    /// <summary>
    /// Leaves the match and returns to the main scene, tearing down audio and scene data first.
    /// </summary>
    public void OnClickQuit(GameObject obj)
    {
        AudioManager.Instance.PlayStopAudio(AudioType.BlackAudio);
        // 关闭音效
        SnakeBase face = SceneSnakeManager.Instance.GetSnakeBase(FrameBase.PlayerInfoManager.Instance.RoleId);
        if (face != null)
        {
            // Turns off the player's AudioListener before the scene changes.
            face.GetComponentInChildren<AudioListener>().enabled = false;
        }
        SceneData.Instance.Clear();
        // The leave message is sent only for ITEM rooms.
        if (FightSceneBase._FightType == PsRoomType.ITEM)
        {
            NetMessageSendManager.Instance.SendNullMessage<CgMapElementLeave>(1204, false);
        }

        EventManager.Instance.DispachEvent(GameEventDefine.Action_SnakeToIdle, null);
        GameSceneManager.Instance.EnterScene<MainScene>("MainScene");
    }

    /// <summary>
    /// Asks the server to revive at once and closes the dead UI.
    /// </summary>
    public void OnClickRelive(GameObject obj)
    {
        NetMessageSendManager.Instance.SendRelive();
        UIManager.Instance.CloseUI(UI_SkinID.UI_Dead);
    }

    /// <summary>
    /// Does nothing once number is 0 or less. When it reaches zero, it removes its own timer event
    /// before sending the revive so the request goes out once. Otherwise it shows the rest to one
    /// decimal, e.g. 56 becomes 55 and shows "5.5".
    /// </summary>
    void UpDataDethTime()
    {
        if (number > 0)
        {
            number--;
            if (number <= 0)
            {
                mDeadView._reLiveLab.text = "0.0";
                TimeEventManger.Instance.RemoveTimeEvent(UpDataDethTime);
                NetMessageSendManager.Instance.SendRelive();
                OnClose();
            }
            else
            {
                mDeadView._reLiveLab.text = (number * 0.1f).ToString("#0.0");
            }
        }
    }

    public override void OnOpen()
    {
        // Players below level 3 lose the exit button, and nothing in this class turns it back on.
        if (PlayerInfoManager.Instance.Level < 3)
        {
            mDeadView._DJExit.SetActive(false);
        }
        base.OnOpen();
    }

    public override void OnClose()
    {
        // Stopping the countdown here keeps a hidden screen from later sending a revive request.
        TimeEventManger.Instance.RemoveTimeEvent(UpDataDethTime);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // The timer has to be removed before mDeadView is cleared, because UpDataDethTime writes
        // to the view.
        OnClose();
        base.OnDestroy();
        mDeadView = null;
    }
}
