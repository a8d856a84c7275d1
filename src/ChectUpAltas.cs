/*
 * Assigns an atlas and an icon sprite name to a UISprite, based on a dress type or a goods type.
 * The two "Edi" methods load every atlas synchronously through LoadResources and set the sprite
 * before they return. The other methods choose an atlas name and call NewLoadResourcesAsync with
 * the sprite and the item ID packed into an object array. When the load finishes, LoadUIAtals
 * (goods) or LoadUIDressAtals (dress) unpacks that array and sets the sprite. Goods icons are
 * named by GoodsDataManager.GetGoodsIcon and dress icons by DressDataManager.GetDressIcon. The
 * single shared object is created the first time Intance is read.
 */
using System;
using System.Text;
using UnityEngine;
using FrameBase;

public class ChectUpAltas
{
    /// <summary>
    /// Holds the one shared object; it stays null until Intance is first read.
    /// </summary>
    private static ChectUpAltas _instance;
    /// <summary>
    /// The constructor is private, so Intance is the only way to get an object.
    /// </summary>
    private ChectUpAltas()
    {
    }

    public static ChectUpAltas Intance
    {
        get
        {
            // The object is created on the first read and returned unchanged after that; no lock
            // is taken.
            if (_instance == null)
            {
                _instance = new ChectUpAltas();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Synchronous dress version: the sprite's atlas and name are set before the method returns.
    /// The default GoodSpriteNamesAtlas is always loaded first, then replaced for the two special
    /// types. A Wings or Rune type therefore loads two atlases, for example GoodSpriteNamesAtlas
    /// and then Q_WingsIcon for Wings. The sprite name comes from the dress tables, looked up by
    /// DressID.
    /// </summary>
    public void EdiGetDressTypeAltas(int DressType, string DressID, UISprite Spr)
    {
        // This default is kept for every DressType other than Wings and Rune.
        UIAtlas uiAltas = (SingletonExtendMono<ResourceManager>.Instance.LoadResources("GoodSpriteNamesAtlas", LoadType.Type_UIAtals, TextData.Asset_Prefab) as GameObject).GetComponent<UIAtlas>();
        switch (DressType)
        {
            case (int)DressData.Dress_types.Wings:
                uiAltas = (SingletonExtendMono<ResourceManager>.Instance.LoadResources("Q_WingsIcon", LoadType.Type_UIAtals, TextData.Asset_Prefab) as GameObject).GetComponent<UIAtlas>();
                break;
            case (int)DressData.Dress_types.Rune:
                uiAltas = (SingletonExtendMono<ResourceManager>.Instance.LoadResources("Q_RuneIcon", LoadType.Type_UIAtals, TextData.Asset_Prefab) as GameObject).GetComponent<UIAtlas>();
                break;
        }
        // The atlas is assigned first and then the icon name taken from DressDataManager.
        Spr.atlas = uiAltas;
        Spr.spriteName = Singleton<DressDataManager>.Instance.GetDressIcon(DressID);
    }

    /// <summary>
    /// Asynchronous dress version that reads the type from DressDataManager.GetDressIdType instead
    /// of taking it from the caller. The sprite does not change until LoadUIDressAtals runs. That
    /// callback reads index 0 of the array as the UISprite and index 1 as the ID, so the order
    /// inside the array must stay the same.
    /// </summary>
    public void GetDressTypeAltas(string DressID, UISprite Spr)
    {
        switch (Singleton<DressDataManager>.Instance.GetDressIdType(DressID))
        {
            case (int)DressData.Dress_types.Wings:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_WingsIcon", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIDressAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, DressID });
                break;
            case (int)DressData.Dress_types.Rune:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_RuneIcon", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIDressAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, DressID });
                break;
            // Any type other than Wings and Rune uses GoodSpriteNamesAtlas, but the name is still
            // resolved through the dress tables, because the callback is LoadUIDressAtals.
            default:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("GoodSpriteNamesAtlas", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIDressAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, DressID });
                break;
        }
    }

    /// <summary>
    /// Same atlas mapping as the overload above, but the caller supplies the dress type, so no type
    /// lookup is made.
    /// </summary>
    public void GetDressTypeAltas(int DressType, string itemID, UISprite Spr)
    {
        switch (DressType)
        {
            case (int)DressData.Dress_types.Wings:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_WingsIcon", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIDressAtals), TextData.Asset_Prefab,
            new object[] { Spr, itemID });
                break;
            case (int)DressData.Dress_types.Rune:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_RuneIcon", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIDressAtals), TextData.Asset_Prefab,
            new object[] { Spr, itemID });
                break;
            default:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("GoodSpriteNamesAtlas", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIDressAtals), TextData.Asset_Prefab,
            new object[] { Spr, itemID });
                break;
        }
    }

    /// <summary>
    /// Asynchronous goods version with a caller-given type; its parameter order is (type, sprite,
    /// ID). There is no default branch. goods_types_common and any type not listed start no load,
    /// and the sprite keeps its current atlas and name. Every load ends in LoadUIAtals, which
    /// resolves the name with GetGoodsIcon.
    /// </summary>
    public void GetGoodTypeAltas(int type, UISprite Spr, string ItemID)
    {
        switch (type)
        {
            case (int)GoodsData.Goods_types.goods_types_main:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("GoodSpriteNamesAtlas", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, ItemID });
                break;
            case (int)GoodsData.Goods_types.goods_types_main_equip:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_HeadFrame", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, ItemID });
                break;
            // Both debris types share the Q_SuiPian atlas.
            case (int)GoodsData.Goods_types.Goods_types_Debris_card:
            case (int)GoodsData.Goods_types.Goods_types_Debris_gift:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_SuiPian", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, ItemID });
                break;
            // Card, gift, exp-card and alchemy goods all share the Q_Common atlas.
            case (int)GoodsData.Goods_types.Goods_types_Card:
            case (int)GoodsData.Goods_types.Goods_types_Gift:
            case (int)GoodsData.Goods_types.Goods_types_exp_card:
            case (int)GoodsData.Goods_types.good_team_equip_alchemy:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Common", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, ItemID });
                break;
            case (int)GoodsData.Goods_types.Goods_types_Script:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_GameBox", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, ItemID });
                break;
            case (int)GoodsData.Goods_types.Goods_types_Upgrade:
            case (int)GoodsData.Goods_types.good_types_stone:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Material", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, ItemID });
                break;
            // Nothing is loaded here, so the sprite is left exactly as it was.
            case (int)GoodsData.Goods_types.goods_types_common: //普通道具跳过判断
                break;

            case (int)GoodsData.Goods_types.goods_types_runestone:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_RuneIcon", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, ItemID });
                break;
        }
    }

    /// <summary>
    /// Same goods mapping, but the type comes from GoodsDataManager.GetGoodsType(itemID). The main
    /// goods type also checks a sub type, so winged main goods get the wings atlas.
    /// </summary>
    public void GetGoodTypeAltas(string itemID, UISprite Spr)
    {
        switch (Singleton<GoodsDataManager>.Instance.GetGoodsType(itemID))
        {
            case (int)GoodsData.Goods_types.goods_types_main:
                // The goods sub type is compared with the dress enum's Wings value. A main item
                // whose sub type equals Wings loads Q_WingsIcon; any other sub type loads
                // GoodSpriteNamesAtlas.
                int itemgoodTypeid = Singleton<GoodsDataManager>.Instance.GetGoodSubType(itemID);
                if (itemgoodTypeid == (int)DressData.Dress_types.Wings)
                {
                    SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_WingsIcon", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, itemID });
                }
                else
                {
                    SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("GoodSpriteNamesAtlas", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                   new object[] { Spr, itemID });
                }

                break;
            case (int)GoodsData.Goods_types.goods_types_main_equip:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_HeadFrame", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, itemID });
                break;
            case (int)GoodsData.Goods_types.Goods_types_Debris_card:
            case (int)GoodsData.Goods_types.Goods_types_Debris_gift:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_SuiPian", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, itemID });
                break;
            case (int)GoodsData.Goods_types.Goods_types_Card:
            case (int)GoodsData.Goods_types.Goods_types_Gift:
            case (int)GoodsData.Goods_types.Goods_types_exp_card:
            case (int)GoodsData.Goods_types.good_team_equip_alchemy:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Common", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, itemID });
                break;
            case (int)GoodsData.Goods_types.Goods_types_Script:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_GameBox", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, itemID });
                break;
            case (int)GoodsData.Goods_types.Goods_types_Upgrade:
            case (int)GoodsData.Goods_types.good_types_stone:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Material", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, itemID });
                break;
            // As in the other asynchronous overload, common goods start no load and leave the
            // sprite unchanged.
            case (int)GoodsData.Goods_types.goods_types_common: //普通道具跳过判断
                break;

            case (int)GoodsData.Goods_types.goods_types_runestone:
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_RuneIcon", LoadType.Type_UIAtals, new ResourceManager.LoadResourceFinish(LoadUIAtals), TextData.Asset_Prefab,
                                                                                    new object[] { Spr, itemID });
                break;
        }
    }

    /// <summary>
    /// Synchronous goods version; it always assigns an atlas and an icon name before returning.
    /// Q_Common is loaded first and kept for card, gift, exp-card, alchemy and common goods, and
    /// for any type that is not listed. Every other branch loads a second atlas that replaces it.
    /// Example: a Goods_types_Script item loads Q_Common, then Q_GameBox, and the sprite ends up on
    /// Q_GameBox.
    /// </summary>
    public void EdiGetGoodTypeAltas(int type, string itemID, UISprite Spr)
    {
        UIAtlas uiAltas = (SingletonExtendMono<ResourceManager>.Instance.LoadResources("Q_Common", LoadType.Type_UIAtals, TextData.Asset_Prefab) as GameObject).GetComponent<UIAtlas>();
        switch (type)
        {
            case (int)GoodsData.Goods_types.goods_types_main:
                // Main goods use the same sub-type check as the ID-based asynchronous overload:
                // Wings picks Q_WingsIcon and anything else picks GoodSpriteNamesAtlas.
                int itemgoodTypeid = Singleton<GoodsDataManager>.Instance.GetGoodSubType(itemID);
                if (itemgoodTypeid == (int)DressData.Dress_types.Wings)
                {
                    uiAltas = (SingletonExtendMono<ResourceManager>.Instance.LoadResources("Q_WingsIcon", LoadType.Type_UIAtals, TextData.Asset_Prefab) as GameObject).GetComponent<UIAtlas>();
                }
                else
                    uiAltas = (SingletonExtendMono<ResourceManager>.Instance.LoadResources("GoodSpriteNamesAtlas", LoadType.Type_UIAtals, TextData.Asset_Prefab) as GameObject).GetComponent<UIAtlas>();
                break;
            case (int)GoodsData.Goods_types.goods_types_main_equip:
                uiAltas = (SingletonExtendMono<ResourceManager>.Instance.LoadResources("Q_HeadFrame", LoadType.Type_UIAtals, TextData.Asset_Prefab) as GameObject).GetComponent<UIAtlas>();
                break;
            case (int)GoodsData.Goods_types.Goods_types_Debris_card:
            case (int)GoodsData.Goods_types.Goods_types_Debris_gift:
                uiAltas = (SingletonExtendMono<ResourceManager>.Instance.LoadResources("Q_SuiPian", LoadType.Type_UIAtals, TextData.Asset_Prefab) as GameObject).GetComponent<UIAtlas>();
                break;
            case (int)GoodsData.Goods_types.Goods_types_Card:
            case (int)GoodsData.Goods_types.Goods_types_Gift:
            case (int)GoodsData.Goods_types.Goods_types_exp_card:
            case (int)GoodsData.Goods_types.good_team_equip_alchemy:
                // These types keep the Q_Common atlas loaded at the top of the method.
                break;
            case (int)GoodsData.Goods_types.Goods_types_Script:
                uiAltas = (SingletonExtendMono<ResourceManager>.Instance.LoadResources("Q_GameBox", LoadType.Type_UIAtals, TextData.Asset_Prefab) as GameObject).GetComponent<UIAtlas>();
                break;
            case (int)GoodsData.Goods_types.Goods_types_Upgrade:
            case (int)GoodsData.Goods_types.good_types_stone:
                uiAltas = (SingletonExtendMono<ResourceManager>.Instance.LoadResources("Q_Material", LoadType.Type_UIAtals, TextData.Asset_Prefab) as GameObject).GetComponent<UIAtlas>();
                break;

            // Unlike the asynchronous versions, common goods still end with Q_Common and a
            // GetGoodsIcon name assigned below.
            case (int)GoodsData.Goods_types.goods_types_common: //普通道具跳过判断
                break;

            case (int)GoodsData.Goods_types.goods_types_runestone:
                uiAltas = (SingletonExtendMono<ResourceManager>.Instance.LoadResources("Q_RuneIcon", LoadType.Type_UIAtals, TextData.Asset_Prefab) as GameObject).GetComponent<UIAtlas>();
                break;
        }
        // Every path reaches this point, so the sprite is always updated, even for types that are
        // not listed.
        Spr.atlas = uiAltas;
        Spr.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(itemID);
    }

    /// <summary>
    /// Completion callback shared by all the asynchronous goods loads. obj is the loaded atlas
    /// prefab, whose UIAtlas component becomes the sprite's atlas. data must be { UISprite, item ID
    /// }, in that order, exactly as the requesting methods build it.
    /// </summary>
    private void LoadUIAtals(UnityEngine.Object obj, params object[] data)
    {
        UISprite ui = data[0] as UISprite;
        // Despite its name, this holds the item ID; it becomes a sprite name only through
        // GetGoodsIcon two lines below.
        string spriteName = data[1].ToString();
        UIAtlas atals = (obj as GameObject).GetComponent<UIAtlas>();
        ui.atlas = atals;
        ui.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(spriteName);
    }

    /// <summary>
    /// Dress counterpart of LoadUIAtals with the same { UISprite, ID } contract; only the icon
    /// lookup differs, since it uses DressDataManager.GetDressIcon.
    /// </summary>
    private void LoadUIDressAtals(UnityEngine.Object obj, params object[] data)
    {
        UISprite ui = data[0] as UISprite;
        string spriteName = data[1].ToString();
        UIAtlas atals = (obj as GameObject).GetComponent<UIAtlas>();
        ui.atlas = atals;
        ui.spriteName = Singleton<DressDataManager>.Instance.GetDressIcon(spriteName);
    }
}
