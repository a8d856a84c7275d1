/*
 * Plays the game's sounds through six AudioSource components that Init adds to the UI root, one
 * per channel: UI and queued sequence clips, background music, food, tools, voice and speed voice,
 * plus per-object 3D sources. Every path looks a clip up in mAudioMap first and otherwise loads it
 * through ResourceManager, some paths trying Mp3 before Ogg. Sequence requests queue names in
 * mPlayList. PlayAudio(string) plays the head of that list on the UI source, and PlayClipEnd, run
 * as a coroutine on GameManager, pops the head and starts the next one once the clip's length has
 * elapsed. Init must run before any play or volume call, since the sources are null until then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FrameBase;

public class AudioManager : Singleton<AudioManager>
{
 
    /// <summary>
    /// Returns true only for keys registered through AddAudioClip; callers can check here first,
    /// because Dictionary.Add throws ArgumentException on a duplicate key.
    /// </summary>
    public bool CheckAudioClip(string key)
    {
        if (!mAudioMap.ContainsKey(key))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Registers a preloaded clip so later plays under this key skip ResourceManager.
    /// </summary>
    public void AddAudioClip(string key, AudioClip ac)
    {
        mAudioMap.Add(key, ac);
    }
    /// <summary>
    /// 点击
    /// </summary>
    AudioSource mUIAudioSource;
    
    AudioSource mBlackAudioSource;
    AudioSource mFoodSource;
    AudioSource mToolsSource;
    AudioSource mVoiceSound;
    AudioSource mSpeedVoice;
    /// <summary>
    /// Clip cache consulted before any resource load; only AddAudioClip fills it, and clips loaded
    /// from resources are not stored back.
    /// </summary>
    Dictionary<string, AudioClip> mAudioMap = new Dictionary<string, AudioClip>();
    /// <summary>
    /// 音乐播放列表
    /// </summary>
    List<string> mPlayList = new List<string>();
    /// <summary>
    /// Handle of the running PlayClipEnd coroutine, so an immediate play can stop it before the
    /// queue advances.
    /// </summary>
    Coroutine mClipEndCoroutine;

    public void Init()
    {
        // All six sources share the UI root's GameObject, so UIManager must have built its root
        // before Init is called.
        Transform root = SingletonExtendMono<UIManager>.Instance.GetUIRoot();

		mUIAudioSource = root.gameObject.AddComponent<AudioSource>();
		mFoodSource = root.gameObject.AddComponent<AudioSource>();
		mToolsSource = root.gameObject.AddComponent<AudioSource>();
		mBlackAudioSource = root.gameObject.AddComponent<AudioSource>();
		mVoiceSound = root.gameObject.AddComponent<AudioSource>();
		mSpeedVoice = root.gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// 音量
    /// </summary>
    public float volumeNum = 0.7f;
    /// <summary>
    /// MusicBG gates only the background channel, while MusicSound gates the others and is checked
    /// at play time, so turning it off does not stop sounds already playing.
    /// </summary>
    public bool MusicBG = true;
    public bool MusicSound = true;


    /// <summary>
    /// Routes to AudioType.ImmediatelyAudio, which reaches the final else of PlayAudio(AudioType,
    /// string) and interrupts the sequence queue.
    /// </summary>
    public void PlayUIAudio(string name = "ButtonMusic")
    {
        if (!MusicSound)
        {
            return;
        }
        PlayAudio(AudioType.ImmediatelyAudio, name);
    }

    public void PlayAudio(AudioType type,string name)
    {
        if (type == AudioType.BlackAudio)
        {
            PlayBlackAudio(name);
        }
        else if (type == AudioType.FoodAudio)
        {
            if (!MusicSound) return;
            // A food sound that is still playing turns this request into a no-op instead of
            // cutting it off; the tools channel below behaves the same way.
            if (mFoodSource.isPlaying)
            {
                return;
            }
            AudioClip ac = null;
            if (mAudioMap.ContainsKey(name))
            {
                ac = mAudioMap[name];
            }
            else
            {
                // Only the Ogg asset is tried here; the speed voice and background paths try Mp3
                // first.
                ac = SingletonExtendMono<ResourceManager>.Instance.LoadResources(name, LoadType.Type_Audio, TextData.Asset_Ogg) as AudioClip;
            }
            mFoodSource.Play();
            mFoodSource.clip = ac;
            mFoodSource.loop = false;
            mFoodSource.volume = volumeNum;
            mFoodSource.Play();
        }
        else if (type == AudioType.ToolsAudio)
        {
            if (!MusicSound) return;
            if (mToolsSource.isPlaying)
            {
                return;
            }
            AudioClip ac = null;
            if (mAudioMap.ContainsKey(name))
            {
                ac = mAudioMap[name];
            }
            else
            {
                ac = SingletonExtendMono<ResourceManager>.Instance.LoadResources(name, LoadType.Type_Audio, TextData.Asset_Ogg) as AudioClip;
            }
            mToolsSource.Play();
            mToolsSource.clip = ac;
            mToolsSource.loop = false;
            mToolsSource.volume = volumeNum;
            mToolsSource.Play();
        }
        else if (type == AudioType.SequenceAudio)
        {
            if (!MusicSound)
            {
                return;
            }
            // Only the first entry starts at once, and later entries wait for PlayClipEnd to pop
            // the head. Example: queueing "a" then "b" gives [a, b]; "a" plays, and after its
            // length PlayClipEnd removes "a" and plays "b".
            mPlayList.Add(name);
            if (mPlayList.Count == 1)
            {
                PlayAudio(name);
            }
        }
        else if (type == AudioType.VoiceSound)
        {
            if (!MusicSound)
            {
                return;
            }
            AudioClip ac = null;
            if (mAudioMap.ContainsKey(name))
            {
                ac = mAudioMap[name];
            }
            else
            {
                ac = SingletonExtendMono<ResourceManager>.Instance.LoadResources(name, LoadType.Type_Audio, TextData.Asset_Ogg) as AudioClip;
            }
            mVoiceSound.clip = ac;
            mVoiceSound.loop = false;
            mVoiceSound.volume = volumeNum;
            mVoiceSound.Play();
        }
        else if (type == AudioType.SpeedVoice)
        {
            if (!MusicSound)
            {
                return;
            }
            AudioClip ac = null;
            if (mAudioMap.ContainsKey(name))
            {
                ac = mAudioMap[name];
            }
            else
            {
                // Falls back to the Ogg asset only when the Mp3 load yields no AudioClip.
                ac = SingletonExtendMono<ResourceManager>.Instance.LoadResources(name, LoadType.Type_Audio, TextData.Asset_Mp3) as AudioClip;
                if (ac == null)
                    ac = SingletonExtendMono<ResourceManager>.Instance.LoadResources(name, LoadType.Type_Audio, TextData.Asset_Ogg) as AudioClip;
            }
            mSpeedVoice.clip = ac;
            mSpeedVoice.loop = false;
            mSpeedVoice.volume = volumeNum;
            mSpeedVoice.Play();
        }
        else
        {
            // Any other type, including ImmediatelyAudio, stops the pending queue coroutine, stops
            // the UI source (dropping the queue head if it was sounding), and then plays the name
            // at once on that same source.
            if (mClipEndCoroutine != null)
            {
                SingletonExtendMono<GameManager>.Instance.StopCoroutine(mClipEndCoroutine);
                mClipEndCoroutine = null;
            }
            PlayStopAudio(AudioType.SequenceAudio);
            PlayAudio(name);
        }
    }
    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="name"></param>
    void PlayBlackAudio(string name)
    {
        AudioClip ac = null;
        if (mAudioMap.ContainsKey(name))
        {
            ac = mAudioMap[name];
        }
        else
        {
            ac = SingletonExtendMono<ResourceManager>.Instance.LoadResources(name, LoadType.Type_Audio, TextData.Asset_Mp3) as AudioClip;
            if(ac == null)
                ac = SingletonExtendMono<ResourceManager>.Instance.LoadResources(name, LoadType.Type_Audio, TextData.Asset_Ogg) as AudioClip;
        }

        // Clip, loop flag and volume are applied even while music is off, so SetBlackAudio can
        // later start this clip without loading it again.
        mBlackAudioSource.clip = ac;
        mBlackAudioSource.loop = true;
        mBlackAudioSource.volume = volumeNum;
        if (!MusicBG)
        {
            mBlackAudioSource.Stop();
            return;
        }
        if (!mBlackAudioSource.isPlaying)
        {
            mBlackAudioSource.Play();
        }
    }

    /// <summary>
    /// Reapplies the MusicBG toggle: it either stops the music or restarts the stored clip at
    /// volumeNum.
    /// </summary>
    public void SetBlackAudio()
    {
        if (!MusicBG)
        {
            mBlackAudioSource.Stop();
        }
        else
        {
            mBlackAudioSource.volume = volumeNum;
            mBlackAudioSource.Play();
        }
    }

    /// <summary>
    /// Pushes volumeNum to the background, UI, food and tools sources; the voice, speed voice and
    /// per-object sources take volumeNum on their next play.
    /// </summary>
    public void SetVolumeNum()
    {
        mBlackAudioSource.volume = volumeNum;
        mUIAudioSource.volume = volumeNum;
        mFoodSource.volume = volumeNum;
        mToolsSource.volume = volumeNum;
    }

    /// <summary>
    /// 停止播放音乐
    /// </summary>
    /// <param name="type"></param>
    public void PlayStopAudio(AudioType type)
    {
        // BlackAudio stops the music. Every other type stops the UI source and, only if that
        // source was playing, removes the head of the sequence queue.
        if (type == AudioType.BlackAudio)
        {
            if (mBlackAudioSource != null)
            {
                mBlackAudioSource.Stop();
            }
        }
        else
        {
            if (mUIAudioSource.isPlaying)
            {
                mUIAudioSource.Stop();
                if (mPlayList.Count > 0)
                {
                    mPlayList.RemoveAt(0);
                }
            }
        }
    }


    public void PlayAudio(string name)
    {
        if (!MusicSound) return;
        AudioClip ac = null;
        if (mAudioMap.ContainsKey(name))
        {
            ac = mAudioMap[name];
        }
        else
        {
            ac = SingletonExtendMono<ResourceManager>.Instance.LoadResources(name, LoadType.Type_Audio, TextData.Asset_Mp3) as AudioClip;
            if (ac == null)
                ac = SingletonExtendMono<ResourceManager>.Instance.LoadResources(name, LoadType.Type_Audio, TextData.Asset_Ogg) as AudioClip;

        }
        // When no clip is found, nothing plays and no end coroutine is started.
        if (ac == null)
        {
            return;
        }
        mUIAudioSource.clip = ac;
        mUIAudioSource.loop = false;
        mUIAudioSource.volume = volumeNum;
        mClipEndCoroutine = SingletonExtendMono<GameManager>.Instance.StartCoroutine(PlayClipEnd(ac));
        mUIAudioSource.Play();
    }

    public void SetPlayAudio()
    {
       
    }
    /// <summary>
    /// 每个人 播放音效
    /// </summary>
    /// <param name="name"></param>
    /// <param name="obj"></param>
    public void PlayAudio(string name,GameObject obj)
    {
        if (!MusicSound) return;
        // Reuses the object's existing AudioSource as it is, or adds a fully 3D one whose volume
        // falls linearly between 1 and 300 units.
        AudioSource auds = obj.GetComponent<AudioSource>();
        if (auds == null)
        {
            auds = obj.AddComponent<AudioSource>();
            auds.spatialBlend = 1.0f;    // 1为3D 0为2D
            auds.spread = 360.0f;         // 声音的角度
            auds.minDistance = 1.0f;      // 最小距离
            auds.maxDistance = 300.0f;    // 最大距离
            auds.rolloffMode = AudioRolloffMode.Linear;  // 随着距离衰减模式 线性衰减
        }
        AudioClip ac = null;
        if (mAudioMap.ContainsKey(name))
        {
            ac = mAudioMap[name];
        }
        else
        {
            ac = SingletonExtendMono<ResourceManager>.
Instance.LoadResources(name, LoadType.Type_Audio, TextData.Asset_Ogg) as AudioClip;
        }
        auds.clip = ac;
        auds.loop = false;
        auds.volume = volumeNum;
        auds.Play();
    }


    /// <summary>
    /// 基本音乐播放协程
    /// </summary>
    /// <param name="audioclip"></param>
    /// <returns></returns>
    IEnumerator PlayClipEnd(AudioClip audioclip)
    {
        if (audioclip != null)
        {
            // WaitForSeconds counts scaled time, so multiplying by timeScale keeps the wait equal
            // to the clip's real length. Example: a 3 s clip at timeScale 0.5 waits 1.5 scaled
            // seconds, which is 3 real seconds.
            yield return new WaitForSeconds(audioclip.length * Time.timeScale);
            // The first check pops the clip that just ended. The second starts the new head, whose
            // PlayAudio call launches another PlayClipEnd, so the chain continues until the list
            // is empty.
            if (mPlayList.Count > 0)
            {
                mPlayList.RemoveAt(0);
            }
            if (mPlayList.Count > 0)
            {
                PlayAudio(mPlayList[0]);
            }
        }
    }
}
