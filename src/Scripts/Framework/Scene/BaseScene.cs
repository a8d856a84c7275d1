/*
 * Abstract scene base holding a name and virtual enter, exit and asset-loading hooks.
 */
using UnityEngine;

namespace FrameBase
{
    /// <summary>
    /// 场景基类
    /// </summary>
    public abstract class BaseScene : IScene
    {
        private string _sceneName;

        public string SceneName
        {
            get { return _sceneName; }
            set { _sceneName = value; }
        }

        public virtual void OnEnterScene(object info)
        {

        }

        public virtual void OnExitScene()
        {
            // Clears color to black but not depth, then flushes ResourceManager's unload list;
            // overrides should call base to keep both steps.
            GL.Clear(false, true, Color.black);
            SingletonExtendMono<ResourceManager>.Instance.ClearUnloadList();
        }

        public virtual void LoadNeedAssetBundleBase()
        {
        }


    }
}
