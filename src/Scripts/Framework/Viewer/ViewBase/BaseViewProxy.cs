/*
 * Base UI proxy that forwards close, open and destroy to its BaseScriptView, which must be
 * assigned to mView first; OnInit and OnInitData are empty hooks for subclasses.
 */
using UnityEngine;

namespace FrameBase
{
    /// <summary>
    /// 用于存储资源加载 ＵＩ　操作等接口
    /// 不存储数据缓存，唯一数据缓存接口
    /// </summary>
    public class BaseViewProxy
    {

        public BaseScriptView mView;

        public virtual void OnInit(GameObject obj) { }

        public virtual void OnClose() { mView.Close(); }

        public virtual void OnOpen() { mView.Open(); }

        public virtual void OnDestroy()
        {
            mView.Dispose();
            mView = null;
        }

        public virtual void OnInitData(object obj = null)
        {
        }
    }
}
