/*
 * Drives the share panel, which shows the player's own URL and its QR code, gives copy, save and
 * send-code actions, and has three tab buttons. SharePanelViewData only ties the panel to its skin
 * and asset ids through ViewAttribute, and its handler methods are empty. SharePanelProxy.OnInit
 * builds SharePanelView, sizes the background to the screen, hooks every click handler and fills
 * the URL and QR texture once, then calls OnOpen. Each OnOpen resets the tab choice, clears the
 * code input, replays both tweens and reloads the love counts from PlayerInfoManager. The static
 * Instance is set in OnInit and cleared in OnDestroy.
 */
using UnityEngine;
using FrameBase;
using Protocol;


/// <summary>
/// The attribute links this class to the share panel skin id and its local asset store id; every
/// message method is empty, so the panel handles no messages.
/// </summary>
[ViewAttribute((int)UI_SkinID.UI_SharePanel, (int)UI_AssetLocalStoreID.Local_SharePanel)]
public class SharePanelViewData : IMessageHandler, IUIData
    {
    public SharePanelViewData()
    {

    }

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



public  class SharePanelProxy : BaseViewProxy
{
    /// <summary>
    /// Set near the end of OnInit and nulled in OnDestroy, so other code can reach SetValue only
    /// while the panel exists.
    /// </summary>
    public static SharePanelProxy Instance;

    SharePanelView mSharePanelView;

    SharePanelViewData mSharePanelViewData;

    /// <summary>
    /// Index of the selected tab (1, 2 or 3). OnOpen sets it to -1 so that SetBtn's early return
    /// cannot skip the first refresh.
    /// </summary>
    int BtnClick;


    public override void OnInit(GameObject obj)
    {
        mView = new SharePanelView(obj);
        mSharePanelView = mView as SharePanelView;

        // The background is sized from the screen times the scale factor and rounded up. For
        // example, a 1080x1920 screen with a factor of 1.2 gives 1296x2304. The local scale is
        // then reset to one so that the size is not scaled a second time.
        float ScalePre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mSharePanelView._bg.height = Mathf.CeilToInt(Screen.height * ScalePre);
        mSharePanelView._bg.width = Mathf.CeilToInt(Screen.width * ScalePre);
        mSharePanelView._bg.transform.localScale = Vector3.one;


        UIEventListener.Get(mSharePanelView._FlowerBtb.gameObject).onClick += OnClickFlower;
        UIEventListener.Get(mSharePanelView._TotalBtn.gameObject).onClick += OnClickTotal;
        UIEventListener.Get(mSharePanelView._ConverBtn.gameObject).onClick += OnClickConver;
        UIEventListener.Get(mSharePanelView._exit.gameObject).onClick += OnClickExit;


       

        // _copyUrl and _SendCodeBtn are already GameObjects, so they go straight to
        // UIEventListener.Get.
        UIEventListener.Get(mSharePanelView._copyUrl).onClick += OnClickCopyUrl;
        UIEventListener.Get(mSharePanelView._SendCodeBtn).onClick += OnClickSendCode;

        // The URL label clamps text that does not fit, and it is pinned at (0, -266) while its z
        // stays as it was.
        mSharePanelView._url.overflowMethod = UILabel.Overflow.ClampContent;
        Vector3 TempPos = mSharePanelView._url.transform.localPosition;
        TempPos.x = 0;
        TempPos.y = -266;
        mSharePanelView._url.transform.localPosition = TempPos;    



        mSharePanelView._url.text = GameConfig.SelfURL;

        Instance = this;

        UIEventListener.Get(mSharePanelView._saveQR).onClick += OnClickSaveSelfQRCode;

        // The QR texture is generated from the same GameConfig.SelfURL that the label shows.
        Texture QRTexture = SingletonExtendMono<BarcodeCam>.Instance.GetQRCode(GameConfig.SelfURL);
        mSharePanelView._SelfQRCode.mainTexture = QRTexture;
       

        // Calling OnOpen here gives the first showing the same reset as every later opening.
        OnOpen();
    }

    void OnClickCopyUrl(GameObject obj)
    {
        TipsProxy.Instance.SetData(TextData.CopyUrl);
        // The copied text is whatever the URL label holds, which OnInit set to GameConfig.SelfURL.
        AndroidPlatform._intance.SaveText(mSharePanelView._url.text);
    }
    void OnClickSaveSelfQRCode(GameObject obj)
    {
        TipsProxy.Instance.SetData(TextData.SaveTex);
        // BarcodeCam regenerates the QR from the URL to save it instead of reusing the texture
        // shown on the panel.
        SingletonExtendMono<BarcodeCam>.Instance.SaveQRCode(GameConfig.SelfURL);
    }
    void OnClickSendCode(GameObject go)
    {
        // A null or empty input shows a tip and sends nothing. Whitespace-only input counts as
        // non-empty and is sent.
        if(!string.IsNullOrEmpty(mSharePanelView._SendCodeInput.value))
        {
            Singleton<NetMessageSendManager>.Instance.SendCode(mSharePanelView._SendCodeInput.value);
        }
        else
        {
            TipsProxy.Instance.SetData("输入为空");
        }


    }
    public void SetValue()
    {
        mSharePanelView._todaylove.text = Singleton<PlayerInfoManager>.Instance.Lovetoday+string.Empty;
        mSharePanelView._totallove.text = Singleton<PlayerInfoManager>.Instance.Lovetotal+string.Empty;
    }

    void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_SharePanel);
    }
    void OnClickFlower(GameObject go)
    {
        SetBtn(1);
    }
    void OnClickTotal(GameObject go)
    {
        // This button shows a description tip and leaves the selected tab as it is.
        TipsProxy.Instance.SetData(TextData.EndlissModeDes);
    }
    void OnClickConver(GameObject go)
    {
        SetBtn(3);
    }
    /// <summary>
    /// Returns at once if the index is already selected. Each known index marks its own button as
    /// clicked, marks the other two as not clicked, and shows only its matching background. Any
    /// other index only updates BtnClick.
    /// </summary>
    void SetBtn(int index)
    {
        if (BtnClick == index)
        {
            return;
        }
        BtnClick = index;
        if(index == 1)
        {
            mSharePanelView._FlowerBtb.spriteName = TextData.ChangeFaceClick;
            mSharePanelView._TotalBtn.spriteName = TextData.ChangeFaceNoClick;
            mSharePanelView._ConverBtn.spriteName = TextData.ChangeFaceNoClick;
            mSharePanelView._FlowerBG.SetActive(true);
            mSharePanelView._TotalBG.SetActive(false);
            mSharePanelView._ConverBG.SetActive(false);
        } else if(index  == 2)
        {
            mSharePanelView._FlowerBtb.spriteName = TextData.ChangeFaceNoClick;
            mSharePanelView._TotalBtn.spriteName = TextData.ChangeFaceClick;
            mSharePanelView._ConverBtn.spriteName = TextData.ChangeFaceNoClick;
            mSharePanelView._FlowerBG.SetActive(false);
            mSharePanelView._TotalBG.SetActive(true);
            mSharePanelView._ConverBG.SetActive(false);
        } else if( index == 3)
        {
            mSharePanelView._FlowerBtb.spriteName = TextData.ChangeFaceNoClick;
            mSharePanelView._TotalBtn.spriteName = TextData.ChangeFaceNoClick;
            mSharePanelView._ConverBtn.spriteName = TextData.ChangeFaceClick;
            mSharePanelView._FlowerBG.SetActive(false);
            mSharePanelView._TotalBG.SetActive(false);
            mSharePanelView._ConverBG.SetActive(true);
        }
    }




    public override void OnOpen()
    {
        // Resetting to -1 before SetBtn(3) forces the third tab to refresh even if it was selected
        // when the panel last closed.
        BtnClick = -1;
        SetBtn(3);
        mSharePanelView._SendCodeInput.value = string.Empty;
        // ResetToBeginning before PlayForward makes the slide and fade replay from the start on
        // every open.
        mSharePanelView._TweenPos.ResetToBeginning();
        mSharePanelView._TweenPos.PlayForward();
        mSharePanelView._TweenAlp.ResetToBeginning();
        mSharePanelView._TweenAlp.PlayForward();
        SetValue();
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Closes first and then clears the static Instance and the view reference, so no caller
        // keeps a destroyed panel.
        OnClose();
        base.OnDestroy();
        Instance = null;
        mSharePanelView = null;
        mSharePanelViewData = null;
    }
}
