using FrameBase;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The settings screen.
    public class SettingsScreenTests
    {
        private static void Release(GameObject switchButton)
        {
            UIEventListener.Get(switchButton).onPress(switchButton, false);
        }

        // A switch dragged past its middle turns over, one let go short of it springs back; the joystick choice is
        // stored at once, the switches when the screen is left, under the player's role, and the screen shows them again.
        [Fact]
        public void SettingsChangeAndAreKeptInPlayerPrefs()
        {
            TestGame.Reset();
            PlayerPrefs.SetInt("r1MusicSlider", 0);
            PlayerPrefs.SetInt("r1Shake", 1);
            PlayerPrefs.SetInt("r1Joystick", 0);
            MenuView menu = TestGame.EnterMenu();
            TestGame.Click(menu.SetGameBtn);
            SetGameView settings = (SetGameView)TestGame.Opened<SetGameProxy>(UI_SkinID.UI_SetGame).mView;
            Assert.Equal(0f, settings._musicbgSlider.value);
            Assert.Equal(TextData.SetGameMax, settings._musiclab.text);

            settings._musicbgSlider.value = 0.3f;
            Release(settings._musicbgbtn);
            Assert.Equal(0f, settings._musicbgSlider.value);
            settings._musicbgSlider.value = 0.8f;
            Release(settings._musicbgbtn);
            Assert.Equal(1f, settings._musicbgSlider.value);
            Assert.Equal(TextData.SetGameMin, settings._musiclab.text);
            Assert.True(Singleton<AudioManager>.Instance.MusicBG);

            settings._ShakeSlider.value = 0.5f;
            Release(settings._ShakeBtn);
            Assert.Equal(0f, settings._ShakeSlider.value);

            TestGame.Click(settings._JoystickXL);
            Assert.True(settings._JoystickBG.activeSelf);
            TestGame.Click(settings._Joystick2.gameObject);
            Assert.False(settings._JoystickBG.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("r1Joystick"));
            Assert.Equal(GameConfig.JoystickType.Free, GameConfig.GameJoystickType);
            Assert.Equal(TextData.Joystick2, settings._JoystickLab.text);
            Assert.Equal(0, PlayerPrefs.GetInt("r1MusicSlider"));

            TestGame.Click(settings._exit);
            Assert.Equal(1, PlayerPrefs.GetInt("r1MusicSlider"));
            Assert.Equal(0, PlayerPrefs.GetInt("r1Shake"));
            Assert.False(Singleton<PlayerInfoManager>.Instance.CanShake);

            TestGame.Click(menu.SetGameBtn);
            EngineHost.Frame();
            Assert.True(settings.IsOpen());
            Assert.Equal(1f, settings._musicbgSlider.value);
            Assert.Equal(0f, settings._ShakeSlider.value);
        }
    }
}
