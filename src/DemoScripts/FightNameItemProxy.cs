/*
 * Drives the floating name tag shown over a snake in a fight. FightNameItemView looks up its
 * labels and sprites from the skin by name, and FightNameItemProxy fills them in. Callers set sex
 * and region with SetSex and SetLocal and then call SetName, which reads both. In the same way,
 * SetMaxHp must come before SetHp, which shows the health panel and sizes the bar. SetData
 * attaches a Boxes object and, when it can move, hooks OnUpdate into the view's per-frame update.
 * UpdateAttribute routes HP and speed values from the protocol to the bar and the box.
 */
using UnityEngine;
using DG.Tweening;
using FrameBase;
using Protocol;

public class FightNameItemView : BaseScriptView
{
    public UILabel _name;

    public UISprite _bar;

    public UILabel _hp;

    public GameObject _snakeInfo;

    public UISprite _sex;

    public UILabel _local;

    public FightNameItemView(GameObject viewObj)
        : base(viewObj)
    {
        // Each lookup uses "as", so a skin entry of the wrong type leaves the field null instead
        // of throwing here.
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _bar = _viewSkin.GetSingleProperty("_bar") as UISprite;
        _hp = _viewSkin.GetSingleProperty("_hp") as UILabel;
        _snakeInfo = _viewSkin.GetSingleProperty("_snakeInfo") as GameObject;
        _sex = _viewSkin.GetSingleProperty("_sex") as UISprite;
        _local = _viewSkin.GetSingleProperty("_local") as UILabel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
/// <summary>
/// Exists only to satisfy the IMessageHandler and IUIData contracts; every handler body is empty.
/// </summary>
public class FightNameItemViewData : IMessageHandler, IUIData
{


    public FightNameItemViewData()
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
public class FightNameItemProxy : BaseViewProxy, FightSceneNameViewBase
{
    /// <summary>
    /// Typed alias of the base mView, set in OnInit and cleared in OnDestroy, so the setters below
    /// must not run after destruction.
    /// </summary>
    private FightNameItemView mFightNameItemView;

    /// <summary>
    /// Starts empty, so SetName hides the region label until SetLocal has been called.
    /// </summary>
    private string Local = string.Empty;

    private string nameR;

    /// <summary>
    /// Defaults to 0, so a tag whose sex was never set shows the sprite used for 0.
    /// </summary>
    private int Sex;

    //当前的最大值
    private float mHpMax;

    private Boxes mBoxes;

    public FightNameItemProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new FightNameItemView(obj);
        mFightNameItemView = mView as FightNameItemView;
        // Opening here hides the sex and region widgets until SetName decides whether to show
        // them.
        OnOpen();
    }

    /// <summary>
    /// 是否有翅膀啥的
    /// </summary>
    public void SetNamePos(bool havewings)
    {
        Vector3 pos = mFightNameItemView._name.transform.localPosition;
        // A tag with wings moves the name further down, to -130 instead of -90, keeping the
        // existing x and z.
        if (havewings)
        {
            pos.y = -130;
            mFightNameItemView._name.transform.localPosition = pos;
        }
        else
        {
            pos.y = -90;
            mFightNameItemView._name.transform.localPosition = pos;
        }
    }

    //开启刷新自身
    public void SetUpdate()
    {
        mView.SetUpdateDelegate(OnUpdate);
    }

    //关闭刷新
    public void SetUpdateNull()
    {
        mView.SetUpdateDelegate(null);
    }

    /// <summary>
    /// 设置名字和地区的颜色
    /// </summary>
    /// <param name="color"></param>
    public void SetNameColor(string color)
    {
        // Only an exact match with SourceNameColor picks the source palette; any other string,
        // including null, gets the target colors.
        if (color == TextData.SourceNameColor)
        {
            mFightNameItemView._name.color = ColorConvertTool.Intance.HexToColor(TextData.SourceNameColor);
            mFightNameItemView._local.color = ColorConvertTool.Intance.HexToColor(TextData.SourceLocalColor);
        }
        else
        {
            mFightNameItemView._name.color = ColorConvertTool.Intance.HexToColor(TextData.TargetNameColor);
            mFightNameItemView._local.color = ColorConvertTool.Intance.HexToColor(TextData.TargetLocalColor);
        }
    }

    //显示此蛇的血量信息
    public void ShowHp()
    {
        mFightNameItemView._snakeInfo.SetActive(true);
    }

    //隐藏此蛇的血量信息
    public void HidenHp()
    {
        mFightNameItemView._snakeInfo.SetActive(false);
    }

    public override void OnOpen()
    {
        mFightNameItemView._sex.gameObject.SetActive(false);
        mFightNameItemView._local.gameObject.SetActive(false);
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mFightNameItemView = null;
    }



    public void SetHp(float hp)
    {
        // The health panel reveals itself on the first HP update, so callers never need to call
        // ShowHp first.
        if (!mFightNameItemView._snakeInfo.activeInHierarchy)
        {
            ShowHp();
        }
        mFightNameItemView._hp.text = hp + "/" + mHpMax;
        // The bar is 281 pixels at full health and scales linearly; for example, hp 50 of max 200
        // gives (int)(0.25 * 281) = 70, with the fraction truncated.
        mFightNameItemView._bar.width = (int)(hp / mHpMax * 281);
    }

    public void SetName(string name)
    {
        nameR = name;
        mFightNameItemView._name.text = name;
        // Sex codes 0 and 1 pick fixed sprites. For any other code, the tag falls back to the
        // local player's sex, but only when the name equals the player's own name.
        if (Sex == 0)
        {
            mFightNameItemView._sex.spriteName = "gr_nv";
            mFightNameItemView._sex.gameObject.SetActive(true);
        }
        else if (Sex == 1)
        {
            mFightNameItemView._sex.spriteName = "gr_nan";
            mFightNameItemView._sex.gameObject.SetActive(true);
        }
        else if (nameR == Singleton<PlayerInfoManager>.Instance.Name)
        {
            // Overwrites the stored Sex, so later SetName calls for this tag go through the 0 or 1
            // branches directly.
            Sex = Singleton<PlayerInfoManager>.Instance.Sex;
            if (Sex == 0)
            {
                mFightNameItemView._sex.spriteName = "gr_nv";
                mFightNameItemView._sex.gameObject.SetActive(true);
            }
            else if (Sex == 1)
            {
                mFightNameItemView._sex.spriteName = "gr_nan";
                mFightNameItemView._sex.gameObject.SetActive(true);
            }
        }
        else
        {
            // Another player with an unknown sex code gets no sex icon at all.
            mFightNameItemView._sex.gameObject.SetActive(false);
        }
        if (Local != string.Empty)
        {
            mFightNameItemView._local.text = Local;
            mFightNameItemView._local.gameObject.SetActive(true);
        }
        else
        {
            mFightNameItemView._local.gameObject.SetActive(false);
        }

    }

    public void SetSex(int str)
    {
        Sex = str;
    }

    public void SetLocal(string str)
    {
        if (str != string.Empty)
        {
            // Regions longer than three characters are cut; for example, a five-character string
            // keeps its first three. An empty string becomes the default region text.
            if (str.Length > 3)
            {
                Local = str.Substring(0, 3);
            }
            else
            {
                Local = str;
            }
        }
        else
        {
            Local = "中国";
        }
    }

    public void SetMaxHp(float hp)
    {
        mHpMax = hp;
    }

    public void SetShield(float hd)
    {


    }



    public void SetData(Boxes data, bool canMove)
    {
        mBoxes = data;
        // Only moving boxes are hooked to per-frame updates; static ones are positioned once by
        // their own code.
        if (canMove)
        {
            SetUpdate();
        }
    }

    /// <summary>
    /// 刷新名字
    /// </summary>
    public void OnUpdate()
    {
        // Guards against frames that arrive before SetData has supplied a box.
        if (mBoxes == null)
        {
            return;
        }
        mBoxes.UpdatePos();
    }

    /// <summary>
    /// 蛇更新自身血量
    /// </summary>
    /// <param name="data"></param>
    public void UpdateAttribute(PsAttributeInfo data)
    {
        // HP updates go to the bar. Speed updates go to the box and assume SetData has already set
        // mBoxes.
        if (data.type == PsAttributeType.ATTR_HP)
        {
            SetHp(data.value);
        }
        if (data.type == PsAttributeType.ATTR_SNAKE_SPEED)
        {
            mBoxes.UpdateSpeed(data.value);
        }
    }
}
