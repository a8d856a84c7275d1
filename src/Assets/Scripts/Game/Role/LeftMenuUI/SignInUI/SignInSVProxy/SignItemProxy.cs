/*
 * Drives one day cell of a six-day sign-in strip. SetInitData fixes the cell's index, background
 * shape, day label and reward. SetBtn then styles the cell by comparing that index with
 * GlobalMessageHandler.CheckData and IsCheckData. A highlight effect loads asynchronously from
 * OnInit, and EffectOpen records whether it should be visible, so the load callback applies the
 * right state whenever it finishes. Clicking the background passes DayIndex to
 * SignInProxy.Intance.Duibi.
 */
using UnityEngine;
using FrameBase;

/// <summary>
/// 签到Item-数据
/// </summary>
public class SignItemProxy : BaseViewProxy
{

    //界面引用
    private SignItemView mSignItemView;
    //数据引用
    private SignItemViewData mSignItemViewData;
    /// <summary>
    /// Instance of the loaded effect; it is null until LoadEffect runs, which is why SetBtn checks
    /// it before use.
    /// </summary>
    private GameObject Today;
    /// <summary>
    /// Desired visibility of Today, kept separately because SetBtn may run before the effect
    /// exists.
    /// </summary>
    private bool EffectOpen = true;
    public int DayIndex;
    public SignItemProxy()
    {

    }

    public override void OnInit(UnityEngine.GameObject obj)
    {
        mView = new SignItemView(obj);
        mSignItemView = mView as SignItemView;
        UIEventListener.Get(mSignItemView._bg.gameObject).onClick += OnClickBG;
        // Element 0 of the data array is the effect's parent and element 1 the renderer offset
        // given to each child's UIEffectQueue.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect005", LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, new object[2] { mSignItemView._TopSpr.transform, 5 });
        // The effect starts hidden unless a later SetBtn marks this cell as the current day.
        EffectOpen = false;
        OnOpen();
    }

