/*
 * Wraps a loaded AssetBundle with a reference count; setting the count to exactly zero unloads the
 * bundle together with its loaded assets.
 */
using UnityEngine;

namespace FrameBase
{
    /// <summary>
    /// 资源内存数据类
    /// </summary>
    public class AssetBundleData
    {
        public AssetBundle mAssetBundle;
        private int _Count;
        public bool mIsInMemory;

        public AssetBundleData(AssetBundle asset, bool inmemory)
        {
            mIsInMemory = inmemory;
            mAssetBundle = asset;
        }

        public AssetBundleData(int count)
        {
            mCount = count;
        }

        /// <summary>
        /// The bundle is assigned before the count because a count of 0 unloads it immediately.
        /// </summary>
        public AssetBundleData(AssetBundle asset, int count)
        {
            mAssetBundle = asset;
            mCount = count;
        }

        /// <summary>
        /// 被加载的次数
        /// 当值为0的时候，说明没人用了
        /// </summary>
        public int mCount
        {
            get { return this._Count; }
            set 
            {
                this._Count = value;
                // Only the exact value 0 triggers unloading; going below zero does not unload
                // again.
                if (this._Count == 0) { this.UnLoad(); }
            }
        }

        /// <summary>
        /// 卸载
        /// </summary>
        /// <param name="isTrue">是否卸载内存数据</param>
        public void UnLoad(bool isTrue = true)
        {
            this.mAssetBundle.Unload(isTrue);
        }
    }
}
