/*
 * Shows one preview snake or bullet in a UI container, as a singleton. Init and InitBullet first
 * destroy whatever is already shown. They then ask ResourceManager to load and instantiate a
 * prefab asynchronously. The matching LoadOver callback attaches the controlling component and
 * configures it. The snake and bullet paths share the mCanCreate flag, so only one load can be
 * pending at a time. InitDieFood only records the food asset ID and does not load anything.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;

//蛇背景容器
public class UISnake : Singleton<UISnake>
{
    /// <summary>
    /// Snake component added to the loaded prefab. Destory removes its game object and its wings.
    /// </summary>
    private SnakeUI mSnakeUI;
    private SnakeUI mSnakeUI2;

    private Bullet mBullet;

    /// <summary>
    /// Creation gate shared by snake and bullet loads. Init and InitBullet set it to false before
    /// requesting a load, and only the two load callbacks set it back to true. While a load is
    /// pending, further Init or InitBullet calls do nothing.
    /// </summary>
    public bool mCanCreate = true;

    /// <summary>
    /// Created on demand by InitDieFood; Clear drops it.
    /// </summary>
    private List<Food> mFoodList;
    private string mFoodAssertID;

    //清理
    public void Clear()
    {
        // Destory already nulls the first snake and the bullet. Clear also drops the second snake
        // reference and the food list.
        Destory();

        mSnakeUI = null;
        mSnakeUI2 = null;

        mBullet = null;

        mFoodList = null;
    }

    //加载蛇完成
    void LoadOverSnake(GameObject role, params object[] args)
    {
        // The args arrive in the order Init passed them: asset ID, wings, speed effect, wing level
        // (an int at index 3), body effect, pendant.
        string assertID = (string)args[0];
        string wingID = (string)args[1];
        string speedEffectID = (string)args[2];
        string bodyEffectID = (string)args[4];
        string pendantID = (string)args[5];
        mSnakeUI = role.AddComponent<SnakeUI>();
        mSnakeUI.SetSnakeState(SnakeState.Move);
        SnakeData data = new SnakeData(assertID, 3, 50);

        data.mWingLevel =(int) args[3];

        mSnakeUI.InitPosAndDir(0, 0, -1, 0);
        mSnakeUI.SetSnakeData(data);

        mSnakeUI.SetSkinEffectID(bodyEffectID);

        mSnakeUI.SetMode(SnakeUI.UIShowMode.Move);
        mSnakeUI.SetPart(wingID, speedEffectID, pendantID);
        // Any wing, body effect or pendant selects the idle display. A speed effect then calls
        // SetSpeed as well. With wing and speed both set, SetIdle runs and then SetSpeed; with
        // only a speed effect, SetSpeed alone runs.
        if (wingID.Length > 0 || bodyEffectID.Length > 0 || pendantID.Length > 0)
        {
            mSnakeUI.SetIdle();
        }

        if (speedEffectID.Length > 0)
        {
            mSnakeUI.SetSpeed();
        }

        // Only a snake with no parts at all gets the plain move display.
        if (wingID.Length == 0 && speedEffectID.Length == 0 && bodyEffectID.Length == 0 && pendantID.Length == 0)
        {
            mSnakeUI.SetMove();
        }

        // Reopens the gate so the next Init or InitBullet can load.
        mCanCreate = true;
    }
	
	//初始化
	public void Init(string assertID, string wingsID = "", string speedEffect = "", int wingsLevel = 0,string bodyEffectID = "",string pendantID = "")
    {
        // A call made while a load is still pending is dropped, not queued.
        if (mCanCreate)
        {
            mCanCreate = false;

            Destory();

            // An empty ID falls back to a fixed default skin ID.
            if (assertID.Length == 0)
            {
                assertID = "101007";
            }

            // The prefab key is the asset ID plus "_Snake". The trailing values are handed back as
            // args to LoadOverSnake, so their order must match the indices read there.
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(assertID + "_" + "Snake", LoadType.Type_SnakeSkin, LoadOverSnake, TextData.Asset_Prefab, assertID, wingsID, speedEffect, wingsLevel,bodyEffectID,pendantID);
        }
    }
	void LoadOverBullet(GameObject obj, params object[] args)
    {
        mBullet = obj.AddComponent<Bullet>();

        // Turns the bullet -90 degrees about the y axis.
        Vector3 angle = CommonUtil.V3Zero;
        angle.y = -90;
        obj.transform.localEulerAngles = angle;

        TweenPosition oTPos = obj.AddComponent<TweenPosition>();

        
        // The same vector is reused as tween positions: the bullet loops along x from 40 to -18
        // every 2 seconds.
        angle.x = 40;
        angle.y = 0;
        angle.z = 0;
        oTPos.from = angle;

        angle.x = -18;
        angle.y = 0;
        angle.z = 0;
        oTPos.to = angle;

        oTPos.style = UITweener.Style.Loop;

        oTPos.duration = 2;

        mCanCreate = true;
    }

    //初始化子弹
    public void InitBullet(string assertID)
    {
        if (mCanCreate)
        {
            mCanCreate = false;

            Destory();

            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(assertID, LoadType.Type_Bullet, LoadOverBullet, TextData.Asset_Prefab);
        }
    }

    //初始化吃死亡食物
    public void InitDieFood(string assertID)
    {
        // Both null and empty IDs fall back to a fixed default food ID.
        if (assertID == null || assertID.Length == 0)
        {
            assertID = "201011";
        }

        if (mFoodList == null)
        {
            mFoodList = new List<Food>();
        }

        mFoodAssertID = assertID;
    }

    //销毁，删除
    public void Destory()
    {
        // The wings object is destroyed explicitly before the snake object itself.
        if (mSnakeUI != null)
        {
            if (mSnakeUI.GetWings() != null)
            {
                UnityEngine.Object.DestroyImmediate(mSnakeUI.GetWings()._wingsTran.gameObject);
            }
            UnityEngine.Object.DestroyImmediate(mSnakeUI.gameObject);
            mSnakeUI = null;
        }

        if (mBullet != null)
        {
            UnityEngine.Object.DestroyImmediate(mBullet.gameObject);
            mBullet = null;
        }
    }
}
