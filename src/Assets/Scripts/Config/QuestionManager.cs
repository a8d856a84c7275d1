/*
 * InitData parses the science questionnaire table into QuestionBook rows. GetQuesData returns that
 * same list rather than a copy, and returns null before InitData has run.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;
using LitJson;

#region Class
/// <summary>
/// Answer options sit in ten fixed fields, selection1 to selection10, rather than in a list.
/// </summary>
[System.Serializable]
public class QuestionBook
{
	public string    id;
	public float     type;                  //图标ID
	public string    des;                   //描叙
    public string selection1;				 //选项
	public string selection2;
	public string selection3;
	public string selection4;
	public string selection5;
	public string selection6;
	public string selection7;
	public string selection8;
	public string selection9;
	public string selection10;
}
#endregion

public class QuestionManager : Singleton<QuestionManager>, IJsonData
{
	public List<QuestionBook>     mDatas;      //科普问卷奖励配置表


	public  void InitData( string text )
	{
        mDatas = JsonMapper.ToObject<List<QuestionBook>>(text);
	}
    public List<QuestionBook> GetQuesData()
    {
        return mDatas;
    }
}
