using System.Collections.Generic;
using FrameBase;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class SceneTests
    {
        // A scene the way the game's scenes are written (a BaseScene), noting what GameSceneManager calls on it.
        private class BattleScene : BaseScene
        {
            /// <summary>
            /// Static so the test can read what the instance created by GameSceneManager recorded;
            /// each test that reads it clears it first.
            /// </summary>
            public static readonly List<string> Calls = new List<string>();

            public override void OnEnterScene(object info)
            {
                Calls.Add("enter " + SceneName + " " + info);
            }

            public override void OnExitScene()
            {
                Calls.Add("exit " + SceneName);
                // Records first, then lets the base exit run as it does for any other scene.
                base.OnExitScene();
            }
        }

        private static bool InScene(string sceneName)
        {
            BaseScene scene = GameSceneManager.Instance.GetCurScene();
            // A null current scene counts as not being in the named scene.
            return scene != null && scene.SceneName == sceneName;
        }

        // Logging out enters the login scene: the blank scene load drops what the old scene held (not the objects kept
        // across scenes), and the login scene's enter clears the screens and opens a fresh login screen.
        [Fact]
        public void EnterSceneLoadsABlankSceneThenRunsTheNewScenesEnter()
        {
            TestGame.BootToLoginForm();
            Assert.True(TestGame.RunUntil(() => UIManager.Instance.CheckUIShow(UI_SkinID.UI_Login), 2000));
            // Made in the old scene and not kept across scenes, so the blank scene load has to
            // destroy it.
            GameObject sceneObject = new GameObject("SceneCamera");
            GameObject oldLogin = UIManager.Instance.GetUI(UI_SkinID.UI_Login).m_ViewBaseProxy.mView.gameObject;

            GameSceneManager.Instance.EnterScene<LoginScene>("PreloadScene");
            Assert.True(TestGame.RunUntil(() => InScene("LoginScene"), 2000));

            // Unity's == reports a destroyed object as null, which Assert.Null would not see, so
            // the comparison is asserted instead.
            Assert.True(sceneObject == null);
            Assert.True(oldLogin == null);
            Assert.NotNull(GameObject.Find("UI Root(Clone)"));
            Assert.NotNull(GameObject.Find("GameManager"));
            Assert.True(TestGame.RunUntil(() => UIManager.Instance.CheckUIShow(UI_SkinID.UI_Login), 2000));
            Assert.True(UIManager.Instance.GetUI(UI_SkinID.UI_Login).m_ViewBaseProxy.mView.IsOpen());
            Assert.Empty(TestGame.Errors);
        }

        // The old scene's exit runs at once, the new scene's enter only once its scene has loaded, with the argument
        // given; entering the scene already entered does nothing.
        [Fact]
        public void EnterSceneRunsTheOldExitThenTheNewEnterWithItsArgumentAndIgnoresTheSameScene()
        {
            TestGame.BootToLoginForm();
            BattleScene.Calls.Clear();
            GameSceneManager.Instance.EnterScene<BattleScene>("BattleMap", "room 7");
            // Nothing runs synchronously: the enter waits for the scene load.
            Assert.Empty(BattleScene.Calls);
            Assert.True(TestGame.RunUntil(() => InScene("BattleMap"), 2000));
            Assert.Equal(new[] { "enter BattleMap room 7" }, BattleScene.Calls);

            GameSceneManager.Instance.EnterScene<BattleScene>("BattleMap", "room 8");
            // Gives a second load time to finish; the call list must stay as it was.
            EngineHost.Frames(5);
            Assert.Equal(new[] { "enter BattleMap room 7" }, BattleScene.Calls);

            GameSceneManager.Instance.EnterScene<LoginScene>("PreloadScene");
            // The exit of the old scene has already run, synchronously, while the new scene is
            // still loading.
            Assert.Equal(new[] { "enter BattleMap room 7", "exit BattleMap" }, BattleScene.Calls);
            Assert.False(InScene("LoginScene"));
            Assert.True(TestGame.RunUntil(() => InScene("LoginScene"), 2000));
            Assert.Empty(TestGame.Errors);
        }
    }
}
