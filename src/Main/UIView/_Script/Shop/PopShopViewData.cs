/*
 * Links the shop popup to its skin and local asset ids through ViewAttribute; every message method
 * is empty.
 */
using UnityEngine;
using FrameBase;


[ViewAttribute((int)UI_SkinID.UI_PopShopPanel, (int)UI_AssetLocalStoreID.Local_PopShopPanel)]
public class PopShopViewData : IMessageHandler, IUIData
    {
    public PopShopViewData()
    {

    }

    public void RegistMessageHandler()
    {

    }

    public void UnRegistMessageHandler()
    {

    }

    public void HandleMessage(object message, int id)
    {

    }
}
