/*
 * Looks up the scene object by the parent object's name in FactoryGameObject and forwards the
 * animation's TwOver to it as a Crystal; an unknown name does nothing.
 */
using FrameBase;
using UnityEngine;

/// <summary>
/// 水晶摧毁动画(Destory)的动画事件：水晶(Crystal)不是组件，收不到动画事件；
/// 挂在摧毁动画物体上，把事件交给这个水晶(物体名是水晶的elementId)
/// </summary>
public class CrystalDestoryEvent : MonoBehaviour
{
    public void TwOver()
    {
        SelfObject so = Singleton<FactoryGameObject>.Instance.GetSelfObject(transform.parent.name);
        if (so != null)
        {
            (so.mObj as Crystal).TwOver();
        }
    }
}
