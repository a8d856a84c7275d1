/*
 * Holds notice rows (id, title, content, time, type) parsed from JSON by InitData; the list is
 * exposed directly and has no lookup methods.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class NoticeItem
{
    public string id;
    public string Content;
    public string Title;
    public string Time;
    public float Type;
}
public class SendNoticeManager : FrameBase.Singleton<SendNoticeManager>, IJsonData
{
    public List<NoticeItem> mDatas;

    public void InitData(string text)
    {
        mDatas = JsonMapper.ToObject<List<NoticeItem>>(text);
    }
}
