// Voice chat over the GCloud voice engine: the chats' voice messages and the live voice of a team fight's room.
using System;
using FrameBase;
using gcloud_voice;
using UnityEngine;

public class GCVoiceManager : SingletonExtendMono<GCVoiceManager>
{
    // Room the player is in outside team fights: voice messages only, no live voice.
    private const string WorldRoomName = "world";

    // Room of the player's team in a team fight; the fight's result screens leave it by this name.
    public string TeamID;

    private GCloudVoiceEngine mEngine;
    private string mRoomName;

    // Called once the player's role is known: the role id is the player's id on the voice server.
    public void Init(string roleId)
    {
        mEngine = new GCloudVoiceEngine(roleId);
    }

    void Update()
    {
        if (mEngine != null)
        {
            mEngine.Poll();
        }
    }

    // Leaves the room the player is in and enters roomName; a real-time room carries live voice.
    public void JoinRoom(string roomName, GCloudVoiceMode mode)
    {
        if (mRoomName != null)
        {
            ExitRoom(mRoomName);
        }
        if (mode == GCloudVoiceMode.RealTime)
        {
            mEngine.JoinRoom(roomName);
        }
        mRoomName = roomName;
    }

    public void JoinWorldRoom()
    {
        JoinRoom(WorldRoomName, GCloudVoiceMode.Messages);
    }

    public void ExitRoom(string roomName)
    {
        mEngine.QuitRoom(roomName);
        if (mRoomName == roomName)
        {
            mRoomName = null;
        }
    }

    public void OpenMic()
    {
        mEngine.OpenMic();
    }

    public void CloseMic()
    {
        mEngine.CloseMic();
    }

    public void OpenSpeaker()
    {
        mEngine.OpenSpeaker();
    }

    public void CloseSpeaker()
    {
        mEngine.CloseSpeaker();
    }

    public void StartRecording()
    {
        mEngine.StartRecording();
    }

    // Ends the recording; when upload is set, the message goes to the voice server and callback gets its id.
    public void StopRecording(Action<string> callback, GCVoiceSendType sendType, bool upload)
    {
        byte[] voice = mEngine.StopRecording();
        if (!upload)
        {
            return;
        }
        mEngine.Upload(voice, fileId =>
        {
            Debug.Log("GCVoice: " + sendType + " voice message kept as " + fileId);
            callback(fileId);
        });
    }

    public void PlayVoice(string voiceId)
    {
        mEngine.PlayVoice(voiceId, code =>
        {
            if (code != (int)GCloudVoiceErr.GCLOUD_VOICE_SUCC)
            {
                Debug.LogWarning("GCVoice: play " + voiceId + " failed: " + (GCloudVoiceErr)code);
            }
        });
    }
}
