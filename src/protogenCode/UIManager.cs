/*
 * Registers UI views by UI_SkinID and controls their loading, showing, closing and destruction on
 * NGUI anchors. ShowUI does one of three things: it reopens a view already showing, reopens a
 * cached proxy, or starts an async prefab load. A finished load reaches NotifyResLoaded through
 * LoadResOver, which builds the proxy, sets its panel depth by view type and records it. Normal
 * views may be pushed on mSequeue, so closing the top one reopens the one below. Popups are kept
 * in mShowIsPopUI, with mCurPopUI as the latest, and guide views sit at a fixed depth. SetAnchors
 * has to run before any load finishes, since loaded prefabs are parented through mAnchors.
 */
using UnityEngine;
using System.Collections.Generic;
namespace FrameBase
{
    /// <summary>
    /// UI 信息/
    /// </summary>
    public class UIInfo
    {
        //关闭的时候是否销毁
        public bool m_CloseDestroy;
        //是否放入队列中
        public bool m_InStack;
        //继承自BaseViewProxy
        public BaseViewProxy m_ViewBaseProxy;
        //实例ID
        public int m_InstanceID;
        //皮肤ID
        public UI_SkinID m_SkinID;
    }
    /// <summary>
    /// UI界面管理类
    /// 只显示一个主界面 popup类型的界面的话 不可以通过管理类 open 
    /// 可以 关闭 或者销毁 popup类型的界面 通过反向查找peek 没有就给个null
    /// !!! 由于只有一个main所以只有一个主界面的队列
    /// 弹出队列 所有的弹出界面放在公用队列里面
    /// </summary>
    public class UIManager : SingletonExtendMono<UIManager>
    {
        /// <summary>
        /// Cached UI root transform, filled lazily by Parent.
        /// </summary>
        private Transform mParent;
        //当前显示UI深度
        public UIInfo mCurUI = null;
        /// <summary>
        /// Latest popup shown; its top depth is the base for the next popup.
        /// </summary>
        public UIInfo mCurPopUI = null;
        //一般UI的深度
        const int NomalDepth = 1;
        //常规Pop界UI的深度
        const int PopDepth   = 100;
        //指引UI的深度
        const int GuideDepth = 999;
        //所有的UI字典 UI_SkinID 为id  UIInfo 为UI相关信息
        private Dictionary<UI_SkinID, UIInfo> mAllUIs = new Dictionary<UI_SkinID, UIInfo>();
        //显示中的UI 不会被压入队列的
        private Dictionary<UI_SkinID, UIInfo> mShowUIs = new Dictionary<UI_SkinID, UIInfo>();
        //显示中POup界面
        private Dictionary<UI_SkinID, UIInfo> mShowIsPopUI = new Dictionary<UI_SkinID, UIInfo>();
        //队列中的UI
        private Stack<UIInfo> mSequeue = new Stack<UIInfo>();
        //下次打开时自动销毁的UI队列
        private List<UIInfo> mAutoDeleteUIs = new List<UIInfo>();

