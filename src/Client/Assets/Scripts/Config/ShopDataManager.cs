/*
 * Holds shop rows parsed from JSON. GetShop copies them into a new array in table order.
 * GetShopGoodInfo packs a row's goods id and buy count as "goodsId|bugNum", or returns
 * string.Empty for an unknown id.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class ShopDataManager : FrameBase.Singleton<ShopDataManager>, IJsonData
{
    public List<Shop> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<Shop>>(text);
    }

    public Shop[] GetShop()
    {
        Shop[] shops = new Shop[mDatas.Count];
        for (int i = 0; i < mDatas.Count; i++)
        {
            shops[i] = mDatas[i];
        }
        return shops;
    }

    /// <summary>
    /// 购买道具数量
    /// </summary>
    /// <returns></returns>
    public string GetShopGoodInfo(string id)
    {
        int count = mDatas.Count;
        for (int i = 0; i < count; i++)
        {
            if (mDatas[i].id == id)
            {
                // Example: goodsId "G1" with bugNum 3 gives "G1|3".
                return mDatas[i].goodsId + "|" + mDatas[i].bugNum;
            }
        }
        return string.Empty;
    }
}
