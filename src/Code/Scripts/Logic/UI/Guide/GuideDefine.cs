/*
 * Keeps tutorial progress per GuideType in a static map from type number to step, where -1 marks a
 * finished guide. SetGuideData loads the map from a server string, and SetGuideRecode changes one
 * entry and sends the whole map back. OpenGuide turns stored progress into a resume step before
 * showing the guide popup. sReadlyRun and sReadlyStep carry the chosen guide and step to
 * GuideLoadOver, which runs once the popup has loaded.
 */
using FrameBase;
using System.Collections.Generic;
using System.Text;

public class GuideDefine
{
    public static int sReadlyStep = 0;

    public static void SetGuideData(string data)
    {
        // The map is cleared first, so null or empty data leaves no progress at all.
        mGuideData.Clear();

        if (data == null || data.Length == 0)
        {
            return;
        }

        string[] guideDataArr = data.Split(';');
        for (int i = 0; i < guideDataArr.Length; ++i)
        {
            if (guideDataArr[i].Length > 0)
            {
                // Entries have the form "key|step", so "3|7" stores step 7 for type 3. A repeated
                // key keeps its last value.
                string[] temp = guideDataArr[i].Split('|');
                int k = int.Parse(temp[0]);
                if (mGuideData.ContainsKey(k))
                {
                    mGuideData[k] = int.Parse(temp[1]);
                }
                else
                {
                    mGuideData.Add(int.Parse(temp[0]), int.Parse(temp[1]));
                }
            }
        }
    }

    public static void SetGuideRecode(GuideType guideType, int step)
    {
        if (mGuideData.ContainsKey((int)guideType))
        {
            mGuideData[(int)guideType] = step;
        }
        else
        {
            mGuideData.Add((int)guideType, step);
        }
        // Finishing a guide also resets sReadlyRun to None.
        if (step == -1)// delete
        {
            sReadlyRun = GuideType.None;
        }

        // Serialises the map back into the same "key|step;" form in dictionary enumeration order,
        // so {2: -1, 5: 3} becomes "2|-1;5|3;". Key 0 is never sent.
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, int> kvp in mGuideData)
        {
            if (kvp.Key == 0)
            {
                continue;
            }
            sb.Append(kvp.Key);
            sb.Append("|");
            sb.Append(kvp.Value);
            sb.Append(";");
        }
        Singleton<NetMessageSendManager>.Instance.SendGuide(sb.ToString());
    }

    public static bool CheckGuideIsDone(GuideType guideType)
    {
        if (mGuideData.ContainsKey((int)guideType) && mGuideData[(int)guideType] == -1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unknown types give 0, the same as a guide stored at step 0.
    /// </summary>
    public static int GetGuideStep(GuideType guideType)
    {
        if (mGuideData.ContainsKey((int)guideType))
        {
            return mGuideData[(int)guideType];
        }
        return 0;
    }

    public static Dictionary<int, int> mGuideData = new Dictionary<int, int>();
    public static GuideType sReadlyRun = GuideType.None;

    public static void OpenGuide(GuideType guideType)
    {
        if (mGuideData.ContainsKey((int)guideType))
        {
            int step = mGuideData[(int)guideType];
            if (step == -1)
            {
                return;
            }
            sReadlyRun = guideType;
            // Saved progress resumes at fixed checkpoints rather than the exact step. For OpenBox,
            // 17 or more goes to 19. From 9 to 16 it goes to 13 if DressList holds an item,
            // otherwise to 5. Below 9 it goes to 5, so a stored 10 with an empty DressList resumes
            // at 5.
            if (step > 0)
            {
                if (guideType == GuideType.OpenBox)
                {
                    if (step >= 17)
                    {
                        step = 19;
                    }
                    else if (step >= 9)
                    {
                        if (GlobalBagManager.DressList.Count >= 1)
                        {
                            step = 13;
                        }
                        else
                        {
                            step = 5;
                        }
                    }
                    else
                    {
                        step = 5;
                    }
                }
                else if (guideType == GuideType.OpenCJRune)
                {
                    // For OpenCJRune, 11 or more is recorded as done and nothing is shown. From 3
                    // to 10 it resumes at 8 when BagRune holds a rune, otherwise at 1. Lower steps
                    // resume at 1.
                    if (step >= 11)//任务界面
                    {
                        step = -1;
                        SetGuideRecode(guideType, -1);
                        return;
                    }
                    else if (step >= 3)// 械武界面
                    {
                        if (GlobalBagManager.BagRune.Count >= 1)
                        {
                            step = 8;
                        }
                        else
                        {
                            step = 1;
                        }
                    }
                    else//商城界面
                    {
                        step = 1;
                    }
                }
                else if (guideType == GuideType.TimeLimitGuide
                    || guideType == GuideType.MatchGuide)
                {
                    step = 0;
                }
                else
                {
                    // Any other type with saved progress is marked finished and is never reopened.
                    step = -1;
                    SetGuideRecode(guideType, -1);
                    return;
                }
            }
            sReadlyStep = step;
            // An existing GuideProxy is reused directly. Otherwise the popup is shown, and
            // GuideLoadOver opens the guide after loading, reading the statics set above.
            if (GuideProxy.Instance == null)
            {
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<GuideProxy>(UI_SkinID.UI_Guide, GuideLoadOver);
            }
            else
            {
                GuideProxy.Instance.OpenGuide(sReadlyRun, sReadlyStep);
            }
        }
        else// first open
        {
            // A type with no entry starts at step 0 and gets no entry until SetGuideRecode is
            // called.
            sReadlyRun = guideType;
            sReadlyStep = 0;
            if (GuideProxy.Instance == null)
            {
                SingletonExtendMono<UIManager>.Instance.ShowPopUI<GuideProxy>(UI_SkinID.UI_Guide, GuideLoadOver);
            }
            else
            {
                GuideProxy.Instance.OpenGuide(sReadlyRun, sReadlyStep);
            }
        }
    }

    public static void GuideLoadOver(FrameBase.UIInfo info)
    {
        GuideProxy proxy = info.m_ViewBaseProxy as GuideProxy;

        proxy.OpenGuide(sReadlyRun, sReadlyStep);

        // For OpenCJRune, the main menu is also asked to run CheckGuide2 when that menu exists.
        if (MenuViewProxy.Instance != null && sReadlyRun == GuideType.OpenCJRune)
        {
            MenuViewProxy.Instance.CheckGuide2();
        }
    }
}
