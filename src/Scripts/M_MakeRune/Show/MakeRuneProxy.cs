/*
 * Runs the rune crafting book. Five Dress lists for levels 1 to 5 are loaded once, and 16 left and
 * 16 right cell proxies are built over fixed view items. PageNum 0, 1 or 2 picks the grades shown:
 * 1 and 2, then 3 and 4, then 5 on the left alone. SetPagNum fills the cells, closes the unused
 * ones and plays a page-turn effect. That effect loads asynchronously, so FLeft and FRight stay
 * null until LoadEffect2 runs, and turns made before then only log. A turn hides the opposite
 * column and schedules CloseF after 0.3 s to restore it. OnOpen resets to page 0 and subscribes to
 * currency updates.
 */
using FrameBase;
using UnityEngine;
using System.Collections.Generic;

public class MakeRuneProxy : FrameBase.BaseViewProxy
{
    private MakeRuneView mMakeRuneView;
    private List<Dress> Grade1;
    private List<Dress> Grade2;
    private List<Dress> Grade3;
    private List<Dress> Grade4;
    private List<Dress> Grade5;
    /// <summary>
    /// Sixteen slots per column, one for each view item; a grade list longer than 16 is never
    /// shown, and its column is left as it was.
    /// </summary>
    private MakeRunePropertyPresProxy[] mLeftpres = new MakeRunePropertyPresProxy[16];
    private MakeRunePropertyPresProxy[] mRightpres = new MakeRunePropertyPresProxy[16];
    /// <summary>
    /// Only the two arrow handlers change it, and they keep it within 0 to 2; OnOpen puts it back
    /// to 0.
    /// </summary>
    private int PageNum = 0;                                //0,1,2代表当前页    
    private string FName = "Object003";
    private Transform FLeft;
    private Transform FRight;
    /// <summary>
    /// Child names looked up inside the instantiated page-turn effect to get FLeft and FRight.
    /// </summary>
    private string FLName1 = "FANYE";
    private string FRName1 = "FANYE (1)";
    /// <summary>
    /// Cleared when a page turn starts and set again by CloseF when the turn effect ends.
    /// </summary>
    private bool CanFY;
    public MakeRuneProxy()
    {
    }

