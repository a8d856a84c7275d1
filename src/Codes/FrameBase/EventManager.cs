/*
 * Routes game events by integer id. AddEventListener keeps one list per id and skips a delegate
 * already in it, and DispachEvent calls that list's delegates in registration order, passing the
 * same data object to each. Removal can drop one delegate or every listener of an id, and
 * ClearEventListener drops them all.
 */
using System.Collections.Generic;

namespace FrameBase
{
    /// <summary>
    /// 事件管理器
    /// </summary>
    public class EventManager : Singleton<EventManager>
    {
        /// <summary>
        /// 事件监听map
        /// </summary>
        private Dictionary<int, List<EventManager.Action>> dicHandler;

        public EventManager()
        {
            dicHandler = new Dictionary<int, List<EventManager.Action>>();
        }

        /// <summary>
        /// 添加事件监听
        /// </summary>
        public void AddEventListener(int type, EventManager.Action listher)
        {
            // Delegates compare equal when they share method and target, so adding the same
            // handler again is ignored.
            if (!dicHandler.ContainsKey(type))
            {
                dicHandler.Add(type, new List<EventManager.Action>(2));
            }
            List<EventManager.Action> handlers = dicHandler[type];
            if (!handlers.Contains(listher))
            {
                dicHandler[type].Add(listher);
            }
        }

        /// <summary>
        /// 删除该类型的所有事件监听
        /// </summary>
        public void RemoveEventListener(int type)
        {
            if (dicHandler.ContainsKey(type))
            {
                dicHandler.Remove(type);
            }
        }

        /// <summary>
        /// 删除事件监听
        /// </summary>
        public void RemoveEventListener(int type, EventManager.Action listener)
        {
            if (dicHandler.ContainsKey(type))
            {
                List<EventManager.Action> handlers = dicHandler[type];
                if (handlers.Contains(listener))
                {
                    handlers.Remove(listener);
                }
            }
        }

        /// <summary>
        /// 清空所有事件监听
        /// </summary>
        public void ClearEventListener()
        {
            if (dicHandler != null)
            {
                dicHandler.Clear();
            }
        }

        /// <summary>
        /// 派发事件
        /// </summary>
        public void DispachEvent(int type, object data = null)
        {
            if (!dicHandler.ContainsKey(type))
            {
                return;
            }
            List<EventManager.Action> handlers = dicHandler[type];
            // Count is re-read on every pass, so a listener added to this id during dispatch is
            // called in the same pass. An id with no list returns without calling anything.
            for (int i = 0; i < handlers.Count; i++)
            {
                handlers[i](data);
            }
        }

        /// <summary>
        /// Every listener takes one object argument, and each handler casts it to the payload type
        /// it expects.
        /// </summary>
        public delegate void Action(object arg);
    }
}
