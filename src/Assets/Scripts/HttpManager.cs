// The account service over HTTP: login and register (form fields "user", "password") and the record of a created role
// (form fields "userId", "roleId", "name", "serverId"). The reply body goes to the callback on the main thread;
// a failed request gives an empty string. Login/register reply: { "ret": "0"|"-1"|"-2"|"-3", "msg": ..., "data": {...} }.
using System;
using System.Collections;
using FrameBase;
using UnityEngine;

public class HttpManager : Singleton<HttpManager>
{
    private string mCreateRoleUrl = string.Empty;

    /// <summary>
    /// Account login or register
    /// </summary>
    public void SendUserID(string user, string password, string url, Action<string> callback)
    {
        WWWForm form = new WWWForm();
        form.AddField("user", user);
        form.AddField("password", password);
        SingletonExtendMono<GameManager>.Instance.StartCoroutine(Post(url, form, callback));
    }

    public void SetCreateRoleUrl(string url)
    {
        mCreateRoleUrl = url;
    }

    /// <summary>
    /// Tells the account service that the role was created
    /// </summary>
    public void SendCreateRole(Action<string> callback)
    {
        WWWForm form = new WWWForm();
        form.AddField("userId", Singleton<PlayerInfoManager>.Instance.UserID);
        form.AddField("roleId", Singleton<PlayerInfoManager>.Instance.RoleId);
        form.AddField("name", Singleton<PlayerInfoManager>.Instance.Name);
        form.AddField("serverId", GameConfig.serverID);
        SingletonExtendMono<GameManager>.Instance.StartCoroutine(Post(mCreateRoleUrl, form, callback));
    }

    private IEnumerator Post(string url, WWWForm form, Action<string> callback)
    {
        WWW www = new WWW(url, form);
        yield return www;

        string text = string.Empty;
        if (string.IsNullOrEmpty(www.error))
        {
            text = www.text;
        }
        else
        {
            GameDebug.LogError("Http " + url + " error: " + www.error);
        }
        www.Dispose();

        callback(text);
    }
}
