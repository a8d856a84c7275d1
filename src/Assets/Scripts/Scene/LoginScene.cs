/*
 * Resets the game to a clean login state. It clears all UI, rebuilds scene builds if a
 * SceneInitManager exists, clears timed events, closes every connection and shows the login view.
 * LoginLoadOver starts the scene effect once that view has loaded.
 */
using FrameBase;
using UnityEngine;

public class LoginScene : BaseScene
{
    public static bool SetAgain = false;

    public override void OnEnterScene(object info)
    {
        SceneName = "LoginScene";
        UIManager.Instance.ClearAll(false);
        UIManager.Instance.ClearLaterUI();
        SceneInitManager sceneInit = GameObject.FindObjectOfType<SceneInitManager>();
        if (sceneInit != null)
        {
            sceneInit.InitBuild();
        }

        TimeEventManger.Instance.ClearAll();
        CommunicationCenter.Instance.CloseAllConnection();

        // The UI root's listener is enabled because the guide scene's exit moves the listener
        // there from the player snake.
        UIManager.Instance.GetUIRoot().GetComponent<AudioListener>().enabled = true;

        UIManager.Instance.ShowUI<LoginViewProxy>(UI_SkinID.UI_Login, UIAnchorType.Center, true, false, LoginLoadOver);

    }

    private void LoginLoadOver(UIInfo info)
    {
        CamerManager.Instance.SceneEffectManager.SetStart(0.5f);
    }

    public override void OnExitScene()
    {
        UIManager.Instance.ClearAll(false);
    }
}
