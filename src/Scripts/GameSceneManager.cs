/*
 * Switches scenes loaded from asset bundles and drives each BaseScene's exit and enter callbacks.
 * EnterScene records the target, calls OnExitScene on the current scene and creates the new T.
 * LoadScene then opens the scene's bundle and starts an async load with activation held back.
 * Update polls that operation, allows activation near the end, and on completion names the new
 * scene, calls OnEnterScene with the stored info and unloads the bundle.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace FrameBase
{
    public class GameSceneManager : SingletonExtendMono<GameSceneManager>
    {
        private string _curSceneName = "GameStartScene";

        private string _nextSceneName = string.Empty;

        private object _info;

        private AsyncOperation _AsyncOperation;

        private BaseScene _curBaseScene;

        public string getNextSceneName()
        {
            return _nextSceneName;
        }

        private AssetBundle _MainAssetBundle;

        public string ScenenName
        {
            get { return _curSceneName; }
        }

        public BaseScene GetCurScene()
        {
            return _curBaseScene;
        }

        /// <summary>
        /// 场景管理器 全新场景加载场景
        /// </summary>
        public void EnterScene<T>(string name, object info = null, bool showLoading = false, LoadSceneMode loadtype = LoadSceneMode.Single) where T : BaseScene
        {
            //方法参数不给值，无法传递到具体的场景
            _info = info;

            // _info is stored before this check, so a call that returns here still replaces the
            // info handed to the next scene.
            if (_curBaseScene != null && name.Equals(_curBaseScene.SceneName))
            {
                return;
            }
            _nextSceneName = name;

            if (_curBaseScene != null)
            {
                _curBaseScene.OnExitScene();
            }

            _curBaseScene = (T)System.Activator.CreateInstance<T>();
            // The string form of StartCoroutine passes loadtype as its single argument.
            StartCoroutine("LoadScene", loadtype);
        }

        private void Update()
        {
            if (_AsyncOperation == null) return;
            // While allowSceneActivation is false, Unity holds progress at 0.9, so reaching 0.89
            // means loading is done and only activation remains.
            if (_AsyncOperation.progress >= 0.89f)
            {
                _AsyncOperation.allowSceneActivation = true;//场景加载90%之后才进行场景切换
            }
            if (_AsyncOperation.isDone)
            {//场景加载完成
                _curBaseScene.SceneName = _nextSceneName;
                _curBaseScene.OnEnterScene(_info);
                _AsyncOperation = null;
                if (_MainAssetBundle != null)
                {
                    // Passing false keeps objects already loaded from the bundle, so the new
                    // scene's contents stay while the bundle itself is released. If LoadFromFile
                    // returned null, nothing is unloaded.
                    _MainAssetBundle.Unload(false);
                }
            }
        }

        private AssetBundle LoadAssetBundle(string path)
        {
            if(System.IO.File.Exists(path))
            {
                return AssetBundle.LoadFromFile(path);
            }

            // Falls back by swapping the AssetsPath prefix for LocalAssetsPath, so AssetsPath +
            // "/Assetbundle/Main.unity3d" becomes LocalAssetsPath + "/Assetbundle/Main.unity3d".
            path = path.Replace(CommonUtil.AssetsPath, CommonUtil.LocalAssetsPath);
            return AssetBundle.LoadFromFile(path);

        }

        IEnumerator LoadScene(LoadSceneMode loadtype)
        {
            _MainAssetBundle = LoadAssetBundle(CommonUtil.AssetsPath + "/Assetbundle/" + _nextSceneName + ".unity3d");
            _AsyncOperation = SceneManager.LoadSceneAsync(_nextSceneName, loadtype);
            // Held back here so that Update decides when the scene activates.
            _AsyncOperation.allowSceneActivation = false;
            yield return _AsyncOperation;
            yield break;

        }
    }
}
