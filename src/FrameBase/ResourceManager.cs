/*
 * Loads game assets for the Unity client from asset bundle files on disk, falling back to Unity's
 * Resources folder when a bundle or asset can't be found. The manager keeps two shared caches:
 * mNewAssetBundleMap holds opened bundles by file name with a use count, and mRealLoad holds
 * loaded assets by file name for the load types that CheckInMemory selects. A request picks its
 * bundle name through GetAssetBundleName and opens that bundle's manifest dependencies first. It
 * then loads the asset synchronously or in a coroutine and returns it, or an instance of it, to
 * the caller or a callback. Awake must run first so the manifest and the shader and font bundles
 * are in place. A queued effect path paces instantiation through a pooled list, and the
 * scene-switch methods open and release whole groups of bundles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace FrameBase
{
    /// <summary>
    /// Derives from SingletonExtendMono and uses StartCoroutine, so every asynchronous loader below
    /// is a coroutine running on this component.
    /// </summary>
    public class ResourceManager : SingletonExtendMono<ResourceManager>
    {
        private const string AssetBundle_UI_Manifest = "Assetbundle/UI/UI";

        private const string AssetBundle_UI_Path = "Assetbundle/UI/";

        private const string AssetBundle_Data_Manifest = "Assetbundle/Data/clientdata";

        /// <summary>
        /// 每个资源类型对应的文件名
        /// </summary>
        public static Dictionary<AssetType, string> AssetHashMap = new Dictionary<AssetType, string>()
        {
            { AssetType.Asset_Shader,"shaderall.assetbundle"},
            { AssetType.Asset_Font,"fontall.assetbundle"},
            { AssetType.Asset_UI,"ui.assetbundle"},
            { AssetType.Asset_Altas ,"altasall.assetbundle"},
            { AssetType.Asset_UITex,"textureall.assetbundle"},
            { AssetType.Asset_Build ,"builds.assetbundle"},
            { AssetType.Asset_Food, "foods.assetbundle"},
            { AssetType.Asset_FightEffect, "fighteffect.assetbundle"},
            { AssetType.Asset_UnFightEffect ,"unfighteffect.assetbundle"},
            { AssetType.Asset_Wings ,"wings.assetbundle"},
            { AssetType.Asset_Bullets ,"bullets.assetbundle"},
            { AssetType.Asset_Datas,"datas.assetbundle"},
            { AssetType.Asset_Snake,"snakes.assetbundle"},
            { AssetType.Asset_Audio,"audios.assetbundle"},
            { AssetType.Asset_SnakeOtherTex,"snaketex.assetbundle"},
            { AssetType.Asset_BuildsBase, "buildsbase.assetbundle"},
            { AssetType.Asset_BulletsBase, "bulletsbase.assetbundle"},
            { AssetType.Asset_FightEffectBase, "fighteffectbase.assetbundle"},
            { AssetType.Asset_UnFightEffectBase, "unfighteffectbase.assetbundle"},
            { AssetType.Asset_WingsBase, "wingsbase.assetbundle"},
            { AssetType.Asset_FoodBase, "foodsbase.assetbundle"}
        };

        /// <summary>
        /// Dependency graph read by InitManifest. While it is null, the async loaders send requests
        /// for unopened bundles straight to Resources, and the sync loaders skip opening
        /// dependencies.
        /// </summary>
        private AssetBundleManifest _AssetBundleManifest;
        /// <summary>
        /// Keeps every object that InitShader loads from the shader bundle referenced by this
        /// manager.
        /// </summary>
        private Object[] shaders;

        /// <summary>
        /// Open bundles keyed by bundle file name, e.g. "ui.assetbundle". Entries are added through
        /// LoadGameNeedResources or AddAssetBundleData and removed by the unload and clear methods.
        /// </summary>
        public Dictionary<string, AssetBundleData> mNewAssetBundleMap = new Dictionary<string, AssetBundleData>();

        /// <summary>
        /// Queue of pending effect loads drained by the LoadEffect coroutine; index 0 is the next
        /// item to run.
        /// </summary>
        public List<UnLoadEffectItem> mUnLoadList = new List<UnLoadEffectItem>();
        /// <summary>
        /// Spent queue items kept for reuse, so queuing a request allocates nothing when one is
        /// free.
        /// </summary>
        public List<UnLoadEffectItem> mUnLoadListPool = new List<UnLoadEffectItem>();
        /// <summary>
        /// One shared 0.1-second wait reused on every tick of the drain coroutine; it allows one
        /// queued load per 0.1 s, about ten per second.
        /// </summary>
        WaitForSeconds waitFrame = new WaitForSeconds(0.1f);


        /// <summary>
        /// 已经加载过的资源
        /// </summary>
        Dictionary<string, Object> mRealLoad = new Dictionary<string, Object>();
        /// <summary>
        /// Scratch list for the clear methods, reused so keys can be gathered while enumerating and
        /// removed afterwards.
        /// </summary>
        List<string> ClearList = new List<string>();
        /// <summary>
        /// Empty; setup happens in Awake.
        /// </summary>
        public ResourceManager()
        {

        }

        /// <summary>
        /// InitManifest runs before LoadGameNeedResources, and InitShader later relies on the
        /// shader bundle registered here.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            InitManifest();

            LoadGameNeedResources();
        }

        /// <summary>
        /// Starts the drain loop. Calling it twice starts two loops that each take an item per
        /// tick, which doubles the pace.
        /// </summary>
        public void StartLoadEffect()
        {
            StartCoroutine(LoadEffect());
        }

        /// <summary>
        /// Endless coroutine: every 0.1 s it takes the head of mUnLoadList, starts its load and
        /// instantiation, then returns the item to the pool; an empty queue just waits for the next
        /// tick.
        /// </summary>
        IEnumerator LoadEffect()
        {
            while (true)
            {
                int count = mUnLoadList.Count;
                if (count > 0)
                {
                    UnLoadEffectItem item = mUnLoadList[0];
                    // The load receives the item's values as arguments, so clearing the item in
                    // the next step does not affect the pending load. If the asset is already
                    // cached, the callback runs right here, before recovery, while the item is
                    // still at index 0.
                    NewLoadResourcesAndInstanceAsync(item.name, item.loadType, item.callback, item.fileExtend, item.data);
                    // Inserted items go to index 1, so even if the callback above queued more
                    // effects, the item just run is still at index 0 when recovery removes it.
                    UnLoadEffectItemRecovery(item);
                }
                yield return waitFrame;
            }
        }

        /// <summary>
        /// Drops every queued request without loading it. Callbacks of dropped items are never
        /// invoked, and loads already started keep running.
        /// </summary>
        public void ClearUnloadList()
        {
            while (mUnLoadList.Count > 0)
            {
                UnLoadEffectItemRecovery(mUnLoadList[0]);
            }
        }

        /// <summary>
        /// Removes index 0 whatever item is passed, so callers must pass the head of mUnLoadList,
        /// as both callers here do.
        /// </summary>
        public void UnLoadEffectItemRecovery(UnLoadEffectItem item)
        {
            item.Clear();
            mUnLoadListPool.Add(item);
            mUnLoadList.RemoveAt(0);
        }

        /// <summary>
        /// Queues a load to run right after the current head, ahead of earlier LoadEffect requests.
        /// Example: with queue [A, B], inserting C gives [A, C, B], so C runs on the second tick;
        /// on an empty queue it becomes the head.
        /// </summary>
        public void LoadEffectInsert(string fileName, LoadType loadType, LoadResourceAndInstantiateFinish callback, string fileExtend, params object[] data)
        {
            if (mUnLoadListPool.Count > 0)
            {
                // Reuses the first pooled item; it is removed from the pool after being queued so
                // it is not handed out twice.
                UnLoadEffectItem item = mUnLoadListPool[0];
                item.name = fileName;
                item.callback = callback;
                item.fileExtend = fileExtend;
                item.data = data;
                item.loadType = loadType;
                if (mUnLoadList.Count >= 1)
                {
                    mUnLoadList.Insert(1, item);
                }
                else
                {
                    mUnLoadList.Insert(0, item);
                }
                mUnLoadListPool.RemoveAt(0);
            }
            else
            {
                UnLoadEffectItem item = new UnLoadEffectItem();
                item.name = fileName;
                item.callback = callback;
                item.fileExtend = fileExtend;
                item.data = data;
                item.loadType = loadType;
                if (mUnLoadList.Count >= 1)
                {
                    mUnLoadList.Insert(1, item);
                }
                else
                {
                    mUnLoadList.Insert(0, item);
                }
            }
        }

        /// <summary>
        /// Appends a load request to the end of the queue, reusing a pooled item when one exists.
        /// It runs after everything queued before it, but later LoadEffectInsert calls can still
        /// move ahead of it.
        /// </summary>
        public void LoadEffect(string fileName, LoadType loadType, LoadResourceAndInstantiateFinish callback, string fileExtend, params object[] data)
        {
            if (mUnLoadListPool.Count > 0)
            {
                UnLoadEffectItem item = mUnLoadListPool[0];
                item.name = fileName;
                item.callback = callback;
                item.fileExtend = fileExtend;
                item.data = data;
                item.loadType = loadType;
                mUnLoadList.Add(item);
                mUnLoadListPool.RemoveAt(0);
            }
            else
            {
                UnLoadEffectItem item = new UnLoadEffectItem();
                item.name = fileName;
                item.callback = callback;
                item.fileExtend = fileExtend;
                item.data = data;
                item.loadType = loadType;
                mUnLoadList.Add(item);

            }

        }

        /// <summary>
        /// Opens a bundle without registering it. A name already in mNewAssetBundleMap returns the
        /// open bundle; otherwise the file under CommonUtil.AssetsPath is loaded, or, when that
        /// file is absent, the same relative path under CommonUtil.LocalAssetsPath. Callers must
        /// register the result themselves.
        /// </summary>
        private AssetBundle LoadAssetBundle(string path, string assbundleName)
        {
            if (mNewAssetBundleMap.ContainsKey(assbundleName))
            {
                return mNewAssetBundleMap[assbundleName].mAssetBundle;
            }
            if (File.Exists(path))
            {
                return AssetBundle.LoadFromFile(path);
            }
            else
            {
                // Rewrites only the root, e.g. AssetsPath + "/Assetbundle/ui.assetbundle" becomes
                // LocalAssetsPath + "/Assetbundle/ui.assetbundle"; the local file is loaded
                // without an existence check.
                path = path.Replace(CommonUtil.AssetsPath, CommonUtil.LocalAssetsPath);
                try
                {
                    AssetBundle assetBundle = AssetBundle.LoadFromFile(path);
                    return assetBundle;
                }
                catch (Exception)
                {
                    // On an exception the path is logged and the method falls through to return
                    // null.
                    GameDebug.LogError(path + "not found file");

                }

            }


            return null;
        }

        /// <summary>
        /// Opens the shader and font bundles and registers them with the constructor that takes
        /// true, not the count of 1 that AddAssetBundleData uses. A bundle that can't be opened is
        /// left out, and InitShader then falls back to Resources.
        /// </summary>
        public void LoadGameNeedResources()
        {
            // The literal file name matches the AssetHashMap entry used as the key, so the path
            // and the key name the same bundle.
            AssetBundle shaderReources = LoadAssetBundle(CommonUtil.AssetsPath + "/Assetbundle/" + "shaderall.assetbundle", AssetHashMap[AssetType.Asset_Shader]);
            if (shaderReources != null)
            {
                mNewAssetBundleMap.Add(AssetHashMap[AssetType.Asset_Shader], new AssetBundleData(shaderReources, true));
            }

            AssetBundle fontReources = LoadAssetBundle(CommonUtil.AssetsPath + "/Assetbundle/" + "fontall.assetbundle", AssetHashMap[AssetType.Asset_Font]);
            if (fontReources != null)
            {
                mNewAssetBundleMap.Add(AssetHashMap[AssetType.Asset_Font], new AssetBundleData(fontReources, true));
            }
        }

        /// <summary>
        /// 所有的shader都在这里预热
        /// </summary>
        public void InitShader()
        {
            // Without a registered shader bundle, the warm-up uses the ShaderVariantCollection at
            // Resources path "Shader/PreloadShader".
            if (!mNewAssetBundleMap.ContainsKey(AssetHashMap[AssetType.Asset_Shader]))
            {
                ShaderVariantCollection svc = Resources.Load<ShaderVariantCollection>("Shader/" + "PreloadShader");
                svc.WarmUp();
                return;
            }
            // Loading all assets first brings every object in the shader bundle into memory and
            // keeps them in the shaders field before the variant collection is warmed up.
            shaders = mNewAssetBundleMap[AssetHashMap[AssetType.Asset_Shader]].mAssetBundle.LoadAllAssets();
            ShaderVariantCollection svc2 = mNewAssetBundleMap[AssetHashMap[AssetType.Asset_Shader]].mAssetBundle.LoadAsset<ShaderVariantCollection>("PreloadShader.shadervariants");
            svc2.WarmUp();
        }

        /// <summary>
        /// Returns the text of GongGao.txt under AssetsPath/Assetbundle if that file exists, else
        /// the Resources text asset "GongGao". Any exception, including a missing Resources asset,
        /// makes it return null.
        /// </summary>
        public string LoadGongGao()
        {

            try
            {
                string genefilePath = CommonUtil.AssetsPath + "/Assetbundle/" + "GongGao.txt";
                if (File.Exists(genefilePath))
                {
                    using (FileStream fs = new FileStream(genefilePath, FileMode.Open)) //读取文件
                    {
                        // Sizes the buffer from the file length; the int cast holds lengths up to
                        // 2,147,483,647 bytes.
                        int nBytes = (int)fs.Length; //读取长度
                        byte[] byteArray = new byte[nBytes]; //将文件读取到字节变量

                        fs.Read(byteArray, 0, nBytes);
                        fs.Close();//关闭文件流
                        // The bytes are decoded as UTF-8.
                        string res = Encoding.UTF8.GetString(byteArray);
                        // Turns two-character escapes in the stored text into layout: the four
                        // characters A, backslash, n, B become A, a line break, B, and backslash-t
                        // becomes five spaces.
                        res = res.Replace("\\n", "\n");
                        res = res.Replace("\\t", "     ");
                        return res;
                    }
                }
                else
                {
                    // The Resources copy gets the same escape replacements, so both sources format
                    // alike.
                    TextAsset textAssets = Resources.Load("GongGao") as TextAsset;
                    string res = textAssets.text;
                    res = res.Replace("\\n", "\n");
                    res = res.Replace("\\t", "     ");

                    return res;
                }
            }
            catch (Exception)
            {

            }
            finally
            {
            }

            // Reached only after an exception, since both branches return.
            return null;
        }


        /// <summary>
        /// Callback shape for UI loads: the new instance plus the caller's extra arguments.
        /// </summary>
        public delegate void LoadResAndInstantiateOver(GameObject obj, params object[] data);
        /// <summary>
        /// Generic form used by LoadResorcesUIAsync; T ties the callback to a view type and does
        /// not appear in its parameters.
        /// </summary>
        public delegate void LoadResAndInstantiateOver<T>(GameObject obj, params object[] data);

        /// <summary>
        /// 同步加载
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="assetType"></param>
        /// <param name="func"></param>
        /// <param name="data"></param>
        public void LoadResorcesUIAsync<T>(string fileName, AssetType assetType, LoadResAndInstantiateOver<T> func, params object[] data) where T : BaseViewProxy, new()
        {
            // Loads a UI prefab and instantiates it in a coroutine, so the callback runs on a
            // later frame; if the prefab is found nowhere, the callback is never called. The
            // bundle name comes straight from AssetHashMap, so an AssetType missing from the map
            // throws KeyNotFoundException.
            string assetName = AssetHashMap[assetType];

            if (mNewAssetBundleMap.ContainsKey(assetName))
            {
                this.StartCoroutine(LoadResUI<T>(assetType, mNewAssetBundleMap[assetName].mAssetBundle, fileName, func, data));

            }
            else
            {
                // With no manifest, dependencies are skipped and only the UI bundle itself is
                // tried.
                if (_AssetBundleManifest != null)
                {
                    // Each dependency already open gets its count raised; each missing one is
                    // opened and registered with count 1 before the UI bundle itself is opened.
                    string[] cubedepends = _AssetBundleManifest.GetAllDependencies(assetName);
                    string FilePath = string.Empty;


                    for (int j = 0; j < cubedepends.Length; j++)
                    {
                        FilePath = CommonUtil.AssetsPath + "/Assetbundle/" + cubedepends[j];
                        if (mNewAssetBundleMap.ContainsKey(cubedepends[j]))
                        {
                            mNewAssetBundleMap[cubedepends[j]].mCount++;
                        }
                        else
                        {
                            AddAssetBundleData(LoadAssetBundle(FilePath, cubedepends[j]), cubedepends[j]);
                        }
                    }
                }
                AssetBundle mAssetBundle = LoadAssetBundle(CommonUtil.AssetsPath + "/Assetbundle/" + assetName, assetName);
                if (mAssetBundle != null)
                {

                    this.StartCoroutine(LoadResUI<T>(assetType, mAssetBundle, fileName, func, data));

                    // Registering after StartCoroutine does not affect the load, because the
                    // coroutine already holds the bundle as an argument and first waits for the
                    // end of the frame.
                    AddAssetBundleData(mAssetBundle, assetName);

                }
                else
                {
                    // The bundle was not found on either root, so the prefab is read from
                    // Resources path "Prefabs/UI/" plus fileName.
                    string path = "Prefabs/UI/" + fileName;
                    this.StartCoroutine(LoadUIRes<T>(assetType, path, fileName, func, data));

                }
            }


        }


        /// <summary>
        /// Waits for the end of the frame, loads fileName plus the TextData.Asset_Prefab suffix
        /// from the bundle asynchronously, polling once per frame, then instantiates it and passes
        /// the copy to the callback.
        /// </summary>
        IEnumerator LoadResUI<T>(AssetType assetType, AssetBundle assetbundle, string fileName, LoadResAndInstantiateOver<T> func, params object[] data) where T : BaseViewProxy, new()
        {
            yield return new WaitForEndOfFrame();
            AssetBundleRequest abr = assetbundle.LoadAssetAsync(fileName + TextData.Asset_Prefab);
            while (!abr.isDone)
            {
                yield return null;
            }
            if (abr.asset != null)
            {
                GameObject ui = GameObject.Instantiate(abr.asset) as GameObject;
                func(ui, data);
            }
        }

        /// <summary>
        /// Same steps as LoadResUI, with the prefab read from Resources by path.
        /// </summary>
        IEnumerator LoadUIRes<T>(AssetType assetType, string filePath, string fileName, LoadResAndInstantiateOver<T> func, params object[] data) where T : BaseViewProxy, new()
        {
            yield return new WaitForEndOfFrame();

            ResourceRequest abr = Resources.LoadAsync(filePath);
            while (!abr.isDone)
            {
                yield return null;
            }

            if (abr.asset != null)
            {
                GameObject ui = GameObject.Instantiate(abr.asset) as GameObject;
                func(ui, data);
            }
        }

        /// <summary>
        /// Reads the AssetBundleManifest from the bundle named "Assetbundle" only while the field
        /// is null, so later calls do nothing until ForceClearAllAssetBundle resets it.
        /// </summary>
        public void InitManifest()
        {
            if (_AssetBundleManifest == null)
            {
                AssetBundle shaderReources = LoadAssetBundle(CommonUtil.AssetsPath + "/Assetbundle/" + "Assetbundle", "Assetbundle");
                if (shaderReources != null)
                {
                    // Unload(false) closes the manifest bundle but keeps the loaded manifest
                    // object usable; this bundle is never put in mNewAssetBundleMap.
                    _AssetBundleManifest = (AssetBundleManifest)shaderReources.LoadAsset("AssetBundleManifest");
                    shaderReources.Unload(false);
                }
                if (_AssetBundleManifest == null)
                {
                    Debug.Log("配置文件为空");
                }
            }

        }

        /// <summary>
        /// Maps a load type to a path under a Resources folder, without an extension. Type_Shader
        /// and any type not listed give null.
        /// </summary>
        private string GetLoaclResourcesPath(LoadType loadType, string fileName)
        {
            string path = null;
            switch (loadType)
            {
                case LoadType.Type_Audio:
                    path = "Music/" + fileName;
                    break;
                case LoadType.Type_UIAtals:
                    path = "Prefabs/Atlas/" + fileName + "/" + fileName;
                    break;
                case LoadType.Type_Build:
                    path = "ScenePrefabs/" + "Build" + "/" + fileName;
                    break;
                case LoadType.Type_Bullet:
                    path = "ScenePrefabs/" + "Bullet" + "/" + fileName;
                    break;
                case LoadType.Type_FightEffect:
                    path = "Effect/" + "FightEffect" + "/" + fileName;
                    break;
                case LoadType.Type_Font:
                    path = "Font/" + fileName;
                    break;
                case LoadType.Type_Food:
                    path = "ScenePrefabs/" + "MapResource" + "/" + fileName;
                    break;
                case LoadType.Type_Shader:
                    break;
                case LoadType.Type_SnakeSkin:
                    // Skins named with an underscore live in the folder named by the text before
                    // the first underscore. Example: "abc_2" maps to
                    // "ScenePrefabs/Actor/abc/abc_2", and "abc" maps to
                    // "ScenePrefabs/Actor/abc/abc".
                    if (fileName.Contains("_"))
                    {
                        path = "ScenePrefabs/" + "Actor" + "/" + fileName.Split('_')[0] + "/" + fileName;
                    }
                    else
                    {
                        path = "ScenePrefabs/" + "Actor" + "/" + fileName + "/" + fileName;
                    }

                    break;
                case LoadType.Type_UI:
                    path = "Prefabs/UI/" + fileName;
                    break;
                case LoadType.Type_UnFightEffect:
                    path = "Effect/" + "UnFightEffect" + "/" + fileName;
                    break;
                case LoadType.Type_Wings:
                    path = "ScenePrefabs/" + "Wings" + "/" + fileName;
                    break;
                case LoadType.Type_Datas:
                    path = "Data/" + fileName;
                    break;
                case LoadType.Type_UITex:
                    path = "Prefabs/" + "UITexture" + "/" + fileName;
                    break;
                case LoadType.Type_SnakeOtherTex:
                    path = "ScenePrefabs/" + "ActorOther" + "/" + fileName;
                    break;
                // Speed skins have a Resources path only when named with an underscore: "abc_2"
                // gives "ScenePrefabs/Actor/abc/abc_2", and "abc" gives null.
                case LoadType.Type_SnakeSpeedSkin:
                    if (fileName.Contains("_"))
                    {
                        path = "ScenePrefabs/" + "Actor" + "/" + fileName.Split('_')[0] + "/" + fileName;
                    }
                    else
                    {
                        path = null;
                    }

                    break;

            }

            return path;
        }

        /// <summary>
        /// Picks the bundle file name for a load type from AssetHashMap; Type_SnakeSpeedSkin shares
        /// the bundle of Type_SnakeOtherTex. A type not listed gives null, and the callers'
        /// mNewAssetBundleMap.ContainsKey then throws ArgumentNullException.
        /// </summary>
        protected string GetAssetBundleName(LoadType loadType)
        {
            string assetBundleName = null;

            switch (loadType)
            {
                case LoadType.Type_Audio:
                    assetBundleName = AssetHashMap[AssetType.Asset_Audio];
                    break;
                case LoadType.Type_Build:
                    assetBundleName = AssetHashMap[AssetType.Asset_Build];
                    break;
                case LoadType.Type_Bullet:
                    assetBundleName = AssetHashMap[AssetType.Asset_Bullets];
                    break;
                case LoadType.Type_FightEffect:
                    assetBundleName = AssetHashMap[AssetType.Asset_FightEffect];
                    break;
                case LoadType.Type_Font:
                    assetBundleName = AssetHashMap[AssetType.Asset_Font];
                    break;
                case LoadType.Type_Food:
                    assetBundleName = AssetHashMap[AssetType.Asset_Food];
                    break;
                case LoadType.Type_Shader:
                    assetBundleName = AssetHashMap[AssetType.Asset_Shader];
                    break;
                case LoadType.Type_SnakeSkin:
                    assetBundleName = AssetHashMap[AssetType.Asset_Snake];
                    break;
                case LoadType.Type_UI:
                    assetBundleName = AssetHashMap[AssetType.Asset_UI];
                    break;
                case LoadType.Type_UnFightEffect:
                    assetBundleName = AssetHashMap[AssetType.Asset_UnFightEffect];
                    break;
                case LoadType.Type_Wings:
                    assetBundleName = AssetHashMap[AssetType.Asset_Wings];
                    break;
                case LoadType.Type_Datas:
                    assetBundleName = AssetHashMap[AssetType.Asset_Datas];
                    break;
                case LoadType.Type_UITex:
                    assetBundleName = AssetHashMap[AssetType.Asset_UITex];
                    break;
                case LoadType.Type_SnakeOtherTex:
                    assetBundleName = AssetHashMap[AssetType.Asset_SnakeOtherTex];
                    break;
                case LoadType.Type_SnakeSpeedSkin:
                    assetBundleName = AssetHashMap[AssetType.Asset_SnakeOtherTex];
                    break;
                case LoadType.Type_UIAtals:
                    assetBundleName = AssetHashMap[AssetType.Asset_Altas];
                    break;
            }
            return assetBundleName;
        }


        //是否需要加入内存
        protected bool CheckInMemory(LoadType loadType)
        {
            if (loadType == LoadType.Type_Shader || loadType == LoadType.Type_Font || loadType == LoadType.Type_Food
                || loadType == LoadType.Type_Wings || loadType == LoadType.Type_SnakeSkin || loadType == LoadType.Type_FightEffect || loadType == LoadType.Type_Bullet || loadType == LoadType.Type_Build
                || loadType == LoadType.Type_SnakeOtherTex)
            {
                return true;
            }
            return false;
        }




        /// <summary>
        /// 新的资源加载方式
        /// </summary>
        /// <param name="fileName">资源名</param>
        /// <param name="loadType">加载类型</param>
        /// <param name="callback">回调</param>
        /// <param name="data">参数</param>
        public void NewLoadResourcesAsync(string fileName, LoadType loadType, LoadResourceFinish callback, string fileExtend, params object[] data)
        {
            // The cache is keyed by file name alone, so two load types sharing a file name share
            // one entry. A hit calls back synchronously, before this method returns.
            if (mRealLoad.ContainsKey(fileName))
            {
                callback(mRealLoad[fileName], data);
                return;
            }

            string assetBundleName = GetAssetBundleName(loadType);
            // Three routes: the bundle is already open; the bundle is opened along with its
            // manifest dependencies; or, with no manifest, the Resources copy found by
            // GetLoaclResourcesPath is used.
            if (mNewAssetBundleMap.ContainsKey(assetBundleName))
            {
                StartCoroutine(NewLoadRes2(mNewAssetBundleMap[assetBundleName].mAssetBundle, fileName, fileExtend, CheckInMemory(loadType), callback, data));

            }
            else if (_AssetBundleManifest != null)
            {
                string[] cubedepends = _AssetBundleManifest.GetAllDependencies(assetBundleName);
                StartCoroutine(NewLoadRes2(cubedepends, assetBundleName, fileName, fileExtend, CheckInMemory(loadType), callback, data));
            }
            else
            {
                string res = GetLoaclResourcesPath(loadType, fileName);
                StartCoroutine(NewLoadLocalRes2(CheckInMemory(loadType), res, fileName, callback, data));
            }


        }

        /// <summary>
        /// Waits for the end of the frame, then loads fileName plus the extension from an open
        /// bundle, polling once per frame. A missing asset is logged and reported to the callback
        /// as null.
        /// </summary>
        IEnumerator NewLoadRes2(AssetBundle assetbundle, string fileName, string fileExtends, bool inMemory, LoadResourceFinish func, params object[] data)
        {
            yield return new WaitForEndOfFrame();
            AssetBundleRequest abr = assetbundle.LoadAssetAsync(fileName + fileExtends);
            while (!abr.isDone)
            {
                yield return null;
            }
            Object obj = abr.asset;
            if (obj == null)
            {
                GameDebug.Log(fileName + " is null");
                func(null, data);
            }
            else
            {
                if (inMemory)
                {
                    // Another request for the same name can finish first, since both passed the
                    // cache check before either completed; this check stops Dictionary.Add from
                    // throwing on the duplicate.
                    if (!mRealLoad.ContainsKey(fileName))
                    {
                        mRealLoad.Add(fileName, obj);
                    }
                }
                func(obj, data);
            }
        }


        /// <summary>
        /// Resources counterpart of NewLoadRes2, with the same caching and null reporting; the
        /// asset is read from filePath.
        /// </summary>
        IEnumerator NewLoadLocalRes2(bool inMemory, string filePath, string fileName, LoadResourceFinish func, params object[] data)
        {
            yield return new WaitForEndOfFrame();
            ResourceRequest abr = Resources.LoadAsync(filePath);
            while (!abr.isDone)
            {
                yield return null;
            }
            Object obj = abr.asset;
            if (obj == null)
            {
                GameDebug.Log(fileName + " is null");
                func(null, data);
            }
            else
            {
                if (inMemory)
                {
                    if (!mRealLoad.ContainsKey(fileName))
                    {
                        mRealLoad.Add(fileName, obj);
                    }
                }
                func(obj, data);
            }
        }

        /// <summary>
        /// Opens every missing dependency synchronously within one frame, then the target bundle,
        /// then loads the asset asynchronously.
        /// </summary>
        IEnumerator NewLoadRes2(string[] cubedepends, string assetBundleName, string fileName, string fileExtends, bool inMemory, LoadResourceFinish func, params object[] data)
        {
            yield return new WaitForEndOfFrame();
            AssetBundle curAssetBundle = null;

            string bundleName;

            string dependPath;
            for (int i = 0; i < cubedepends.Length; i++)
            {
                bundleName = cubedepends[i];
                dependPath = CommonUtil.AssetsPath + "/Assetbundle/" + bundleName;
                if (mNewAssetBundleMap.ContainsKey(bundleName))
                {
                    // A registered dependency has its count raised only when its entry is not
                    // flagged mIsInMemory.
                    if (!mNewAssetBundleMap[bundleName].mIsInMemory)
                    {
                        mNewAssetBundleMap[bundleName].mCount++;
                    }

                }
                else if (File.Exists(dependPath))
                {
                    curAssetBundle = AssetBundle.LoadFromFile(dependPath);
                    if (curAssetBundle != null)
                    {
                        AddAssetBundleData(curAssetBundle, bundleName);
                    }
                }
                else
                {
                    // The dependency file is absent under AssetsPath, so the same relative path
                    // under LocalAssetsPath is opened.
                    dependPath = dependPath.Replace(CommonUtil.AssetsPath, CommonUtil.LocalAssetsPath);
                    curAssetBundle = AssetBundle.LoadFromFile(dependPath);
                    if (curAssetBundle != null)
                    {
                        AddAssetBundleData(curAssetBundle, bundleName);
                    }



                }

            }

            // curAssetBundle still holds the last dependency opened in the loop, so it is reset
            // here; otherwise that dependency would be taken for the target bundle.
            if (mNewAssetBundleMap.ContainsKey(assetBundleName))
            {
                curAssetBundle = mNewAssetBundleMap[assetBundleName].mAssetBundle;
            }
            else
            {
                curAssetBundle = null;
            }



            // The target is not registered: try AssetsPath, and if its file is absent, switch the
            // path to LocalAssetsPath.
            if (curAssetBundle == null)
            {
                dependPath = CommonUtil.AssetsPath + "/Assetbundle/" + assetBundleName;
                if (File.Exists(dependPath))
                {
                    curAssetBundle = AssetBundle.LoadFromFile(dependPath);
                }
                else
                {
                    dependPath = dependPath.Replace(CommonUtil.AssetsPath, CommonUtil.LocalAssetsPath);
                }
                // If the AssetsPath file existed but opening it returned null, the same file is
                // tried once more; when the file was absent, this is the open from
                // LocalAssetsPath.
                if (curAssetBundle == null)
                {
                    curAssetBundle = AssetBundle.LoadFromFile(dependPath);
                }
                if (curAssetBundle != null)
                {
                    AddAssetBundleData(curAssetBundle, assetBundleName);
                }
                else
                {
                    Debug.LogError(assetBundleName + "is null");
                }

            }
            if (curAssetBundle == null)
            {
                func(null, data);
            }
            else
            {

                // Loads the asset from the target bundle, polling once per frame, then caches it
                // for in-memory types and hands it to the callback.
                AssetBundleRequest abr = curAssetBundle.LoadAssetAsync(fileName + fileExtends);
                while (!abr.isDone)
                {
                    yield return null;
                }
                Object obj = abr.asset;
                if (inMemory)
                {
                    if (!mRealLoad.ContainsKey(fileName))
                    {
                        mRealLoad.Add(fileName, obj);
                    }
                }
                func(obj, data);
            }

        }

        /// <summary>
        /// Works like NewLoadResourcesAsync, but the callback receives a new instance. The cache
        /// stores the source asset, so a hit instantiates from it synchronously before this method
        /// returns.
        /// </summary>
        public void NewLoadResourcesAndInstanceAsync(string fileName, LoadType loadType, LoadResourceAndInstantiateFinish callback, string fileExtend, params object[] data)
        {
            if (mRealLoad.ContainsKey(fileName))
            {
                callback(GameObject.Instantiate(mRealLoad[fileName]) as GameObject, data);
                return;
            }

            string assetBundleName = GetAssetBundleName(loadType);
            if (mNewAssetBundleMap.ContainsKey(assetBundleName))
            {
                StartCoroutine(NewLoadRes(mNewAssetBundleMap[assetBundleName].mAssetBundle, fileName, fileExtend, CheckInMemory(loadType), callback, data));

            }
            else if (_AssetBundleManifest != null)
            {
                string[] cubedepends = _AssetBundleManifest.GetAllDependencies(assetBundleName);
                StartCoroutine(NewLoadRes(cubedepends, assetBundleName, fileName, fileExtend, CheckInMemory(loadType), callback, data));
            }

            else
            {
                string res = GetLoaclResourcesPath(loadType, fileName);
                StartCoroutine(NewLoadLocalRes(CheckInMemory(loadType), res, fileName, callback, data));
            }

        }

        /// <summary>
        /// Loads from an open bundle, caches the source asset for in-memory types, and passes a
        /// fresh instance to the callback; a missing asset is reported as null.
        /// </summary>
        private IEnumerator NewLoadRes(AssetBundle assetbundle, string fileName, string fileExtend, bool inMemory, LoadResourceAndInstantiateFinish func, params object[] data)
        {
            yield return new WaitForEndOfFrame();
            AssetBundleRequest abr = assetbundle.LoadAssetAsync(fileName + fileExtend);
            while (!abr.isDone)
            {
                yield return null;
            }
            Object obj = abr.asset;

            if (obj == null)
            {
                func(null, data);
            }
            else
            {
                if (inMemory)
                {
                    if (!mRealLoad.ContainsKey(fileName))
                    {

                        mRealLoad.Add(fileName, obj);
                    }
                }
                // The cache holds the asset itself, and each call makes its own copy, so the
                // callback owns the instance, not the cached asset.
                GameObject res = GameObject.Instantiate(obj) as GameObject;
                func(res, data);
            }

        }

        /// <summary>
        /// Resources counterpart of NewLoadRes; a missing asset is logged with its file name and
        /// reported as null.
        /// </summary>
        IEnumerator NewLoadLocalRes(bool inMemory, string filePath, string fileName, LoadResourceAndInstantiateFinish func, params object[] data)
        {
            yield return new WaitForEndOfFrame();
            ResourceRequest abr = Resources.LoadAsync(filePath);
            while (!abr.isDone)
            {
                yield return null;

            }
            Object obj = abr.asset;
            if (obj == null)
            {
                Debug.LogError(fileName);
                func(null, data);
            }
            else
            {
                if (inMemory)
                {
                    if (!mRealLoad.ContainsKey(fileName))
                    {
                        mRealLoad.Add(fileName, obj);
                    }
                }

                GameObject res = GameObject.Instantiate(obj) as GameObject;
                func(res, data);

            }
        }

        /// <summary>
        /// Opens each missing dependency with LoadFromFileAsync, waiting frame by frame for each in
        /// turn, then opens the target bundle synchronously and loads the asset asynchronously.
        /// </summary>
        protected IEnumerator NewLoadRes(string[] cubedepends, string assetBundleName, string fileName, string fileExtend, bool inMemory, LoadResourceAndInstantiateFinish func, params object[] data)
        {
            AssetBundle curAssetBundle = null;
            string dependPath;
            yield return new WaitForEndOfFrame();
            for (int i = 0; i < cubedepends.Length; i++)
            {
                string bundleName = cubedepends[i];
                dependPath = CommonUtil.AssetsPath + "/Assetbundle/" + bundleName;
                if (mNewAssetBundleMap.ContainsKey(bundleName))
                {
                    // As in NewLoadRes2, the count rises only for registered dependencies not
                    // flagged mIsInMemory.
                    if (!mNewAssetBundleMap[bundleName].mIsInMemory)
                    {
                        mNewAssetBundleMap[bundleName].mCount++;
                    }
                }
                else if (File.Exists(dependPath))
                {

                    AssetBundleCreateRequest mAssetBundleCreateRequest = AssetBundle.LoadFromFileAsync(dependPath);
                    while (!mAssetBundleCreateRequest.isDone)
                    {
                        yield return null;
                    }
                    if (mAssetBundleCreateRequest.assetBundle != null)
                    {
                        AddAssetBundleData(mAssetBundleCreateRequest.assetBundle, bundleName);
                    }
                }
                else
                {
                    // The AssetsPath file is absent, so the same relative path under
                    // LocalAssetsPath is used.
                    dependPath = dependPath.Replace(CommonUtil.AssetsPath, CommonUtil.LocalAssetsPath);

                    AssetBundleCreateRequest mAssetBundleCreateRequest = AssetBundle.LoadFromFileAsync(dependPath);
                    while (!mAssetBundleCreateRequest.isDone)
                    {
                        yield return null;
                    }

                    if (mAssetBundleCreateRequest.assetBundle != null)
                    {
                        AddAssetBundleData(mAssetBundleCreateRequest.assetBundle, bundleName);
                    }
                }

            }

            // The target bundle is opened from disk only when it is not registered; a freshly
            // opened one is registered after the asset load below.
            dependPath = CommonUtil.AssetsPath + "/Assetbundle/" + assetBundleName;

            if (!mNewAssetBundleMap.ContainsKey(assetBundleName))
            {
                if (File.Exists(dependPath))
                {
                    curAssetBundle = AssetBundle.LoadFromFile(dependPath);
                }
                else
                {
                    dependPath = dependPath.Replace(CommonUtil.AssetsPath, CommonUtil.LocalAssetsPath);
                    curAssetBundle = AssetBundle.LoadFromFile(dependPath);
                }
            }
            else
            {
                curAssetBundle = mNewAssetBundleMap[assetBundleName].mAssetBundle;
            }

            if (curAssetBundle == null)
            {
                Debug.LogError(assetBundleName + " is  null");
                func(null, data);
            }
            else
            {
                AssetBundleRequest abr = curAssetBundle.LoadAssetAsync(fileName + fileExtend);
                while (!abr.isDone)
                {
                    yield return null;

                }
                Object obj = abr.asset;

                if (obj == null)
                {
                    // The bundle is registered even when the asset is missing, so a later request
                    // reuses it instead of opening the file again.
                    AddAssetBundleData(curAssetBundle, assetBundleName);
                    Debug.LogError(fileName + " is null");
                    func(null, data);
                }
                else
                {
                    if (inMemory)
                    {
                        if (!mRealLoad.ContainsKey(fileName))
                        {
                            mRealLoad.Add(fileName, obj);
                        }
                    }
                    // AddAssetBundleData below does nothing if the bundle was already in the map,
                    // so an open bundle keeps its existing entry.
                    GameObject res = GameObject.Instantiate(obj) as GameObject;

                    if (curAssetBundle != null)
                    {
                        AddAssetBundleData(curAssetBundle, assetBundleName);
                    }
                    func(res, data);
                }


            }


        }



        /// <summary>
        /// Registers a bundle with count 1 only if its name is absent. A null bundle is ignored,
        /// and an existing entry keeps its bundle and count.
        /// </summary>
        protected void AddAssetBundleData(AssetBundle ab, string name)
        {
            if (ab == null)
            {
                return;
            }
            if (!mNewAssetBundleMap.ContainsKey(name))
            {
                AssetBundleData data = new AssetBundleData(ab, 1);
                mNewAssetBundleMap.Add(name, data);
            }
        }

        /// <summary>
        /// Synchronous load-and-instantiate that tries the cache, then an open bundle, then the
        /// bundle file with its dependencies, then Resources; returns null if all of them fail.
        /// </summary>
        public GameObject LoadResourcesAndInstantiate(string fileName, LoadType loadType, string fileExtend)
        {
            if (mRealLoad.ContainsKey(fileName))
            {
                return GameObject.Instantiate(mRealLoad[fileName]) as GameObject;
            }
            string assetBundleName = GetAssetBundleName(loadType);
            Object obj = null;
            AssetBundle curAssetBundle = null;
            if (mNewAssetBundleMap.ContainsKey(assetBundleName))
            {
                // With the bundle already open there is no Resources fallback, so a missing asset
                // here ends in null.
                obj = mNewAssetBundleMap[assetBundleName].mAssetBundle.LoadAsset(fileName + fileExtend, typeof(Object));
            }
            else
            {
                if (_AssetBundleManifest != null)
                {
                    string[] cubedepends = _AssetBundleManifest.GetAllDependencies(assetBundleName);
                    string dependPath = string.Empty;
                    for (int i = 0; i < cubedepends.Length; i++)
                    {
                        dependPath = CommonUtil.AssetsPath + "/Assetbundle/" + cubedepends[i];
                        if (mNewAssetBundleMap.ContainsKey(cubedepends[i]))
                        {
                            // Unlike the coroutine loaders, this raises the count of every
                            // registered dependency, whether or not it is flagged mIsInMemory.
                            mNewAssetBundleMap[cubedepends[i]].mCount++;
                        }
                        else
                        {
                            AddAssetBundleData(LoadAssetBundle(dependPath, cubedepends[i]), cubedepends[i]);
                        }
                    }
                }




                curAssetBundle = LoadAssetBundle(CommonUtil.AssetsPath + "/Assetbundle/" + assetBundleName, assetBundleName);
                if (curAssetBundle != null)
                {

                    obj = curAssetBundle.LoadAsset(fileName + fileExtend, typeof(Object));
                }
                if (obj == null)
                {
                    // The Resources fallback also covers a bundle that opened but lacks the asset.
                    obj = Resources.Load(GetLoaclResourcesPath(loadType, fileName));
                }




            }
            if (obj == null)
            {
                GameDebug.LogError(fileName + " res is null");
                return null;
            }
            // Nothing yields between the opening cache check and this Add, so the key is still
            // absent here.
            if (CheckInMemory(loadType))
            {
                mRealLoad.Add(fileName, obj);
            }
            GameObject res1 = GameObject.Instantiate(obj) as GameObject;
            // A bundle opened from disk is registered only after a successful load; if the asset
            // was missing, the method returned above and the bundle stays unregistered.
            if (curAssetBundle != null)
            {
                AddAssetBundleData(curAssetBundle, assetBundleName);
            }

            return res1;
        }

        /// <summary>
        /// Follows the same search order as LoadResourcesAndInstantiate but returns the asset
        /// itself rather than a copy; a miss everywhere returns null.
        /// </summary>
        public Object LoadResources(string fileName, LoadType loadType, string fileExtend)
        {
            if (mRealLoad.ContainsKey(fileName))
            {
                return mRealLoad[fileName];
            }
            string assetBundleName = GetAssetBundleName(loadType);
            Object obj = null;

            if (mNewAssetBundleMap.ContainsKey(assetBundleName))
            {
                // With the bundle already open, the result is returned directly, with no Resources
                // fallback.
                obj = mNewAssetBundleMap[assetBundleName].mAssetBundle.LoadAsset(fileName + fileExtend, typeof(Object));
                if (CheckInMemory(loadType))
                {
                    mRealLoad.Add(fileName, obj);
                }
                return obj;
            }


            if (_AssetBundleManifest != null)
            {
                string[] cubedepends = _AssetBundleManifest.GetAllDependencies(assetBundleName);
                string dependPath = string.Empty;
                for (int i = 0; i < cubedepends.Length; i++)
                {
                    dependPath = CommonUtil.AssetsPath + "/Assetbundle/" + cubedepends[i];
                    if (mNewAssetBundleMap.ContainsKey(cubedepends[i]))
                    {
                        mNewAssetBundleMap[cubedepends[i]].mCount++;
                    }
                    else
                    {
                        AddAssetBundleData(LoadAssetBundle(dependPath, cubedepends[i]), cubedepends[i]);
                    }
                }
            }

            AssetBundle curAssetBundle = LoadAssetBundle(CommonUtil.AssetsPath + "/Assetbundle/" + assetBundleName, assetBundleName);
            if (curAssetBundle != null)
            {

                obj = curAssetBundle.LoadAsset(fileName + fileExtend, typeof(Object));

                AddAssetBundleData(curAssetBundle, assetBundleName);

            }
            if (obj == null)
            {
                // Atlas paths repeat the atlas name, e.g. "Prefabs/Atlas/main/main", and are
                // loaded as a GameObject; other types take whatever object is at the path.
                if (loadType == LoadType.Type_UIAtals)
                {
                    obj = Resources.Load<GameObject>(GetLoaclResourcesPath(loadType, fileName));
                }
                else
                {

                    obj = Resources.Load(GetLoaclResourcesPath(loadType, fileName));
                }
            }
            if (CheckInMemory(loadType))
            {
                mRealLoad.Add(fileName, obj);
            }


            return obj;
        }




        /// <summary>
        /// Empty; bundles are released by ClearAssetBundle and ForceClearAllAssetBundle.
        /// </summary>
        public void Clear()
        {
        }

        /// <summary>
        /// Wrapper over Resources.Load; the path is relative to a Resources folder and has no file
        /// extension.
        /// </summary>
        public Object LoadRes(string path)
        {
            Object obj = Resources.Load(path);

            return obj;
        }

        /// <summary>
        /// Callback shapes that take the loaded asset rather than an instance; LoadResourceFinish
        /// is the one the NewLoadResourcesAsync family uses.
        /// </summary>
        public delegate void LoadResOver(Object obj, params object[] data);
        public delegate void LoadResOver<T>(Object obj, params object[] data);
        public delegate void LoadResourceFinish(Object obj, params object[] data);


        /// <summary>
        /// Typed Resources.Load; returns null if nothing of type T is at the path.
        /// </summary>
        public T LoadRes<T>(string path) where T : Object
        {
            T obj = Resources.Load<T>(path);
            return obj;
        }

        /// <summary>
        /// 强制卸载所有资源
        /// </summary>
        public void ForceClearAllAssetBundle()
        {
            // The asset cache is dropped along with the bundles, so later requests load again
            // instead of reusing cached objects; each entry's UnLoad is passed true.
            ClearList.Clear();
            mRealLoad.Clear();
            // Keys are gathered in ClearList and removed after the loop, because removing from a
            // Dictionary while enumerating it throws InvalidOperationException.
            foreach (KeyValuePair<string, AssetBundleData> kv in mNewAssetBundleMap)
            {
                kv.Value.UnLoad(true);
                ClearList.Add(kv.Key);
            }
            int count = ClearList.Count;
            for (int i = 0; i < count; i++)
            {
                mNewAssetBundleMap.Remove(ClearList[i]);
            }
            // With the manifest cleared, InitManifest reads it again on its next call; until then
            // the loaders skip dependency handling.
            _AssetBundleManifest = null;
        }
        /// <summary>
        /// 清除非内存中的资源
        /// </summary>
        public void ClearAssetBundle()
        {
            // Unloads and removes only entries not flagged mIsInMemory. mRealLoad is left as is,
            // so cached assets still answer requests by name.
            ClearList.Clear();
            foreach (KeyValuePair<string, AssetBundleData> kv in mNewAssetBundleMap)
            {
                if (!kv.Value.mIsInMemory)
                {
                    kv.Value.UnLoad(true);
                    ClearList.Add(kv.Key);
                }
            }
            int count = ClearList.Count;
            for (int i = 0; i < count; i++)
            {
                mNewAssetBundleMap.Remove(ClearList[i]);
            }
        }

        /// <summary>
        /// Opens and registers one bundle by file name with count 1 if it is not open yet; its
        /// manifest dependencies are not opened here.
        /// </summary>
        public void LoadFightAssetBundle(string name)
        {
            if (mNewAssetBundleMap.ContainsKey(name))
            {
                return;
            }
            string bundleName = CommonUtil.AssetsPath + "/Assetbundle/" + name;
            AddAssetBundleData(LoadAssetBundle(bundleName, name), name);
        }

        /// <summary>
        /// Unloads with false and removes the entry whatever its count; a name not in the map is
        /// ignored.
        /// </summary>
        public void UnLoadAssetBundle(string name)
        {
            if (mNewAssetBundleMap.ContainsKey(name))
            {
                mNewAssetBundleMap[name].UnLoad(false);
                mNewAssetBundleMap.Remove(name);
            }
        }

        /// <summary>
        /// Same steps as UnLoadAssetBundle.
        /// </summary>
        public void UnLoadAssetBundleFalse(string name)
        {
            if (mNewAssetBundleMap.ContainsKey(name))
            {
                mNewAssetBundleMap[name].UnLoad(false);
                mNewAssetBundleMap.Remove(name);
            }
        }


        /// <summary>
        /// Main-scene switch: opens the atlas, UI, texture, non-fight effect, non-fight effect base
        /// and fight effect bundles, then closes the build, wings and food bundles. The shader and
        /// font bundles are left open.
        /// </summary>
        public void LoadMainSceneAssetBundle()
        {
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_Altas]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_UI]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_UITex]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_UnFightEffectBase]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_UnFightEffect]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_FightEffect]);

            UnLoadAssetBundle(AssetHashMap[AssetType.Asset_Build]);
            UnLoadAssetBundle(AssetHashMap[AssetType.Asset_Wings]);
            UnLoadAssetBundle(AssetHashMap[AssetType.Asset_Food]);
        }

        /// <summary>
        /// Fight-scene switch: opens the atlas, UI, texture, fight effect base, food, food base,
        /// wings, wings base, snake and snake texture bundles, then closes the two non-fight effect
        /// bundles.
        /// </summary>
        public void LoadFightSceneAssetBundle()
        {
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_Altas]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_UI]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_FightEffectBase]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_FoodBase]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_Food]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_Wings]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_WingsBase]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_Snake]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_SnakeOtherTex]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_UITex]);

            UnLoadAssetBundle(AssetHashMap[AssetType.Asset_UnFightEffectBase]);
            UnLoadAssetBundle(AssetHashMap[AssetType.Asset_UnFightEffect]);
        }

    }
}
