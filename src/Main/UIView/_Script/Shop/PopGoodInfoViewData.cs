/*
 * Links the goods-info popup to its skin and local asset ids through ViewAttribute, and all its
 * message methods are empty.
 */
using UnityEngine;
using FrameBase;


[ViewAttribute((int)UI_SkinID.UI_PopGoodInfoPanel, (int)UI_AssetLocalStoreID.Local_PopGoodInfoPanel)]
public class PopGoodInfoViewData : IMessageHandler, IUIData
    {
    public PopGoodInfoViewData()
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
