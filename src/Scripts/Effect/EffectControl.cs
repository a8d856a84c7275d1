/*
 * Plays a particle effect and returns it when done. Awake caches every ParticleSystem and
 * TrailRenderer under the object, and OnPlay activates the object, restarts the particles and
 * clears the trails. Update then polls each frame until no particle is playing. At that point the
 * object deactivates, fires the stored end callbacks and passes itself to SceneEffectManager's
 * Put, so callbacks must be set again for each play. A separate countdown set by SetRunningEvent
 * fires once partway through.
 */
using UnityEngine;
using FrameBase;

//粒子效果控制
public class EffectControl : MonoBehaviour
{
    public delegate void EffectEvent();
    public delegate void EffectEventOnePram(object data);

    protected EffectEvent mEndEvent;
    protected EffectEventOnePram mEndEventOnePram;
    protected EffectEvent mRunningEvent;

    private ParticleSystem[] mParticles;
    private TrailRenderer[] mTrails;
    protected string mName;
    protected float mRunTime;
    protected bool mOpenRuningCheck;
    protected object mData;
    private bool mAwake;

    public void SetParticleScale(float scale)
    {
        // Gives each particle's own transform the same uniform localScale, so scale 2 sets (2,2,2)
        // on every one.
        int len = mParticles.Length;
        Vector3 newScale = CommonUtil.V3One * scale;
        for (int i = 0; i < len; i++)
        {
            mParticles[i].gameObject.transform.localScale = newScale;
        }
    }

    private void Awake()
    {
        mParticles = transform.GetComponentsInChildren<ParticleSystem>();
        mTrails = transform.GetComponentsInChildren<TrailRenderer>();
        Name = gameObject.name;
        mAwake = true;

    }

    public string Name
    {
        get { return mName; }
        set { mName = value; }
    }

    public void SetOnePramEffectEvent(EffectEventOnePram func, object data)
    {
        mEndEventOnePram = func;
        mData = data;
    }

    public void SetRunningEvent(float time, EffectEvent func)
    {
        mRunningEvent = func;
        mRunTime = time;
        mOpenRuningCheck = true;
    }
    /// <summary>
    /// Only the no-argument end callback is replaced here; the one set by SetOnePramEffectEvent is
    /// kept, so it can be set before or after OnPlay.
    /// </summary>
    public void OnPlay(EffectEvent func = null)
    {
        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(true);
        }
        for (int i = 0; i < mParticles.Length; i++)
        {
            mParticles[i].Play();
        }
        for (int i = 0; i < mTrails.Length; i++)
        {
            mTrails[i].Clear();
        }
        mEndEvent = func;
    }

    private void Update()
    {
        if (mOpenRuningCheck)
        {
            // Example: a time of 0.5 at 60 frames per second fires after about 30 frames, and the
            // flag is then cleared so it fires only once.
            mRunTime -= Time.deltaTime;
            if (mRunTime <= 0)
            {
                mRunningEvent();
                mOpenRuningCheck = false;
                mRunningEvent = null;
            }
        }
        // With no ParticleSystem children, the effect counts as finished on its first Update and
        // is handed back at once.
        bool playOver = true;
        for (int i = 0; i < mParticles.Length; i++)
        {
            if (mParticles[i].isPlaying)
            {
                playOver = false;
                break;
            }
        }

        if (playOver)
        {
            gameObject.SetActive(false);
            if (mEndEvent != null)
            {
                mEndEvent();
            }
            if (mEndEventOnePram != null)
            {
                mEndEventOnePram(mData);
            }
            // The callbacks are cleared after running so a reused instance does not fire stale
            // ones on its next finish.
            mEndEvent = null;
            mEndEventOnePram = null;
            Singleton<SceneEffectManager>.Instance.Put(this);
        }
    }
}