    /// <summary>
    /// Instantiates the prefab under the parent with zero position and unit scale, and tags each
    /// direct child with a UIEffectQueue tied to the parent widget. It then shows or hides the
    /// effect from EffectOpen.
    /// </summary>
    private void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject go = (GameObject)GameObject.Instantiate(obj);
        Today = go;
        Transform t = go.transform;
        t.SetParent(parent.transform);
        t.localPosition = CommonUtil.V3Zero;
        t.localScale = CommonUtil.V3One;
        int childCount = t.childCount;
        Transform child;
        UIEffectQueue effectQuee;
        int num = (int)data[1];
        for (int i = 0; i < childCount; i++)
        {
            child = t.GetChild(i);
            effectQuee = child.gameObject.AddComponent<UIEffectQueue>();
            effectQuee.basewidget = parent.gameObject;
            effectQuee.rendererOffset = num;
        }
        if (EffectOpen)
        {
            Today.SetActive(true);
        }
        else
        {
            Today.SetActive(false);
        }
    }

    void OnClickBG(GameObject go)
    {
        SignInProxy.Intance.Duibi(DayIndex);
    }

    /// <summary>
    /// Indices 0 and 5 get the left and right end backgrounds, and 1 to 4 the centre one. Any other
    /// index also gets the centre background and leaves the day label unchanged.
    /// </summary>
    public void SetInitData(int index)
    {
        DayIndex = index;
        if (DayIndex == 0)
        {
            mSignItemView._bg.spriteName = TextData.SignbgLeft;
            mSignItemView._dayLab.text = "一天";
        }
        else if (DayIndex == 5)
        {
            mSignItemView._bg.spriteName = TextData.SignbgRight;
            mSignItemView._dayLab.text = "六天";
        }
        else
        {
            if (DayIndex == 1)
            {
                mSignItemView._dayLab.text = "二天";
            }
            else if (DayIndex == 2)
            {
                mSignItemView._dayLab.text = "三天";
            }
            else if (DayIndex == 3)
            {
                mSignItemView._dayLab.text = "四天";
            }
            else if (DayIndex == 4)
            {
                mSignItemView._dayLab.text = "五天";
            }
            mSignItemView._bg.spriteName = TextData.SignbgCenter;
        }
        // The reward table is keyed by day number as a string, so index 0 looks up "1". The result
        // holds the goods id at 0 and the count at 1; a count of 3 shows as the name plus " x 3".
        string GoodID = Singleton<CheckInManager>.Instance.GetGoodByOne((index + 1).ToString())[0];
        string goodNum = Singleton<CheckInManager>.Instance.GetGoodByOne((index + 1).ToString())[1];
        ChectUpAltas.Intance.GetGoodTypeAltas(GoodID, mSignItemView._Good);
        mSignItemView._GoodName.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(GoodID) + " x " + goodNum;
    }

    /// <summary>
    /// Hides the effect first on every call, so only a cell matching today that is not yet checked
    /// in ends with it visible.
    /// </summary>
    public void SetBtn()
    {
        if (Today != null)
        {
            Today.SetActive(false);
        }
        EffectOpen = false;

        // Cells before CheckData show the _Sign mark and the _shad overlay with the plain top
        // sprite. Example: with CheckData 2 and IsCheckData false, cells 0 and 1 get this style,
        // cell 2 is highlighted, and cells 3 to 5 stay plain. With IsCheckData true, cell 2 is
        // plain as well.
        if (DayIndex < GlobalMessageHandler.CheckData)
        {
            mSignItemView._effect.SetActive(false);
            mSignItemView._today.SetActive(false);
            mSignItemView._Sign.SetActive(true);
            if (DayIndex == 0)
            {
                mSignItemView._TopSpr.spriteName = TextData.SignNoNowLeft;
                mSignItemView._bg.spriteName = TextData.SignbgLeft;
            }
            else if (DayIndex == 5)
            {
                mSignItemView._TopSpr.spriteName = TextData.SignNoNowRight;
                mSignItemView._bg.spriteName = TextData.SignbgRight;
            }
            else
            {
                mSignItemView._TopSpr.spriteName = TextData.SignNoNowCenter;
                mSignItemView._bg.spriteName = TextData.SignbgCenter;
            }
            mSignItemView._dayLab.color = ColorConvertTool.Intance.HexToColor(TextData.SignDayColor);
            mSignItemView._GoodName.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mSignItemView._shad.SetActive(true);
        }
        else if (DayIndex == GlobalMessageHandler.CheckData)
        {
            // Only this branch turns on the effect, the today marker and the current-day colours.
            if (!GlobalMessageHandler.IsCheckData)
            {
                if (Today != null)
                {
                    Today.SetActive(true);
                }
                EffectOpen = true;
                mSignItemView._effect.SetActive(true);
                mSignItemView._today.SetActive(true);
                mSignItemView._Sign.SetActive(false);
                if (DayIndex == 0)
                {
                    mSignItemView._TopSpr.spriteName = TextData.SignIsNowLeft;
                    mSignItemView._bg.spriteName = TextData.SignbgNowLeft;
                }
                else if (DayIndex == 5)
                {
                    mSignItemView._TopSpr.spriteName = TextData.SignIsNowRight;
                    mSignItemView._bg.spriteName = TextData.SignbgNowRight;
                }
                else
                {
                    mSignItemView._TopSpr.spriteName = TextData.SignIsNowCenter;
                    mSignItemView._bg.spriteName = TextData.SignbgNowCenter;
                }
                mSignItemView._dayLab.color = ColorConvertTool.Intance.HexToColor(TextData.SignNowDayColor);
                mSignItemView._GoodName.color = ColorConvertTool.Intance.HexToColor(TextData.SignNowDayColor);
                mSignItemView._shad.SetActive(false);
            }
            else
            {
                // The current day is already checked in: it gets the same plain style as later
                // days, with no mark or overlay.
                mSignItemView._effect.SetActive(false);
                mSignItemView._today.SetActive(false);
                mSignItemView._Sign.SetActive(false);
                if (DayIndex == 0)
                {
                    mSignItemView._TopSpr.spriteName = TextData.SignNoNowLeft;
                    mSignItemView._bg.spriteName = TextData.SignbgLeft;
                }
                else if (DayIndex == 5)
                {
                    mSignItemView._TopSpr.spriteName = TextData.SignNoNowRight;
                    mSignItemView._bg.spriteName = TextData.SignbgRight;
                }
                else
                {
                    mSignItemView._TopSpr.spriteName = TextData.SignNoNowCenter;
                    mSignItemView._bg.spriteName = TextData.SignbgCenter;
                }
                mSignItemView._dayLab.color = ColorConvertTool.Intance.HexToColor(TextData.SignDayColor);
                mSignItemView._GoodName.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
                mSignItemView._shad.SetActive(false);
            }

        }
        else
        {
            // Days after CheckData get no effect, marker, mark or overlay.
            mSignItemView._effect.SetActive(false);
            mSignItemView._today.SetActive(false);
            mSignItemView._Sign.SetActive(false);
            if (DayIndex == 0)
            {
                mSignItemView._TopSpr.spriteName = TextData.SignNoNowLeft;
                mSignItemView._bg.spriteName = TextData.SignbgLeft;
            }
            else if (DayIndex == 5)
            {
                mSignItemView._TopSpr.spriteName = TextData.SignNoNowRight;
                mSignItemView._bg.spriteName = TextData.SignbgRight;
            }
            else
            {
                mSignItemView._TopSpr.spriteName = TextData.SignNoNowCenter;
                mSignItemView._bg.spriteName = TextData.SignbgCenter;
            }
            mSignItemView._dayLab.color = ColorConvertTool.Intance.HexToColor(TextData.SignDayColor);
            mSignItemView._GoodName.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mSignItemView._shad.SetActive(false);
        }
    }
    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mSignItemView = null;
        mSignItemViewData = null;
    }
}
