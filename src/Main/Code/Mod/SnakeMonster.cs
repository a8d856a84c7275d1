/*
 * Extends the player snake with a meta id and HP values. Setting the id also looks up hpMax from
 * MonsterManager. An HP attribute update is stored in hp and sent to the UI proxy, and every other
 * attribute type is passed to the base class.
 */
using UnityEngine;
using Protocol;
using FrameBase;

public class SnakeMonster : SnakePlayer
{
    public string metaID;
    public int hp;
    public int hpMax;

    public SnakeMonster()
    {

    }

    public string GetMetaID()
    {
        return metaID;
    }
    public void SetMetaID(string id)
    {
        metaID = id;
        // hpMax is refreshed only here, so it stays at its old value until an id is set.
        hpMax = Singleton<MonsterManager>.Instance.GetMaxHpById(metaID);
    }


    public override void UpdateAttribute(PsAttributeInfo info)
    {
        if(info.type == PsAttributeType.ATTR_HP)
        {
            hp = (int)info.value;
            mUIProxy.SetHp(hp);
        }
        else
        {
            base.UpdateAttribute(info);   
        }
    }


    public void Relive()
    {
        mSnakeMesh.OnReLive();
    }




}
