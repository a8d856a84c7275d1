using FrameBase;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class CameraTests
    {
        // A fight scene hands its camera (tagged SceneCamera) to CamerManager: the camera gets its follow height from
        // ClientConstant for the fight type, tells which points are in view, and moves where the game sends it;
        // the shop's preview camera takes the settings it is given.
        [Fact]
        public void SceneCameraFollowsAtItsHeightSeesWhatIsInViewAndMoves()
        {
            TestGame.BootToLoginForm();
            Singleton<JsonManager>.Instance.InitJsonData();
            // MATCH selects the "3v3" height constants checked below.
            FightSceneBase._FightType = PsRoomType.MATCH;
            GameObject cameraObject = new GameObject("SceneCamera");
            cameraObject.tag = "SceneCamera";
            cameraObject.AddComponent<Camera>();
            // Pitched 70° down from height 360, the view centre hits the ground 360 / tan 70° ≈
            // 360 / 2.7474 ≈ 131 ahead, so the camera at z ≈ -31 looks at (100, 0, 100).
            cameraObject.transform.position = new Vector3(100f, 360f, 100f - 360f / 2.7474f);
            cameraObject.transform.eulerAngles = new Vector3(70f, 0f, 0f);

            // Setting SceneCamera is what puts the CameraFollow on the camera; the test never adds
            // one itself.
            CamerManager.Instance.SceneCamera = GameObject.FindGameObjectWithTag("SceneCamera").GetComponent<Camera>();

            CameraFollow follow = cameraObject.GetComponent<CameraFollow>();
            Assert.Equal(Singleton<ClientConstant>.Instance.GetCameraH("3v3CameraInitH"), follow._startH);
            Assert.Equal(Singleton<ClientConstant>.Instance.GetCameraOffH("3v3CameraOffH"), follow._speedH);
            Assert.True(CamerManager.Instance.IsPointInCamera(new Vector3(100f, 0f, 100f)));
            Assert.True(CamerManager.Instance.IsPointInCamera(new Vector2(100f, 100f)));
            // x = 900 is off to the side and z = -400 is behind the camera, so both points are out
            // of view.
            Assert.False(CamerManager.Instance.IsPointInCamera(new Vector3(900f, 0f, 100f)));
            Assert.False(CamerManager.Instance.IsPointInCamera(new Vector3(100f, 0f, -400f)));

            bool arrived = false;
            CameraMove move = cameraObject.AddComponent<CameraMove>();
            move.SetMove(new Vector3(300f, 360f, 200f), 1f, () => arrived = true);
            // 23 frames land near the middle of the one-second move (x between 150 and 250 on the
            // way from 100 to 300); 48 frames in all pass its end.
            EngineHost.Frames(23);
            Assert.False(arrived);
            Assert.InRange(cameraObject.transform.position.x, 150f, 250f);
            EngineHost.Frames(25);
            Assert.True(arrived);
            Assert.Equal(new Vector3(300f, 360f, 200f), cameraObject.transform.position);
            // From (300, 360, 200) the view centre is near (300, 0, 331), so the old centre point
            // is out of view.
            Assert.False(CamerManager.Instance.IsPointInCamera(new Vector3(100f, 0f, 100f)));

            // A move whose end starts the next move, as two camera steps of the guide in a row: the next one reports its end too.
            bool chainArrived = false;
            // The inner SetMove runs from inside the first move's end callback; 50 frames cover
            // both half-second moves.
            move.SetMove(new Vector3(200f, 360f, 200f), 0.5f, () => move.SetMove(new Vector3(100f, 360f, 100f), 0.5f, () => chainArrived = true));
            EngineHost.Frames(50);
            Assert.True(chainArrived);
            Assert.Equal(new Vector3(100f, 360f, 100f), cameraObject.transform.position);

            // The shop's snake preview: a camera rendering one layer into the UISnake texture.
            RenderTexture texture = CamerManager.Instance.GetTexture(5, "UISnake", 20, new Vector3(0f, 1f, -5f), Vector3.zero);
            // The render camera is found by its object name.
            Camera render = GameObject.Find("_RenderCamera").GetComponent<Camera>();
            Assert.Same(texture, render.targetTexture);
            Assert.Equal("UISnake", texture.name);
            // Layer 5 becomes the culling mask 1 << 5, so only that layer is drawn into the
            // texture.
            Assert.Equal(1 << 5, render.cullingMask);
            Assert.Equal(20f, render.fieldOfView);
            Assert.Equal(CameraClearFlags.SolidColor, render.clearFlags);
            Assert.Empty(TestGame.Errors);
        }

        // The screen effect on the UI camera: Init blacks the screen while a scene loads, SetStart fades it back in
        // and, once done, switches itself off and calls back.
        [Fact]
        public void ScreenEffectBlacksOutThenFadesInAndCallsBack()
        {
            TestGame.BootToLoginForm();
            SceneEffects effects = CamerManager.Instance.SceneEffectManager;
            // The effect sits on the UI root's camera, not on a scene camera.
            Assert.Same(GameObject.Find("UI Root(Clone)").GetComponentInChildren<Camera>().gameObject, effects.gameObject);
            bool done = false;

            effects.Init();
            Assert.True(effects.enabled);
            Assert.Equal(1f, effects.darkPercent);
            Assert.Equal(Color.black, effects.color);

            effects._CallBack = () => done = true;
            effects.SetStart(0.5f);
            EngineHost.Frames(11);
            // 11 frames come near the middle of the 0.5 s fade; 23 frames in all pass its end.
            Assert.InRange(effects.darkPercent, 0.4f, 0.6f);
            EngineHost.Frames(12);
            Assert.Equal(0f, effects.darkPercent);
            Assert.Equal(Color.white, effects.color);
            Assert.True(done);
            Assert.False(effects.enabled);

            Assert.Empty(TestGame.Errors);
        }
    }
}
