/*
 * On entering, clears all UI, closes the fight connection and resets SceneData. It then waits one
 * frame in a coroutine run by GameManager before entering MainScene, because a new scene change
 * may only start once this one has finished.
 */
using System.Collections;
using FrameBase;

/// <summary>
/// 战斗异常结束后的过渡场景：离开战斗，回到主界面
/// </summary>
public class BattleOverScene : BaseScene
{
    public override void OnEnterScene(object info)
    {
        UIManager.Instance.ClearAll(false);
        CommunicationCenter.Instance.CloseFightConnection();
        SceneData.Instance.Clear();

        //场景切换完成后才能再切场景
        GameManager.Instance.StartCoroutine(EnterMainScene());
    }

    private IEnumerator EnterMainScene()
    {
        yield return null;
        GameSceneManager.Instance.EnterScene<MainScene>("MainScene");
    }
}
