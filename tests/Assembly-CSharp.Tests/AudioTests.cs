using UnityEngine;
using Xunit;

namespace GameTests
{
    public class AudioTests
    {
        // The six sources AudioManager.Init puts on the UI root, in its order: UI, food, tools, music, voice, speed.
        private static AudioSource[] Sources()
        {
            return GameObject.Find("UI Root(Clone)").GetComponents<AudioSource>();
        }

        // Each kind of sound plays on its own source, its clip loaded from Music/: music loops until stopped, the others
        // play once, and again when asked after their clip ends.
        [Fact]
        public void AudioManagerPlaysEachKindOfSoundOnItsSourceAndStopsTheMusic()
        {
            TestGame.BootToLoginForm();
            AudioSource[] sources = Sources();
            // One source per kind of sound; the index checks below rely on this count and on the
            // order AudioManager.Init adds them.
            Assert.Equal(6, sources.Length);

            AudioManager.Instance.PlayAudio(AudioType.BlackAudio, "bgm1");
            AudioManager.Instance.PlayUIAudio();
            AudioManager.Instance.PlayAudio(AudioType.FoodAudio, "EatFood");
            AudioManager.Instance.PlayAudio(AudioType.ToolsAudio, "EatTools");
            AudioManager.Instance.PlayAudio(AudioType.VoiceSound, "DoubleKill");
            AudioManager.Instance.PlayAudio(AudioType.SpeedVoice, "Speed");

            // PlayUIAudio takes no name, so source 0 gets the ButtonMusic clip; the other names
            // are the ones just played, in source order.
            string[] expected = { "ButtonMusic", "EatFood", "EatTools", "bgm1", "DoubleKill", "Speed" };
            for (int i = 0; i < sources.Length; i++)
            {
                Assert.Equal(expected[i], sources[i].clip.name);
                Assert.True(sources[i].isPlaying);
                // Only the music source, index 3, loops.
                Assert.Equal(i == 3, sources[i].loop);
                Assert.Equal(0.7f, sources[i].volume);
            }
            // once a clip's length has passed (the placeholders last 0 s) its source is free for the next sound; music goes on
            EngineHost.Frame();
            Assert.False(sources[1].isPlaying);
            Assert.True(sources[3].isPlaying);
            // The food source, freed by the frame above, takes the same sound again.
            AudioManager.Instance.PlayAudio(AudioType.FoodAudio, "EatFood");
            Assert.True(sources[1].isPlaying);

            AudioManager.Instance.PlayStopAudio(AudioType.BlackAudio);
            Assert.False(sources[3].isPlaying);
            Assert.Empty(TestGame.Errors);
        }

        // The settings' switches and volume, the queue of sequence sounds (each after the one before ends), and a sound
        // with no clip, which plays nothing.
        [Fact]
        public void SoundSettingsSequenceQueueAndMissingSound()
        {
            TestGame.BootToLoginForm();
            AudioSource[] sources = Sources();

            // With MusicBG off, asking for music leaves the music source silent.
            AudioManager.Instance.MusicBG = false;
            AudioManager.Instance.PlayAudio(AudioType.BlackAudio, "bgm1");
            Assert.False(sources[3].isPlaying);
            AudioManager.Instance.MusicBG = true;
            // Turning the switch back on is not enough: SetBlackAudio must be called for the music
            // to start.
            AudioManager.Instance.SetBlackAudio();
            Assert.True(sources[3].isPlaying);
            AudioManager.Instance.volumeNum = 0.2f;
            // SetVolumeNum copies volumeNum to the sources; both the music and the UI source show
            // 0.2.
            AudioManager.Instance.SetVolumeNum();
            Assert.Equal(0.2f, sources[3].volume);
            Assert.Equal(0.2f, sources[0].volume);

            AudioManager.Instance.MusicSound = false;
            AudioManager.Instance.PlayUIAudio();
            // No sound was played on the UI source since boot, so with MusicSound off its clip
            // stays null.
            Assert.Null(sources[0].clip);
            AudioManager.Instance.MusicSound = true;

            AudioManager.Instance.PlayAudio(AudioType.SequenceAudio, "OpenAni2_1");
            // The second sequence sound queues behind the first instead of replacing it on the UI
            // source.
            AudioManager.Instance.PlayAudio(AudioType.SequenceAudio, "OpenAni2_2");
            Assert.Equal("OpenAni2_1", sources[0].clip.name);
            // The placeholder clips last 0 s, so two frames are enough for the queue to move on to
            // the next sound.
            EngineHost.Frames(2);
            Assert.Equal("OpenAni2_2", sources[0].clip.name);

            // A name with no clip changes nothing and logs no error, as the last assert shows.
            AudioManager.Instance.PlayAudio("NoSuchSound");
            Assert.Equal("OpenAni2_2", sources[0].clip.name);
            Assert.Empty(TestGame.Errors);
        }
    }
}
