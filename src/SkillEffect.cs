/*
 * Plays a skill popup: a UI sprite named after the effect id, with its effect object parented
 * under it. The sprite shrinks from scale 4 to 2 over 0.3 s and fades in over 0.1 s, then fades
 * out over 0.3 s after a 0.8 s delay. The end of that fade-out invokes the PutSkillEffect
 * callback. One SetData overload centres the sprite on the parent, and the other projects a world
 * point through the scene and UI cameras. When SceneEffectManager.Pop has no effect ready, the
 * effect loads asynchronously and LoadEffectOver or LoadEffectOver2 finish the setup from the
 * passed arguments.
 */
using UnityEngine;

public class SkillEffect
{
    private static Vector3 SpriteBigSize = new Vector3(4, 4, 1);
    private static Vector3 SpriteNormalSize = new Vector3(2, 2, 1);
    private static Vector3 SpriteSize = new Vector3(0.01f, 0.01f, 0.01f);

    private PutSkillEffect mFunc;
    private Transform mParent;

    public UISprite mSprite;

    private TweenScale mTweenScale;
    private TweenAlpha mTweenAlpha;
    private TweenAlpha mTweenAlpha2;
    private TweenScale mTweenScale2;

    private int mStep;
    public SkillEffect(GameObject obj, PutSkillEffect func)
    {
        mSprite = obj.GetComponent<UISprite>();
        mTweenScale = obj.AddComponent<TweenScale>();
        mTweenAlpha = obj.AddComponent<TweenAlpha>();
        // Two alpha tweens drive one sprite, but the 0.8 s delay keeps them from overlapping. Only
        // the second one triggers the finish callback.
        mTweenAlpha2 = obj.AddComponent<TweenAlpha>();
        mTweenAlpha2.AddOnFinished(TweenFinished);
        mFunc = func;
    }

    private void TweenFinished()
    {
        if (mFunc != null)
        {
            mFunc(this);
        }
    }

    public void SetData(string id, Transform parent, Vector3 pos)//转换世界到ui
    {
        // Without both cameras, the callback runs at once and nothing is shown.
        if (FrameBase.Singleton<CamerManager>.Instance.SceneCamera == null || FrameBase.Singleton<CamerManager>.Instance.UICamera == null)
        {
            TweenFinished();
            return;
        }
        mStep = 0;
        EffectControl control = FrameBase.Singleton<SceneEffectManager>.Instance.Pop(id);
        if (control == null)
        {
            // The trailing arguments (id, parent, pos) arrive in LoadEffectOver2 as args[0],
            // args[1] and args[2].
            FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadEffect(id, FrameBase.LoadType.Type_FightEffect, LoadEffectOver2, TextData.Asset_Prefab, id, parent, pos);
        }
        else
        {
            // Parenting to the sprite at local scale 1 makes the effect follow the sprite's
            // position and tweened scale.
            control.transform.parent = mSprite.transform;
            control.transform.localPosition = CommonUtil.V3Zero;
            control.transform.localScale = CommonUtil.V3One;
            control.OnPlay();

            // World to screen through the scene camera, then screen to UI world through the UI
            // camera. z is zeroed to keep the sprite on the UI plane.
            Vector3 temppos = FrameBase.Singleton<CamerManager>.Instance.SceneCamera.WorldToScreenPoint(pos);
            Vector3 uipos = FrameBase.Singleton<CamerManager>.Instance.UICamera.ScreenToWorldPoint(temppos);
            uipos.z = 0;
            mSprite.spriteName = id;
            mSprite.transform.parent = parent;
            mSprite.transform.localScale = SpriteBigSize;
            mSprite.transform.position = uipos;
            mTweenScale.from = SpriteBigSize;
            mTweenScale.to = SpriteNormalSize;
            mTweenScale.duration = 0.3f;
            mTweenScale.ResetToBeginning();
            mTweenScale.PlayForward();
            mTweenAlpha.from = 0.001f;
            mTweenAlpha.to = 1f;
            mTweenAlpha.duration = 0.1f;
            mTweenAlpha.PlayForward();
            mTweenAlpha2.from = 1;
            mTweenAlpha2.to = 0.001f;
            mTweenAlpha2.duration = 0.3f;
            // Alpha holds at 1 from 0.1 s to 0.8 s, and the fade-out finishes at 1.1 s.
            mTweenAlpha2.delay = 0.8f;
            mTweenAlpha2.PlayForward();
        }
    }

