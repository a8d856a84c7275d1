/*
 * Holds recharge packages loaded from JSON, each with an rmb price, a diamond amount and two
 * extra-gift columns. Getters look a package up by id and return 0 or null when it is missing.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

/// <summary>
/// One recharge package row. Numeric columns come in as floats.
/// </summary>
[System.Serializable]
public class Charge
{
    public string id;

    public float rmb;

    public float diamond;

    public float firstExtraGift;

    public float extraGift;

    public float recommend;

    public string icon;
}

public class ChargeManager : Singleton<ChargeManager>, IJsonData
{
    public List<Charge> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<Charge>>(text);
    }

    public Charge[] GetAllCharge()
    {
        // Returns a new array that holds the same Charge objects. Changing an element's fields
        // changes the manager's data, but replacing an array slot does not.
        Charge[] Charge = new Charge[mDatas.Count];
        for (int i = 0; i < mDatas.Count; i++)
        {
            Charge[i] = mDatas[i];
        }

        return Charge;
    }

    public float GetDiamond(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].diamond;
            }
        }

        // A return of 0 cannot be told apart from a package whose diamond column is 0.
        return 0.0f;
    }
    public float GetExtra(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i].extraGift;
            }
        }

        return 0.0f;
    }
    public float GetFirstExtra(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                // Reads firstExtraGift, a separate column from the extraGift that GetExtra reads.
                return mDatas[i].firstExtraGift;
            }
        }

        return 0.0f;
    }

    public Charge GetCharge(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (id == mDatas[i].id)
            {
                return mDatas[i];
            }
        }

        return null;
    }

}