        //正在载入中的UI列表
        private List<UI_SkinID> mLoadingUI = new List<UI_SkinID>();
        //允许存在的 界面实例数量
        private int AutoDeleteMax = 10;
        //所有类型的ui锚点 UIAnchorType 表示类型(Top,Bottom,Center...) UIinfo UI相关信息
        private Dictionary<UIAnchorType,GameObject> mAnchors = new Dictionary<UIAnchorType, GameObject>();
        /// <summary>
        /// 获取每个UIAnchorType所在的游戏对象
        /// </summary>
        /// <returns>The UIA nchor.</returns>
        /// <param name="t">T.</param>
        public GameObject GetUIAnchor(UIAnchorType t)
        {
            // The dictionary indexer throws KeyNotFoundException if SetAnchors has not registered
            // this type.
            return mAnchors[t];
        }
        //uiRoot
        UIRoot mUIRoot;
        public void SetUIRoot(UIRoot root)
        {
            // Needed before GetScalePre, which reads activeHeight from it.
            mUIRoot = root;
        }
        /// <summary>
        /// 通过id 获取UIdata里id的资源路径
        /// </summary>
        /// <returns>The UId data path.</returns>
        /// <param name="skinID">Skin I.</param>
        public string GetUIDdataPath(UI_SkinID skinID)
        {
            // The indexer throws for an ID with no entry in UIPrefabPath; ShowUI uses the same
            // table to pick the prefab to load.
            return UIResourceDefine.UIPrefabPath[skinID];
        }
        
        
        /// <summary>
        ///  设置锚点->锚点用于设置新生成的UI在上面
        /// </summary>
        /// <param name="root">Root.</param>
        public void SetAnchors(GameObject root)
        {
            var type = typeof(UIAnchorType);
            var array = System.Enum.GetValues(type);
            // Each UIAnchorType value needs a child of the same name under root's Container, or
            // Find returns null and reading gameObject throws.
            var anchor = root.transform.Find("Container");
           
            for(int i = 0; i < array.Length ; i++ )
            {
                var anchorType = (UIAnchorType)array.GetValue(i);
                var obj = anchor.Find(anchorType.ToString()).gameObject;
                // Dictionary.Add throws if a type is already registered, so a second SetAnchors
                // call fails on the first anchor.
                mAnchors.Add(anchorType,obj);
            }
        }
        /// <summary>
        /// 获取ui的根 UI Root(Clone)
        /// </summary>
        /// <value>The parent.</value>
        private Transform Parent
        {
            get
            {
                if (mParent == null)
               {
                   // The lookup is by exact object name. It runs only while the cache is null or
                   // its object has been destroyed, since Unity's == null is true for destroyed
                   // objects.
                   mParent =  GameObject.Find("UI Root(Clone)").transform;
               }
               return mParent;
            }
        }
        public float GetScalePre()
        {
            // Ratio of NGUI's virtual height to the real screen height; for example, an
            // activeHeight of 720 on a 1080-pixel screen gives 0.667.
            return 0.0f + mUIRoot.activeHeight/(float)Screen.height;
        }
        public Transform GetUIRoot()
        {
            return Parent;
        }
        /// <summary>
        /// 获取当前显示UI的id
        /// </summary>
        /// <returns>The user interface skinI.</returns>
        public UI_SkinID GetCurUISkinID()
        {
            // Throws NullReferenceException when no normal view is current.
            return mCurUI.m_SkinID;
        }
        /// <summary>
        /// 获取当前显示UI的深度
        /// </summary>
        /// <returns>The show user interface depth.</returns>
        private int GetShowUIDepth()
        {
           // Depth for the next normal view: the top depth reached by the current one, or 0 when
           // none is current.
           if (mCurUI == null)
           {
               return 0;
           }
           else
           {
               return mCurUI.m_ViewBaseProxy.mView.GetViewDepthMax();
           }
        }
		public int GetShowPopUIDepth()
		{
			// Popups start at PopDepth 100. Each new one is placed at the highest depth of the
			// previous popup, so later popups stack on earlier ones.
			if (mCurPopUI == null)
			{
				return PopDepth;
			}
			else
			{
				// mCurPopUI can outlive its proxy, which DestroyUI and the auto-delete cap set to
				// null; the base depth is used then.
				if(mCurPopUI.m_ViewBaseProxy == null)
				{
					return PopDepth;
				}
				else
				{
					return mCurPopUI.m_ViewBaseProxy.mView.GetViewDepthMax ();
				}
			}
		}
        /// <summary>
        /// 异步创建UI后创建UIInfo并根据ViewType设置ui的信息
        /// 创建完成后通知调用service
        /// </summary>
        /// <param name="prefab">Prefab.</param>
        /// <param name="uiID">User interface I.</param>
        /// <param name="anchorType">Anchor type.</param>
        /// <param name="closeDestroy">If set to <c>true</c> close destroy.</param>
        /// <param name="inStack">If set to <c>true</c> in stack.</param>
        /// <param name="func">Func.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        void NotifyResLoaded<T>(GameObject prefab, UI_SkinID uiID, UIAnchorType anchorType, bool closeDestroy, bool inStack, UILoadOverDelegate func) where T : BaseViewProxy, new()
        {
            if (prefab != null)
            {
                GameObject obj = prefab;
                // The loaded object is reparented under the anchor the caller chose.
                NGUITools.SetParent(mAnchors[anchorType], obj);
                UIInfo info = null;
                // A UIInfo already registered for this ID, whose proxy was destroyed earlier, is
                // reused, so callers holding that object see the new proxy. Otherwise a new UIInfo
                // is added.
                if (mAllUIs.ContainsKey(uiID))
                {
                    info = mAllUIs[uiID];
                }
                else
                {
                    info = new UIInfo();
                    mAllUIs.Add(uiID, info);
                }
                info.m_CloseDestroy = closeDestroy;
                info.m_InStack      = inStack;
                info.m_SkinID       = uiID;
                // The instance ID lets CloseUI and DestroyUI match entries in mSequeue and
                // mAutoDeleteUIs.
                info.m_InstanceID   = obj.GetInstanceID();
                info.m_ViewBaseProxy = new T();
                info.m_ViewBaseProxy.OnInit(obj);
                switch (info.m_ViewBaseProxy.mView.GetViewType())
                {
                    case ViewType.Normal:
                        // Depth is read from the current view before mCurUI is replaced, so the
                        // new view is placed from the top depth of the view it covers.
                        info.m_ViewBaseProxy.mView.SetPanelDepth(GetShowUIDepth());
                        if (inStack)
                        {
                            mSequeue.Push(info);
                        }
                        // Every normal view becomes mCurUI, stacked or not.
                        mCurUI = info;
                        break;
                    case ViewType.Popup:
                        if (!mShowIsPopUI.ContainsKey(uiID))
                        {
                            mShowIsPopUI.Add(uiID, info);
                        }
                        if (mCurPopUI == null)
                        {
                            info.m_ViewBaseProxy.mView.SetPanelDepth(PopDepth);
                            mCurPopUI = info;
                        }
                        else
                        {
                            info.m_ViewBaseProxy.mView.SetPanelDepth(GetShowPopUIDepth());
                            mCurPopUI = info;
                        }
                        break;
                    case ViewType.Guide:
                        // Guide views use the fixed depth 999 and change neither mCurUI nor
                        // mCurPopUI.
                        info.m_ViewBaseProxy.mView.SetPanelDepth(GuideDepth);
                        break;
                }
                // Dictionary.Add throws if the ID is already shown. ShowUI's mLoadingUI check
                // keeps a second load of the same ID from starting.
                mShowUIs.Add(uiID, info);
                if (func != null)
                {
                    // The callback runs before uiID leaves mLoadingUI, so a ShowUI call for the
                    // same ID made from inside it returns without effect.
                    func(info);
                }
                // Removes only the first matching entry; ShowUI adds at most one per ID because of
                // its Contains check.
                for (int i = mLoadingUI.Count, j = 0; j < i; j++)
                {
                    if (mLoadingUI[j] == uiID)
                    {
                        mLoadingUI.RemoveAt(j);
                        break;
                    }
                }
            }
            else
            {
                GameDebug.GameLogError("uiID = " + uiID + " Load Res null check UIPrefaPath ");
            }
        }
        /// <summary>
        /// Shows the popup user interface.
        /// </summary>
        /// <param name="uiID">User interface I.</param>
        /// <param name="func">Func.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void ShowPopUI<T>(UI_SkinID uiID, UILoadOverDelegate func = null) where T : BaseViewProxy, new()
        {
            // Popups are loaded on the Center anchor, are not destroyed on close and are not
            // pushed on mSequeue.
            ShowUI<T>(uiID, UIAnchorType.Center, false, false, func);
        }

