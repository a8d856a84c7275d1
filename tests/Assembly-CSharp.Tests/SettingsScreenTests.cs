using System.Linq;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The settings screen.
    public class SettingsScreenTests
    {
        /// <summary>
        /// Lets go of a switch as NGUI reports a release. On release the screen snaps the slider to
        /// 0 or 1 from where it was left.
        /// </summary>
        private static void Release(GameObject switchButton)
        {
            UIEventListener.Get(switchButton).onPress(switchButton, false);
        }

        // A switch dragged past its middle turns over, one let go short of it springs back; the joystick choice is
        // stored at once, the switches when the screen is left, under the player's role, and the screen shows them again.
        // A changed privacy choice is sent when the screen is left, and the server's answer becomes the player's.
        [Fact]
        public void SettingsChangeAndAreKeptInPlayerPrefs()
        {
            TestGame.Reset();
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "ivy");
                string role = GameConfig.roleId;
                // The keys start with the role id, which is known only after EnterMenu, so seeding
                // has to come after it.
                PlayerPrefs.SetInt(role + "MusicSlider", 0);
                PlayerPrefs.SetInt(role + "Shake", 1);
                PlayerPrefs.SetInt(role + "Joystick", 0);
                TestGame.Click(menu.SetGameBtn);
                SetGameView settings = (SetGameView)TestGame.Opened<SetGameProxy>(UI_SkinID.UI_SetGame).mView;
                Assert.Equal(0f, settings._musicbgSlider.value);
                Assert.Equal(TextData.SetGameMax, settings._musiclab.text);

                settings._musicbgSlider.value = 0.3f;
                Release(settings._musicbgbtn);
                // 0.3 is short of the middle, so the switch springs back to 0.
                Assert.Equal(0f, settings._musicbgSlider.value);
                settings._musicbgSlider.value = 0.8f;
                Release(settings._musicbgbtn);
                Assert.Equal(1f, settings._musicbgSlider.value);
                Assert.Equal(TextData.SetGameMin, settings._musiclab.text);
                Assert.True(Singleton<AudioManager>.Instance.MusicBG);

                settings._ShakeSlider.value = 0.5f;
                Release(settings._ShakeBtn);
                // Exactly 0.5 is not past the middle either, so this switch also springs back to
                // 0.
                Assert.Equal(0f, settings._ShakeSlider.value);

                TestGame.Click(settings._JoystickXL);
                Assert.True(settings._JoystickBG.activeSelf);
                TestGame.Click(settings._Joystick2.gameObject);
                Assert.False(settings._JoystickBG.activeSelf);
                // The joystick choice is written at once, while MusicSlider still holds its seeded
                // 0 until the screen is left.
                Assert.Equal(1, PlayerPrefs.GetInt(role + "Joystick"));
                Assert.Equal(GameConfig.JoystickType.Free, GameConfig.GameJoystickType);
                Assert.Equal(TextData.Joystick2, settings._JoystickLab.text);
                Assert.Equal(0, PlayerPrefs.GetInt(role + "MusicSlider"));

                Assert.Equal(0, Singleton<PlayerInfoManager>.Instance.SetGameFriends);
                TestGame.Click(settings._FriendXL);
                TestGame.Click(settings._Friend2.gameObject);
                Assert.Equal(TextData.Friend1, settings._FriendLab.text);

                TestGame.Click(settings._exit);
                Assert.Equal(1, PlayerPrefs.GetInt(role + "MusicSlider"));
                Assert.Equal(0, PlayerPrefs.GetInt(role + "Shake"));
                Assert.False(Singleton<PlayerInfoManager>.Instance.CanShake);
                // SetGameFriends changes only when the server's answer arrives on another thread,
                // so frames are run until it does.
                Assert.True(TestGame.RunUntil(() => Singleton<PlayerInfoManager>.Instance.SetGameFriends == 1));
                // Single also fails if the change was sent more than once.
                CgRoleSettingChange sent = (CgRoleSettingChange)server.Received.Single(m => m.Id == (int)CommandDefine.CGRoleSettingChange).Message;
                Assert.Equal(PsSwitchType.FRIEND, sent.type);
                Assert.Equal(1, sent.status);

                TestGame.Click(menu.SetGameBtn);
                // The reopened screen is the same view object; one frame lets it show the stored
                // values again.
                EngineHost.Frame();
                Assert.True(settings.IsOpen());
                Assert.Equal(1f, settings._musicbgSlider.value);
                Assert.Equal(0f, settings._ShakeSlider.value);
            }
        }
    }
}