    public override void OnInit(UnityEngine.GameObject obj)
    {
        mView = new MakeRuneView(obj);
        mMakeRuneView = mView as MakeRuneView;
        UIEventListener.Get(mMakeRuneView._liftbtn.gameObject).onClick += OnClickLift;
        UIEventListener.Get(mMakeRuneView._rightbtn.gameObject).onClick += OnClickRight;

       // Each level is queried once here; SetPagNum reads these same lists on every page change.
       Grade1 = Singleton<DressDataManager>.Instance.GetRuneByLv(1);
       Grade2 = Singleton<DressDataManager>.Instance.GetRuneByLv(2);
       Grade3 = Singleton<DressDataManager>.Instance.GetRuneByLv(3);
       Grade4 = Singleton<DressDataManager>.Instance.GetRuneByLv(4);
       Grade5 = Singleton<DressDataManager>.Instance.GetRuneByLv(5);

       // The index passed is the array slot; each OninitItem call also opens the new cell, which
       // registers its event listener.
       OninitItem(true,mMakeRuneView._RItem0, 0);
       OninitItem(true, mMakeRuneView._RItem1, 1);
       OninitItem(true, mMakeRuneView._RItem2, 2);
       OninitItem(true, mMakeRuneView._RItem3, 3);
       OninitItem(true, mMakeRuneView._RItem4, 4);
       OninitItem(true, mMakeRuneView._RItem5, 5);
       OninitItem(true, mMakeRuneView._RItem6, 6);
       OninitItem(true, mMakeRuneView._RItem7, 7);
       OninitItem(true, mMakeRuneView._RItem8, 8);
       OninitItem(true, mMakeRuneView._RItem9, 9);
       OninitItem(true, mMakeRuneView._RItem10, 10);
       OninitItem(true, mMakeRuneView._RItem11, 11);
       OninitItem(true, mMakeRuneView._RItem12, 12);
       OninitItem(true, mMakeRuneView._RItem13, 13);
       OninitItem(true, mMakeRuneView._RItem14, 14);
       OninitItem(true, mMakeRuneView._RItem15, 15); 
     
       OninitItem(false, mMakeRuneView._lItem0, 0);
       OninitItem(false, mMakeRuneView._lItem1, 1); 
       OninitItem(false, mMakeRuneView._lItem2, 2); 
       OninitItem(false, mMakeRuneView._lItem3, 3); 
       OninitItem(false, mMakeRuneView._lItem4, 4);
       OninitItem(false, mMakeRuneView._lItem5, 5); 
       OninitItem(false, mMakeRuneView._lItem6, 6);
       OninitItem(false, mMakeRuneView._lItem7, 7); 
       OninitItem(false, mMakeRuneView._lItem8, 8); 
       OninitItem(false, mMakeRuneView._lItem9, 9);
       OninitItem(false, mMakeRuneView._lItem10, 10); 
       OninitItem(false, mMakeRuneView._lItem11, 11); 
       OninitItem(false, mMakeRuneView._lItem12, 12);
       OninitItem(false, mMakeRuneView._lItem13, 13); 
       OninitItem(false, mMakeRuneView._lItem14, 14); 
       OninitItem(false, mMakeRuneView._lItem15, 15);


       // The effect loads asynchronously; the trailing arguments reach LoadEffect2 as data[0] (the
       // parent transform), data[1] (_RItem0) and data[2] (1).
       SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect037", LoadType.Type_UnFightEffect, LoadEffect2, TextData.Asset_Prefab,mMakeRuneView._EffectBG.transform,mMakeRuneView._RItem0,1);
       mMakeRuneView._add.SetActive(false);
       // Opening here shows page 0 right away; a page-0 call with isRight left true plays no
       // effect, so FLeft and FRight still being null does no harm.
       OnOpen();

    }
    /// <summary>
    /// The effect is parented under _EffectBG at the origin with scale 10.1 and both turn children
    /// hidden. If either child name is missing, Find returns null and SetActive throws
    /// NullReferenceException.
    /// </summary>
    private void LoadEffect2(UnityEngine.Object obj, params object[] data)
    {
        Transform BgTran = data[0] as Transform;
        GameObject eff = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform Eff = eff.transform;
        Eff.SetParent(BgTran.transform);
        Eff.localPosition = CommonUtil.V3Zero;
        Eff.localScale = new Vector3(10.1f, 10.1f, 10.1f);
        GameObject itemgo = (GameObject)data[1];
        int type = (int)data[2];
        FLeft = Eff.Find(FLName1);
        FRight = Eff.Find(FRName1);
        FLeft.gameObject.SetActive(false);
        FRight.gameObject.SetActive(false);

    }
    /// <summary>
    /// The sound plays even on page 0, where nothing else happens; from pages 1 and 2 it steps back
    /// and passes isRight false, so the left-turn effect plays.
    /// </summary>
    private void OnClickLift(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayAudio("RunePage");
        if (PageNum == 0)
        {
            return;
        }
        else if (PageNum == 1)
        {
            PageNum--;
            SetPagNum(PageNum, false);
            CanFY = false;
        }
        else if (PageNum == 2)
        {
            PageNum--;
            SetPagNum(PageNum, false);
            CanFY = false;
        }
           
    }
    /// <summary>
    /// The mirror of OnClickLift: from pages 0 and 1 it steps forward with isRight left true, and
    /// on page 2 it only plays the sound.
    /// </summary>
    private void OnClickRight(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayAudio("RunePage");
        if (PageNum == 0)
        {
            PageNum++;
            SetPagNum(PageNum);
            CanFY = false;
        }
        else if (PageNum == 1)
        {
            PageNum++;
            SetPagNum(PageNum);
            CanFY = false;
        }
        else if (PageNum == 2)
        {
            return;
        }            
    }
    /// <summary>
    /// isright picks the array to fill; index must be 0 to 15 or the store throws
    /// IndexOutOfRangeException.
    /// </summary>
    private void OninitItem(bool isright,GameObject go, int index)
    {
      MakeRunePropertyPresProxy ui = new MakeRunePropertyPresProxy();
      ui.OnInit(go);     
      if (isright)
      {
          mRightpres[index] = ui; 
      }
      else
      {
          mLeftpres[index] = ui; 
      }

    }
    /// <summary>
    /// Unregisters itself from the timer first, then hides both turn children. The right column
    /// stays hidden on page 2 because that page has no right grade; the left column is always
    /// restored.
    /// </summary>
    private void CloseF()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseF);
        FRight.gameObject.SetActive(false);
        FLeft.gameObject.SetActive(false);
        if (PageNum == 2)
        {
            mMakeRuneView._rightlab.gameObject.SetActive(false);
            mMakeRuneView._rightSv.gameObject.SetActive(false);
        }
        else
        {
            mMakeRuneView._rightlab.gameObject.SetActive(true);
            mMakeRuneView._rightSv.gameObject.SetActive(true);

        }
        mMakeRuneView._liftlab.gameObject.SetActive(true);
        mMakeRuneView._liftSv.gameObject.SetActive(true);
        CanFY = true;
    }
    /// <summary>
    /// Example: the right arrow from page 0 calls this with 1. The left column gets Grade3 and the
    /// right gets Grade4, then FRight is shown and the left column is hidden until CloseF runs 0.3
    /// s later.
    /// </summary>
    private void SetPagNum(int num,bool isRight=true)
    {
        if (num == 0)
        {
            mMakeRuneView._liftbtn.spriteName = TextData.MakeRuneLeftFalse;
            mMakeRuneView._rightbtn.spriteName = TextData.MakeRuneRightTrue;
            mMakeRuneView._liftlab.text = "1级";
            mMakeRuneView._rightlab.text = "2级";
            mMakeRuneView._rightlab.gameObject.SetActive(true);
            mMakeRuneView._rightSv.gameObject.SetActive(true);
            if (Grade1.Count > mLeftpres.Length)
            {
                Debug.Log("需要补充Pres");
            }
            else
            {
                // Each cell is opened before SetData so its listener is active; cells past the
                // list count are closed below.
                for (int i = 0; i < Grade1.Count; i++)
                {
                    mLeftpres[i].OnOpen();
                    mLeftpres[i].SetData(Grade1[i]);
                } 

                for (int i = Grade1.Count; i < mLeftpres.Length; i++)
                {
                    mLeftpres[i].OnClose();
                }
                

            }
            if (Grade2.Count > mRightpres.Length)
            {
                Debug.Log("需要补充Pres");
            }
            else
            {
                for (int i = 0; i < Grade2.Count; i++)
                {            
                    mRightpres[i].OnOpen();
                    mRightpres[i].SetData(Grade2[i]);
                } 

                for (int i = Grade2.Count; i < mRightpres.Length; i++)
                {
                    mRightpres[i].OnClose();
                }


            }
            // The set of active cells has changed, so each scroll view is reset to its start and
            // its grid is flagged to re-lay out.
            mMakeRuneView._rightSv.ResetPosition();
            mMakeRuneView._rightgrid.repositionNow = true;
            mMakeRuneView._liftSv.ResetPosition();
            mMakeRuneView._liftgrid.repositionNow = true;
        } 
        else if(num==1)
        {
            mMakeRuneView._liftbtn.spriteName = TextData.MakeRuneLeftTrue;
            mMakeRuneView._rightbtn.spriteName = TextData.MakeRuneRightTrue;
            mMakeRuneView._liftlab.text = "3级";
            mMakeRuneView._rightlab.text = "4级";
            mMakeRuneView._rightlab.gameObject.SetActive(true);
            mMakeRuneView._rightSv.gameObject.SetActive(true);
            if (Grade3.Count > mLeftpres.Length)
            {
                Debug.Log("需要补充Pres");
            }
            else
            {
                for (int i = 0; i < Grade3.Count; i++)
                {
                    mLeftpres[i].OnOpen();
                    mLeftpres[i].SetData(Grade3[i]);
                }  

                for (int i = Grade3.Count; i < mLeftpres.Length; i++)
                {
                    mLeftpres[i].OnClose();
                }
                
               
            }
            if (Grade4.Count > mRightpres.Length)
            {
                Debug.Log("需要补充Pres");
            }
            else
            {
                for (int i = 0; i < Grade4.Count; i++)
                {
                    mRightpres[i].OnOpen();
                    mRightpres[i].SetData(Grade4[i]);
                }   

                for (int i = Grade4.Count; i < mRightpres.Length; i++)
                {
                    mRightpres[i].OnClose();
                }
                

            }
            mMakeRuneView._rightSv.ResetPosition();
            mMakeRuneView._rightgrid.repositionNow = true;
            mMakeRuneView._liftSv.ResetPosition();
            mMakeRuneView._liftgrid.repositionNow = true;
        }
        else if (num == 2)
        {
            mMakeRuneView._liftbtn.spriteName = TextData.MakeRuneLeftTrue;
            mMakeRuneView._rightbtn.spriteName = TextData.MakeRuneRightFalse;
            mMakeRuneView._liftlab.text = "5级";
            // Page 2 has no right grade, so the right column is hidden and its cells keep their
            // previous data.
            mMakeRuneView._rightlab.gameObject.SetActive(false);
            mMakeRuneView._rightSv.gameObject.SetActive(false);
            if (Grade5.Count > mLeftpres.Length)
            {
                Debug.Log("需要补充Pres");
            }
            else
            {
                for (int i = 0; i < Grade5.Count; i++)
                {
                    mLeftpres[i].OnOpen();
                    mLeftpres[i].SetData(Grade5[i]);
                }

                for (int i = Grade5.Count; i < mLeftpres.Length; i++)
                {
                    mLeftpres[i].OnClose();
                }
                
            }
            mMakeRuneView._liftSv.ResetPosition();
            mMakeRuneView._liftgrid.repositionNow = true;
        }
        else
        {
            // Only 0, 1 and 2 fill columns; any other value logs, and the effect code below still
            // runs.
            Debug.LogError("页数超出" + num); 
        } 
        // Right turns play an effect only on arriving at pages 1 and 2, and left turns only at
        // pages 0 and 1.
        if (isRight)
        {

            if (num == 1)
            {
                if (FRight == null)
                {
                    Debug.Log("没加载出来");
                }
                else
                {
                    FRight.gameObject.SetActive(true);
                    mMakeRuneView._liftlab.gameObject.SetActive(false);
                    mMakeRuneView._liftSv.gameObject.SetActive(false);
                    // The 0.3 s delay is how long the turn child stays visible before CloseF
                    // restores the columns.
                    SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.3f, CloseF);

                }
            }
            else if (num == 2)
            {
                if (FRight == null)
                {
                    Debug.Log("没加载出来");
                }
                else
                {
                    FRight.gameObject.SetActive(true);
                    mMakeRuneView._liftlab.gameObject.SetActive(false);
                    mMakeRuneView._liftSv.gameObject.SetActive(false);
                    SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.3f, CloseF);

                }
            } 
        }
        else
        {
            if (num == 0)
            {
                if (FLeft == null)
                {
                    Debug.Log("没加载出来");
                }
                else
                {
                    FLeft.gameObject.SetActive(true);
                    mMakeRuneView._rightlab.gameObject.SetActive(false);
                    mMakeRuneView._rightSv.gameObject.SetActive(false);
                    SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.3f, CloseF);

                }
            }
            else if (num == 1)
            {
                if (FLeft == null)
                {
                    Debug.Log("没加载出来");
                }
                else
                {
                    FLeft.gameObject.SetActive(true);
                    mMakeRuneView._rightlab.gameObject.SetActive(false);
                    mMakeRuneView._rightSv.gameObject.SetActive(false);
                    SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.3f, CloseF);

                }
            }
        }
    }

    public override void OnOpen()
    {
        PageNum = 0;
        // ShowNumText formats the player's Essence value for the label.
        mMakeRuneView._spnum.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Essence);
        SetPagNum(PageNum);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond1);
        base.OnOpen();
    }

    /// <summary>
    /// Any Action_UpdateMoneyDiamond event refreshes the essence label, whatever its payload.
    /// </summary>
    private void UpdateMoneyDiamond1(object obj)
    {
        mMakeRuneView._spnum.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Essence);
    }

    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond1);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose unsubscribes first. Each of the 32 cells is then destroyed, which also removes
        // its own listener, before the arrays and the view are cleared.
        OnClose();
        for (int i = mLeftpres.Length, j = 0; j < i; j++)
        {
            mLeftpres[j].OnDestroy();
            mLeftpres[j] = null;
        }
        mLeftpres = null;
        for (int i = mRightpres.Length, j = 0; j < i; j++)
        {
            mRightpres[j].OnDestroy();
            mRightpres[j] = null;
        }
        mRightpres = null;
        base.OnDestroy();
        mMakeRuneView = null;
    }

    
}