    public void SetData(string id, Transform parent)
    {
        if (FrameBase.Singleton<CamerManager>.Instance.SceneCamera == null || FrameBase.Singleton<CamerManager>.Instance.UICamera == null)
        {
            TweenFinished();
            return;
        }
        mStep = 0;
        EffectControl control = FrameBase.Singleton<SceneEffectManager>.Instance.Pop(id);
        if (control == null)
        {
            // The sprite stays hidden until LoadEffectOver re-enables it once the effect arrives.
            mSprite.gameObject.SetActive(false);
            FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadEffect(id, FrameBase.LoadType.Type_FightEffect, LoadEffectOver, TextData.Asset_Prefab, id, parent);
        }
        else
        {
            mSprite.gameObject.SetActive(true);
            mSprite.spriteName = id;
            mSprite.transform.parent = parent;
            mSprite.transform.localScale = SpriteBigSize;
            mSprite.transform.localPosition = CommonUtil.V3Zero;
            mTweenScale.from = SpriteBigSize;
            mTweenScale.to = SpriteNormalSize;
            mTweenScale.duration = 0.3f;
            mTweenScale.ResetToBeginning();
            mTweenScale.PlayForward();
            mTweenAlpha.from = 0.001f;
            mTweenAlpha.to = 1f;
            mTweenAlpha.duration = 0.1f;
            mTweenAlpha.PlayForward();
            mTweenAlpha2.from = 1;
            mTweenAlpha2.to = 0.001f;
            mTweenAlpha2.duration = 0.3f;
            mTweenAlpha2.delay = 0.8f;
            mTweenAlpha2.PlayForward();

            control.transform.parent = mSprite.transform;
            control.transform.localPosition = CommonUtil.V3Zero;
            control.transform.localScale = CommonUtil.V3One;
            control.OnPlay();
        }
    }

    private void LoadEffectOver(UnityEngine.GameObject obj, object[] args)
    {
        // On a failed load nothing is shown, and this method does not invoke the finish callback.
        if (obj == null)
        {
            return;
        }
        EffectControl control = obj.AddComponent<EffectControl>();
        // The id from args[0] names both the effect control and the sprite.
        control.Name = args[0] as string;
        control.transform.parent = mSprite.transform;
        control.transform.localPosition = CommonUtil.V3Zero;
        control.transform.localScale = CommonUtil.V3One;
        control.OnPlay();
        mSprite.gameObject.SetActive(true);
        mSprite.spriteName = control.Name;
        mSprite.transform.parent = args[1] as Transform;
        mSprite.transform.localScale = SpriteBigSize;
        mSprite.transform.localPosition = CommonUtil.V3Zero;
        mTweenScale.from = SpriteBigSize;
        mTweenScale.to = SpriteNormalSize;
        mTweenScale.duration = 0.3f;
        mTweenScale.ResetToBeginning();
        mTweenScale.PlayForward();
        mTweenAlpha.from = 0.001f;
        mTweenAlpha.to = 1f;
        mTweenAlpha.duration = 0.1f;
        mTweenAlpha.PlayForward();
        mTweenAlpha2.from = 1;
        mTweenAlpha2.to = 0.001f;
        mTweenAlpha2.duration = 0.3f;
        mTweenAlpha2.delay = 0.8f;
        mTweenAlpha2.PlayForward();
    }
    private void LoadEffectOver2(UnityEngine.GameObject obj, object[] args)
    {
        if (obj == null)
        {
            return;
        }
        EffectControl control = obj.AddComponent<EffectControl>();
        control.Name = args[0] as string;
        control.transform.parent = mSprite.transform;
        control.transform.localPosition = CommonUtil.V3Zero;
        control.transform.localScale = CommonUtil.V3One;
        control.OnPlay();

        // Unboxing requires args[2] to be the Vector3 passed by the three-argument SetData.
        Vector3 pos = (Vector3)args[2];
        Vector3 temppos = FrameBase.Singleton<CamerManager>.Instance.SceneCamera.WorldToScreenPoint(pos);
        Vector3 uipos = FrameBase.Singleton<CamerManager>.Instance.UICamera.ScreenToWorldPoint(temppos);
        uipos.z = 0;

        mSprite.spriteName = control.Name;
        mSprite.transform.parent = args[1] as Transform;
        mSprite.transform.localScale = SpriteBigSize;
        mSprite.transform.position = uipos;
        mTweenScale.from = SpriteBigSize;
        mTweenScale.to = SpriteNormalSize;
        mTweenScale.duration = 0.3f;
        mTweenScale.ResetToBeginning();
        mTweenScale.PlayForward();
        mTweenAlpha.from = 0.001f;
        mTweenAlpha.to = 1f;
        mTweenAlpha.duration = 0.1f;
        mTweenAlpha.PlayForward();
        mTweenAlpha2.from = 1;
        mTweenAlpha2.to = 0.001f;
        mTweenAlpha2.duration = 0.3f;
        mTweenAlpha2.delay = 0.8f;
        mTweenAlpha2.PlayForward();
    }
}
