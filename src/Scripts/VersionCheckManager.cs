// Version check before login: asks the version service (GameConfig.versionUrl, GET with "?version=<current version>"),
// downloads the files of an update under CommonUtil.AssetsPath, then loads the config tables.
// Reply: { "version": "v1.1.11", "restart": false, "files": [ { "name": "Assetbundle/datas.assetbundle", "url": "http://..." } ] }
// No files (or no answer) means no update. Reports Action_ChangeUpdateState (text), Action_ChangeUpdateSize (0..1)
// and at the end Action_CheckVersion (true when the update needs a restart).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using FrameBase;
using LitJson;
using UnityEngine;

public class VersionCheckManager : SingletonExtendMono<VersionCheckManager>
{
    private const string VERSION_KEY = "GameVersion";

    private DownLoad mDownLoad;
    private JsonData mFiles;
    private int mFileIndex;
    private string mNewVersion;
    private bool mRestart;

    public void CheckVersion()
    {
        GameConfig.CurGameVersion = PlayerPrefs.GetString(VERSION_KEY, GameConfig.gameVersion);
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ChangeUpdateState, "正在检查版本");
        StartCoroutine(RequestVersion());
    }

    private IEnumerator RequestVersion()
    {
        WWW www = new WWW(GameConfig.versionUrl + "?version=" + GameConfig.CurGameVersion);
        yield return www;

        string error = www.error;
        string text = www.text;
        www.Dispose();
        if (!string.IsNullOrEmpty(error))
        {
            GameDebug.LogError("CheckVersion error: " + error);
            CheckOver(false);
            yield break;
        }

        JsonData data = JsonMapper.ToObject(text);
        mFiles = data["files"];
        if (mFiles.Count == 0)
        {
            CheckOver(false);
            yield break;
        }

        mNewVersion = data["version"].ToString();
        mRestart = (bool)data["restart"];
        mFileIndex = 0;
        mDownLoad = new DownLoad();
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ChangeUpdateState, "正在更新资源");
        DownLoadFile();
    }

    private void DownLoadFile()
    {
        JsonData file = mFiles[mFileIndex];
        string path = CommonUtil.AssetsPath + "/" + file["name"].ToString();
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        mDownLoad.StartDownLoad(file["url"].ToString(), path, mFileIndex, 0, OnFileLoaded);
    }

    private void OnFileLoaded(string str)
    {
        mFileIndex++;
        if (mFileIndex < mFiles.Count)
        {
            DownLoadFile();
            return;
        }

        mDownLoad = null;
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ChangeUpdateSize, 1f);
        GameConfig.CurGameVersion = mNewVersion;
        PlayerPrefs.SetString(VERSION_KEY, mNewVersion);
        GameConfig.isUpdate = true;
        CheckOver(mRestart);
    }

    private void Update()
    {
        if (mDownLoad == null)
        {
            return;
        }

        DownLoad downLoad = mDownLoad;
        downLoad.Update();
        if (mDownLoad == downLoad && downLoad._AllCount > 0)
        {
            float size = (mFileIndex + (float)downLoad._LoadCount / downLoad._AllCount) / mFiles.Count;
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ChangeUpdateSize, size);
        }
    }

    /// <summary>
    /// End of the check: loads the config tables and tells the login screen
    /// </summary>
    private void CheckOver(bool restart)
    {
        GameConfig.ReadlyCheckVersion = true;
        Singleton<JsonManager>.Instance.InitJsonData();
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_CheckVersion, restart);
    }
}
