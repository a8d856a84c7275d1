/*
 * Carries one load-and-instantiate request's name, load type, callback, file extension and extra
 * data; Clear nulls the reference fields but leaves loadType unchanged.
 */
using System;
using UnityEngine;
using LitJson;
using Object = UnityEngine.Object;
using FrameBase;

namespace FrameBase
{
    #region 定义类型
    public class UnLoadEffectItem
    {
        public string name;
        public LoadType loadType;
        public LoadResourceAndInstantiateFinish callback;
        public string fileExtend;
        public object[] data;
        public void Clear()
        {
            name = null;
            callback = null;
            fileExtend = null;
            data = null;
        }
    }
    #endregion
}