        /// <summary>
        /// Loads the res over.
        /// 
        /// 异步加载后告知ui载入状态
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <param name="data">Data.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        private void LoadResOver<T>(GameObject obj,params object[] data) where T : BaseViewProxy, new()
        {
            // data must hold uiID, anchor type, closeDestroy, inStack and the callback, in the
            // order ShowUI passes them to LoadResorcesUIAsync; a different order makes these casts
            // throw.
            NotifyResLoaded<T>(obj, (UI_SkinID)data[0],(UIAnchorType)data[1],(bool)data[2],(bool)data[3],(UILoadOverDelegate)data[4]);
        }
        
        /// <summary>
        /// 显示界面
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <param name="uiID">User interface I.</param>
        /// <param name="anchorType">Anchor type.</param>
        /// <param name="closeDestroy">If set to <c>true</c> close destroy.</param>
        /// <param name="inStack">If set to <c>true</c> in stack.</param>
        /// <param name="func">Func.</param>
        public bool CheckUIShow(UI_SkinID uiID)
        {
            if (mShowUIs.ContainsKey(uiID))
            {
                return true;
            }
            return false;
        }
        public void ShowUI<T>(UI_SkinID uiID, UIAnchorType anchorType = UIAnchorType.Center, bool closeDestroy = false, bool inStack = false, UILoadOverDelegate func = null) where T : BaseViewProxy, new()
        {
            // A load already in flight for this ID makes the call a no-op, including its callback.
            if (mLoadingUI.Contains(uiID))
            {
                return;
            }
            // An ID already showing gets its callback, then OnOpen again. mCurUI is set to it
            // whatever its view type, without changing depth or mSequeue.
            if (mShowUIs.ContainsKey(uiID))
            {
                if (func != null)
                {
                    func(mShowUIs[uiID]);
                }
                mCurUI = mShowUIs [uiID];
                mCurUI.m_ViewBaseProxy.OnOpen ();
                return;
            }
            if (mAllUIs.ContainsKey(uiID))
            {
                UIInfo info = mAllUIs[uiID];
                // The ID is registered but its proxy was destroyed by DestroyUI or the auto-delete
                // cap, so the prefab must be loaded again.
                if (info.m_ViewBaseProxy == null)
                {
                    mLoadingUI.Add(uiID);
                    ResourceManager.Instance.LoadResorcesUIAsync<T>(UIResourceDefine.UIPrefabPath[uiID],AssetType.Asset_UI,LoadResOver<T>, uiID, anchorType, closeDestroy, inStack, func);
                }
                else
                {
                    info.m_ViewBaseProxy.OnOpen();
                    // A close-destroy view coming back is taken off the auto-delete list, so the
                    // cap cannot destroy it while it is showing.
                    mAutoDeleteUIs.Remove(info);
                    switch (info.m_ViewBaseProxy.mView.GetViewType())
                    {
                        case ViewType.Normal:
                            info.m_ViewBaseProxy.mView.SetPanelDepth(GetShowUIDepth());
                            mCurUI = info;
                            // m_InStack comes from the first load; the inStack and closeDestroy
                            // arguments of this call are not used on this path.
                            if (info.m_InStack)
                            {
                                mSequeue.Push(info);
                            }
                            mShowUIs.Add(uiID, info);
                            break;
                        case ViewType.Popup:
                            if (!mShowIsPopUI.ContainsKey(uiID))
                            {
                                mShowIsPopUI.Add(uiID, info);
                            }
                            if (mCurPopUI == null)
                            {
                                info.m_ViewBaseProxy.mView.SetPanelDepth(PopDepth);
                                mCurPopUI = info;
                                mShowUIs.Add(uiID, info);
                            }
                            else
                            {
                                info.m_ViewBaseProxy.mView.SetPanelDepth(GetShowPopUIDepth());
                                mCurPopUI = info;
                                mShowUIs.Add(uiID, info);
                            }
                            break;
                        case ViewType.Guide:
                            info.m_ViewBaseProxy.mView.SetPanelDepth(GuideDepth);
                            mShowUIs.Add(uiID, info);
                            break;
                    }
                    if (func != null)
                    {
                        func(info);
                    }
                }
            }
            else
            {
                // First showing of this ID: it is marked loading and the async load starts;
                // NotifyResLoaded finishes the work.
                mLoadingUI.Add(uiID);
                ResourceManager.Instance.LoadResorcesUIAsync<T>(UIResourceDefine.UIPrefabPath[uiID],AssetType.Asset_UI,LoadResOver<T>, uiID, anchorType, closeDestroy, inStack, func);
            }
        }
        /// <summary>
        /// Closes the current user interface.
        /// </summary>
        public void CloseCurUI()
        {
            // Closes by the current normal view's ID, so mCurUI must be set.
            CloseUI(mCurUI.m_SkinID);
        }
        public UIInfo GetUI(UI_SkinID uiID)
        {
            if (mAllUIs.ContainsKey(uiID))
            {
                return mAllUIs[uiID];
            }
            return null;
        }
        public bool CheckUIOpenBySkinID(UI_SkinID uiID)
        {
            return mShowUIs.ContainsKey(uiID);
        }
        public void CloseAllShowUI()
        {
            // The keys are copied first. CloseUI removes entries from mShowUIs and may add back
            // the view below, which would break enumeration of the live collection.
            foreach (var item in new List<UI_SkinID>(mShowUIs.Keys))
            {
                CloseUI(item);
            }
        }
        /// <summary>
        /// Closes the user interface.方法中不会清除ui
        /// 队列中的数据 仅仅是做显示与隐藏 调用界面的close方法
        /// </summary>
        /// <param name="uiID">User interface I.</param>
        public void CloseUI(UI_SkinID uiID)
        {
            if (mShowUIs.ContainsKey(uiID))
            {
                UIInfo info = mShowUIs[uiID];
                // Close-destroy views are not destroyed now; they join mAutoDeleteUIs. Once more
                // than AutoDeleteMax (10) are held, the oldest is destroyed, so the 11th entry
                // added destroys the one at index 0.
                if (info.m_CloseDestroy)
                {
                    bool close = true;
                    // The instance ID check keeps a view closed twice from being listed twice.
                    for (int i = 0; i < mAutoDeleteUIs.Count; i++)
                    {
                        if (mAutoDeleteUIs[i].m_InstanceID == info.m_InstanceID)
                        {
                            close = false;
                            break;
                        }
                    }
                    if (close)
                    {
                        mAutoDeleteUIs.Add(info);
                        if (mAutoDeleteUIs.Count > AutoDeleteMax)
                        {
                            mAutoDeleteUIs[0].m_ViewBaseProxy.OnDestroy();
                            mAutoDeleteUIs[0].m_ViewBaseProxy = null;
                            mAutoDeleteUIs.RemoveAt(0);
                        }
                    }
                }
                // CloseUI never pops the last stack entry, so closing the bottom normal view
                // leaves it in mSequeue. Only the top entry is popped, and only when it is this
                // view.
                if (info.m_InStack && mSequeue.Count > 1)
                {
                    UIInfo ui = mSequeue.Peek();
                    if (ui.m_InstanceID == info.m_InstanceID)
                    {
                        mSequeue.Pop();
                    }
                }
                mShowUIs[uiID].m_ViewBaseProxy.OnClose();
                mShowUIs.Remove(info.m_SkinID);
                
                    switch (info.m_ViewBaseProxy.mView.GetViewType())
                    {
                        case ViewType.Normal:
                            if (mSequeue.Count > 0)
                            {
                                // When the view below differs, it becomes current, is reopened and
                                // is marked showing again. When the stack still holds this same
                                // view, as the last entry, mCurUI is left pointing at it.
                                if (mSequeue.Peek().m_SkinID != info.m_SkinID)
                                {
                                    mCurUI = mSequeue.Peek();
                                    mCurUI.m_ViewBaseProxy.OnOpen();
                                    if (!mShowUIs.ContainsKey(mCurUI.m_SkinID))
                                    {
                                        mShowUIs.Add(mCurUI.m_SkinID, mCurUI);
                                    }
                                }
                            }
                            else
                            {
                                mCurUI = null;
                            }
                            break;
                        case ViewType.Popup:
                            //从字典里面移除
                            if (mShowUIs.ContainsKey(uiID))
                            {
                                mShowUIs.Remove(uiID);
                            }
                            mShowIsPopUI.Remove(uiID);
                            if (mShowIsPopUI.Count > 0)
                            {
                                // Takes the last key in the dictionary's enumeration as the new
                                // current popup; with three popups left, c reaches 3 on the third
                                // key.
                                int c = 0;
                                int co=mShowIsPopUI.Count;
                                foreach (UI_SkinID skin in mShowIsPopUI.Keys)
                                {
                                    c += 1;
                                    if (c >= co )
                                    {
                                        mCurPopUI = mShowIsPopUI[skin];
                                    }
                                }
                            }
                            else
                            {
                                mCurPopUI = null;
                            }
                            break;
                        case ViewType.Guide:
                            break;
                    }
                
            }
        }
        /// <summary>
        /// Destroys the proxy of a registered view and drops the view from every tracking
        /// collection. Its UIInfo stays in mAllUIs, so a later ShowUI reloads the prefab.
        /// </summary>
        public void DestroyUI(UI_SkinID uiID)
        {
            if (mAllUIs.ContainsKey(uiID))
            {
                UIInfo info = mAllUIs[uiID];
                mAutoDeleteUIs.Remove(info);
                if (info.m_InStack)
                {
                    for (int i = 0; i < mAutoDeleteUIs.Count; i++)
                    {
                        if (mAutoDeleteUIs[i].m_InstanceID == info.m_InstanceID)
                        {
                            mAutoDeleteUIs.RemoveAt(i);
                            break;
                        }
                    }
                }
                if (mShowUIs.ContainsKey(uiID))
                {
                    mShowUIs.Remove(uiID);
                }
                if (mCurUI == info)
                {
                    mCurUI = null;
                }
                mShowIsPopUI.Remove(uiID);
                // Stack has no removal by item, so it is rebuilt. Enumeration yields the top
                // first, RemoveAll drops this view, Reverse puts the bottom first, and the
                // constructor pushes in list order. For example, removing B from A,B,C with C on
                // top gives list C,A, reversed to A,C, and a new stack with C on top.
                if (info.m_InStack)
                {
                    List<UIInfo> stackList = new List<UIInfo>(mSequeue);
                    stackList.RemoveAll(x => x == info);
                    stackList.Reverse();
                    mSequeue = new Stack<UIInfo>(stackList);
                }
                if (info.m_ViewBaseProxy != null)
                {
                    info.m_ViewBaseProxy.OnDestroy();
                }
                // A null proxy marks the UIInfo as unloaded, which ShowUI checks to decide on a
                // reload.
                info.m_ViewBaseProxy = null;
            }
        }
        /// <summary>
        /// View kept alive by ClearAll(true): the one that was current, destroyed later through
        /// ClearLaterUI.
        /// </summary>
        UIInfo mLaterDelete = null;
        /// <summary>
        /// Destroys every loaded proxy except guide views and, with catchCur, the current normal
        /// view, then empties all registries and calls ResourceManager.Instance.Clear. Guide views
        /// are not destroyed, but they still leave mAllUIs, so the manager no longer tracks them.
        /// </summary>
        public void ClearAll(bool catchCur = false)
        {
            
            if (catchCur)
            {      
                // With no current view there is nothing to keep, so catchCur falls back to a full
                // clear.
                if (mCurUI == null)
                {
                    catchCur = false;
                }
            }
            foreach (var item in mAllUIs)
            {
                if (item.Value.m_ViewBaseProxy == null)
                {
                    continue;
                }
                if (catchCur)
                {
                    if (item.Value.m_SkinID != mCurUI.m_SkinID)
                    {
                        if (item.Value.m_ViewBaseProxy.mView.GetViewType() == ViewType.Guide)
                        {
                            continue;
                        }
                        item.Value.m_ViewBaseProxy.OnDestroy();
                        item.Value.m_ViewBaseProxy = null;
                    }
                    else
                    {
                        // Skipped by the destroy pass. Its UIInfo leaves mAllUIs below and is then
                        // held only in mLaterDelete.
                        mLaterDelete = item.Value;
                    }
                }
                else
                {
                    if (item.Value.m_ViewBaseProxy.mView.GetViewType() == ViewType.Guide)
                    {
                        continue;
                    }
                    item.Value.m_ViewBaseProxy.OnDestroy();
                    item.Value.m_ViewBaseProxy = null;
                }
            }
            mSequeue.Clear();
            mShowUIs.Clear();
            mAllUIs.Clear();
            mLoadingUI.Clear();
            mAutoDeleteUIs.Clear();
            ResourceManager.Instance.Clear();
            mCurUI = null;
            mShowIsPopUI.Clear();
            mCurPopUI = null;
        }
        public UIInfo GetLaterUI()
        {
            if (mLaterDelete!=null)
            {
                return mLaterDelete;
            }
            return null;
        }
        public void ClearLaterUI()
        {
            // Destroys the view kept by ClearAll(true) and forgets it; does nothing when no view
            // is kept.
            if (mLaterDelete!=null)
            {
                mLaterDelete.m_ViewBaseProxy.OnDestroy();
                mLaterDelete.m_ViewBaseProxy = null;
                mLaterDelete = null;
            }
        }
        /// <summary>
        /// Called with the view's UIInfo once it is shown, after the load finishes when a load is
        /// needed. It is not called when ShowUI returns because a load is already in flight.
        /// </summary>
        public delegate void UILoadOverDelegate(UIInfo info);
    }
}
