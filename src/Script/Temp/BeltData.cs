/*
 * Maps a numeric score to a row of a belt table loaded from JSON, where each row covers an
 * inclusive score band from low to up. InitData fills mDatas and must run before any lookup, since
 * every method scans that list from the start. Most methods find the band that holds a number and
 * return one of its fields, each with its own fallback when nothing matches. GetGradeUpDown chains
 * GetGrade into the id-based lookups.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

public class BeltManager : Singleton<BeltManager>, IJsonData
{
    public List<Belt> mDatas;
    public void InitData(string text)
    {
        // Replaces the whole table. Rows keep their JSON order, and that order decides which band
        // wins when bands overlap.
        mDatas = JsonMapper.ToObject<List<Belt>>(text);
    }

    public Belt GetBelt(int score) {

        // Returns the first band whose range holds the score, with both ends included, so a score
        // equal to up still belongs to that band. Returns null when no band holds it.
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (score >= mDatas[i].low && score <= mDatas[i].up)
            {
                return mDatas[i];
            }
        }

        return null;
    
    }

    public string GetGrade(int number)
    {
        string id = string.Empty;
        // The loop does not stop at a match, so with overlapping bands the last matching row's id
        // is returned, unlike GetBelt, which returns the first.
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (number >= mDatas[i].low && number <= mDatas[i].up)
            {
                 id = mDatas[i].id;
            }
        }

        return id;
    }

    public float GetGradeUP(string id)
    {

        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].up;
            }
        }

        return 0.0f;
    }

    public float GetGradeUP(int score)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (score >= mDatas[i].low && score <= mDatas[i].up)
            {

                return mDatas[i].up;
            }
        }
        return 0.0f;
    }

    public float GetGradeLow(int score)
    {

        for (int i = 0; i < mDatas.Count; i++)
        {
            if (score >= mDatas[i].low && score <= mDatas[i].up)
            {

                return mDatas[i].low;
            }
        }

        return 0.0f;

    }
    public float GetGradeLow(string id)
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].low;
            }
        }

        return 0.0f;
    }

    public float GetGradeUpDown(int number)
    {

        // Gives the width of the band the number falls in: with low 100 and up 199 the result is
        // 99.0. Both ends are inclusive, so this is one less than the count of scores in the band.
        return (GetGradeUP(GetGrade(number))- GetGradeLow(GetGrade(number)));

    }

    public int GetGradeLevel(int number)
    {
        // Zero and negative numbers are reported as -1 before any band is checked. A positive
        // number outside every band gives 0.
        if (number <= 0)
        {
            return -1;
        }
        int level = 0;
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (number >= mDatas[i].low && number <= mDatas[i].up)
            {
                return (int)mDatas[i].level;
            }
        }

        return level;

    }

    public int GetGradeID(int number)
    {

        if (number <= 0)
        {
            return 1;
        }

        for (int i = 0; i < mDatas.Count; i++)
        {
            if (number >= mDatas[i].low && number <= mDatas[i].up)
            {
                // int.Parse throws a FormatException if the matching row's id is not an integer
                // string.
                return int.Parse(mDatas[i].id);
            }
        }
        return 1;

    }

    public string GetGradeName(int number)
    {
        string name = string.Empty;

        if (number <= 0)
        {
            // Zero or below falls back to the first row's name, which throws if the table is
            // empty. Later matches overwrite earlier ones, so the last matching band's name wins.
            return mDatas[0].name;
        }   


        for (int i = 0; i < mDatas.Count; i++)
        {
            if (number >= mDatas[i].low && number <= mDatas[i].up)
            {
                name = mDatas[i].name;
            }
        }

        return name;
    }

    public string GetGradeRank(int number) {
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (number >= mDatas[i].low && number <= mDatas[i].up)
            {
                // Only levels 1, 2 and 3 map to a text. A matching band with any other level lets
                // the scan go on, and the result is empty if nothing else matches.
                if (mDatas[i].level == 1) { return TextData.GetGradeNumSpr1; }
                if (mDatas[i].level == 2) { return TextData.GetGradeNumSpr2; }
                if (mDatas[i].level == 3) { return TextData.GetGradeNumSpr3; }
                
            }
        }
        return string.Empty;
    }


    public string GetGradeIcon(int number)
    {

        if (number <= 0)
        {
            // Uses the same first-row fallback as GetGradeName, but here the first matching band
            // wins.
            return mDatas[0].icon;
        }   


        for (int i = 0; i < mDatas.Count; i++)
        {
            if (number >= mDatas[i].low && number <= mDatas[i].up)
            {
                return mDatas[i].icon;
            }
        }
        return string.Empty;
    }

}
