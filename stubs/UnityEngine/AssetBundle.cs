// Stand-in for the Unity engine (UnityEngine): asset bundles. No bundle file format is read: LoadFromFile gives null
// when the file is not there (as the engine does) and an empty bundle otherwise.
using System;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        internal AssetBundle() { }

        public static AssetBundle LoadFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
            AssetBundle bundle = new AssetBundle();
            bundle.name = Path.GetFileName(path);
            return bundle;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            AssetBundleCreateRequest request = new AssetBundleCreateRequest(path);
            EngineHost.AddAsyncOperation(request);
            return request;
        }

        /// <summary>
        /// Every asset lookup here gives null and LoadAllAssets an empty array, where Unity returns
        /// the assets stored in the bundle.
        /// </summary>
        public Object LoadAsset(string name) { return null; }
        public Object LoadAsset(string name, Type type) { return null; }
        public T LoadAsset<T>(string name) where T : Object { return null; }
        public Object[] LoadAllAssets() { return new Object[0]; }

        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            AssetBundleRequest request = new AssetBundleRequest();
            EngineHost.AddAsyncOperation(request);
            return request;
        }

        /// <summary>
        /// The argument is ignored here; Unity uses it to decide whether assets already loaded from
        /// the bundle are destroyed too.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { mDestroyed = true; }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        private readonly string mPath;

        internal AssetBundleCreateRequest(string path) { mPath = path; }

        public AssetBundle assetBundle { get; private set; }

        internal override void Tick()
        {
            assetBundle = AssetBundle.LoadFromFile(mPath);
            Complete();
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get { return null; } }
    }

    public class AssetBundleManifest : Object
    {
        public string[] GetAllDependencies(string assetBundleName) { return new string[0]; }
    }
}
