/*
 * Builds the HUD for the guided tutorial fight. GuideFightMainView looks up its widgets by name
 * from the skin, and GuideFightMainViewData registers no handlers. GuideFightMainProxy wires the
 * widgets in OnInit and exposes calls that let the guide show a typed start message, a hint bar,
 * chat bubbles, the speed button and a single-shot fire button. Firing starts a timer that refills
 * the bullet icon in twenty steps, and that timer is removed on close and on destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using FrameBase;

public class GuideFightMainView : BaseScriptView
{
    public UILabel _bulletCount;
    public UISprite _bulletIcon;
    public GameObject _speed;
    public GameObject _bulletAll;
    public GameObject _paopao1;
    public GameObject _paopao2;
    public GameObject _hudPanel;
    public GameObject _tishi;
    public UILabel _tishiInfo;

    public GameObject _guideStart;
    public GameObject _guideStartBtn;
    public UILabel _guideStartLabel;
    public GameObject _guideStartTip;
    public GuideFightMainView(GameObject viewObj)
        : base(viewObj)
    {
        // Each lookup casts with as, so a missing or wrongly typed skin property leaves the field
        // null.
        _bulletCount = _viewSkin.GetSingleProperty("_bulletCount") as UILabel;
        _bulletIcon = _viewSkin.GetSingleProperty("_bulletIcon") as UISprite;
        _speed = _viewSkin.GetSingleProperty("_speed") as GameObject;
        _bulletAll = _viewSkin.GetSingleProperty("_bulletAll") as GameObject;
        _paopao1 = _viewSkin.GetSingleProperty("_paopao1") as GameObject;
        _paopao2 = _viewSkin.GetSingleProperty("_paopao2") as GameObject;
        _hudPanel = _viewSkin.GetSingleProperty("_hudPanel") as GameObject;
        _tishi = _viewSkin.GetSingleProperty("_tishi") as GameObject;
        _tishiInfo = _viewSkin.GetSingleProperty("_tishiInfo") as UILabel;

        _guideStart = _viewSkin.GetSingleProperty("_guideStart") as GameObject;
        _guideStartBtn = _viewSkin.GetSingleProperty("_guideStartBtn") as GameObject;
        _guideStartLabel = _viewSkin.GetSingleProperty("_guideStartLabel") as UILabel;
        _guideStartTip = _viewSkin.GetSingleProperty("_guideStartTip") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

public class GuideFightMainViewData : IMessageHandler, IUIData
{
    public void RegistMessageHandler()
    {

    }
    public void UnRegistMessageHandler()
    {

    }
    public void HandleMessage(object message, int id)
    {

    }
}

public class GuideFightMainProxy : BaseViewProxy
{
    GuideFightMainView mGuideFightMainView;

    TypewriterEffect LabEff;
    EventDelegate LabEffecFinished;

    /// <summary>
    /// Stays true until the start button is first clicked; while it is true, every finished
    /// typewriter run advances the guide.
    /// </summary>
    bool First = true;
    List<PaoPaoProxy> mPaopaoList = new List<PaoPaoProxy>();

    /// <summary>
    /// This gun config id drives the fire sound and the cooldown until SetGunId changes it.
    /// </summary>
    string Gunid = "101";
    bool CanBtnBullet = true;
    public GuideFightMainProxy()
        : base()
    {

    }

    public GameObject GetHudPanel()
    {
        return mGuideFightMainView._hudPanel;
    }

    public void ShowTitileInfo(string info)
    {
        mGuideFightMainView._tishiInfo.text = info;
        mGuideFightMainView._tishi.gameObject.SetActive(true);
    }

    public void HidenTitleInfo()
    {
        mGuideFightMainView._tishi.gameObject.SetActive(false);
    }

    /// <summary>
    /// Needs OnInit to have run, since LabEff is fetched there. The TypewriterEffect is switched
    /// off and on before the new text is set, and the tap tip stays hidden until Finished shows it.
    /// </summary>
    public void SetStartLabel(string str)
    {
        LabEff.enabled = false;
        LabEff.enabled = true;

        mGuideFightMainView._guideStartLabel.text = str;
        mGuideFightMainView._guideStart.SetActive(true);
        mGuideFightMainView._guideStartTip.SetActive(false);
    }

    void Finished()
    {
        mGuideFightMainView._guideStartTip.SetActive(true);
        if (First)
        {
            GuideProxy.Instance.NextStep();
        }
    }

    /// <summary>
    /// A tap while the text is still typing jumps to the end and shows the tip. First is cleared
    /// beforehand, so Finished no longer calls NextStep. Later taps close the start panel only when
    /// MatchGuide is at step 6.
    /// </summary>
    public void OnClickStartLabel(GameObject obj)
    {
        First = false;
        if (LabEff != null && !mGuideFightMainView._guideStartTip.activeInHierarchy)
        {
            LabEff.Finish();
            mGuideFightMainView._guideStartTip.SetActive(true);
        }
        else if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.MatchGuide, 6))
        {
            mGuideFightMainView._guideStart.SetActive(false);
        }
    }

    /// <summary>
    /// Uses the first bubble whose mUsing is false and passes the number of busy bubbles before it
    /// as its slot; if the first is busy and the second free, the slot is 1. If both are busy, the
    /// message is dropped.
    /// </summary>
    public void SetPaoPao(string info,bool isSelf)
    {
        PaoPaoProxy p = null;
        int num = 0;
        for (int i = 0; i < mPaopaoList.Count; i++)
        {
            if (!mPaopaoList[i].mUsing)
            {
                p = mPaopaoList[i];
                break;
            }
            num++;
        }
        if (p != null)
            p.SetInfo(info, isSelf,num);
    }

    public void ShowSpeed()
    {
        mGuideFightMainView._speed.gameObject.SetActive(true);
    }

    public void ShowBullet()
    {
        mGuideFightMainView._bulletCount.text = "1";
        mGuideFightMainView._bulletAll.gameObject.SetActive(true);
    }    

    public override void OnInit(GameObject obj)
    {
        mView = new GuideFightMainView(obj);
        mGuideFightMainView = mView as GuideFightMainView;

        // The speed and bullet controls start hidden until ShowSpeed and ShowBullet reveal them.
        mGuideFightMainView._bulletAll.gameObject.SetActive(false);
        mGuideFightMainView._speed.gameObject.SetActive(false);
        UIEventListener.Get(mGuideFightMainView._speed).onPress = OnPressSpeed;
        UIEventListener.Get(mGuideFightMainView._guideStartBtn).onClick = OnClickStartLabel;
        UIEventListener.Get(mGuideFightMainView._bulletIcon.gameObject).onClick = OnClickBullet;

        // The two bubbles form the fixed pool that SetPaoPao draws from.
        PaoPaoProxy p = new PaoPaoProxy();
        p.OnInit(mGuideFightMainView._paopao1);
        mPaopaoList.Add(p);

        p = new PaoPaoProxy();
        p.OnInit(mGuideFightMainView._paopao2);
        mPaopaoList.Add(p);
        
        mGuideFightMainView._paopao1.SetActive(false);
        mGuideFightMainView._paopao2.SetActive(false);
        
        mGuideFightMainView._tishi.SetActive(false);
        
        LabEff = mGuideFightMainView._guideStartLabel.gameObject.GetComponent<TypewriterEffect>();
        LabEffecFinished = new EventDelegate(Finished);
        LabEff.onFinished.Add(LabEffecFinished);
        OnOpen();
    }

    public void SetGunId(string id)
    {
        Gunid = id;
    }

    void OnClickBullet(GameObject obj)
    {
        if (CanBtnBullet)
        {
            // The bullet count is read back from the label, so the label text must stay a number,
            // and "0" blocks firing.
            int temp = int.Parse(mGuideFightMainView._bulletCount.text);
            if (temp == 0)
                return;

            string str = GunDataManager.Instance.GetSoundEffect(Gunid);
            if (str != null && str.Length > 0)
            {
                AudioManager.Instance.PlayAudio(AudioType.ImmediatelyAudio, str);
            }

            mGuideFightMainView._bulletIcon.fillAmount = 0;

            // BulletCD adds 0.05 fill per call and needs 20 calls to reach full, so the configured
            // cooldown, divided by 1000, is split into twenty equal intervals.
            float cd = GunDataManager.Instance.GetbulletCD(Gunid) / 1000 / 20;
            TimeEventManger.Instance.AddTimeEvent(cd, BulletCD);

            CanBtnBullet = false;

            GuideScene.Instance.SendBullet();
        }
    }
    
    void BulletCD()
    {
        // Runs once per interval until the fill reaches 1. It then restores one bullet, re-enables
        // firing and removes itself.
        if (mGuideFightMainView._bulletIcon.fillAmount < 1)
        {
            mGuideFightMainView._bulletIcon.fillAmount += 0.05f;
        }
        else
        {
            mGuideFightMainView._bulletCount.text = "1";
            CanBtnBullet = true;
            TimeEventManger.Instance.RemoveTimeEvent(BulletCD);
        }
    }    

    void OnPressSpeed(GameObject obj, bool press)
    {
        GuideScene.Instance.SetSpeed(press);
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        // Removing the timer here stops BulletCD from touching the view after the UI closes.
        TimeEventManger.Instance.RemoveTimeEvent(BulletCD);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        TimeEventManger.Instance.RemoveTimeEvent(BulletCD);
        base.OnDestroy();
        mGuideFightMainView = null;
    }
}
