/*
 * Lists the voice library's result codes as a plain enum without protobuf attributes. Zero means
 * success, and each failure is a hexadecimal value whose leading digit marks its group. Shifting a
 * code right by 12 bits gives that group; for example, 0x3005 >> 12 is 3. Only GCLOUD_VOICE_SUCC
 * signals success.
 */
namespace gcloud_voice
{

    public enum GCloudVoiceErr
    {

        //============================================
        //==  0  通用错误码                        ====
        GCLOUD_VOICE_SUCC = 0,
        GCLOUD_VOICE_PARAM_NULL = 0x1001,
        GCLOUD_VOICE_NEED_SETAPPINFO = 0x1002,
        GCLOUD_VOICE_INIT_ERR = 0x1003,
        GCLOUD_VOICE_RECORDING_ERR = 0x1004,
        GCLOUD_VOICE_POLL_BUFF_ERR = 0x1005,
        GCLOUD_VOICE_MODE_STATE_ERR = 0x1006,
        GCLOUD_VOICE_PARAM_INVALID = 0x1007,
        GCLOUD_VOICE_OPENFILE_ERR = 0x1008,
        GCLOUD_VOICE_NEED_INIT = 0x1009,
        /// <summary>
        /// Codes within a group count up in hexadecimal, so 0x100A follows 0x1009 and equals 4106
        /// in decimal.
        /// </summary>
        GCLOUD_VOICE_ENGINE_ERR = 0x100A,
        GCLOUD_VOICE_POLL_MSG_PARSE_ERR = 0x100B,
        GCLOUD_VOICE_POLL_MSG_NO = 0x100C,

        //============================================
        //==  0x2xxx 即时语音错误码                ====
        GCLOUD_VOICE_REALTIME_STATE_ERR = 0x2001,
        GCLOUD_VOICE_JOIN_ERR = 0x2002,
        GCLOUD_VOICE_QUIT_ROOMNAME_ERR = 0x2003,
        GCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR = 0x2004,

        //============================================
        //==  0x3xxx 语音消息错误码                ====
        GCLOUD_VOICE_AUTHKEY_ERR = 0x3001,
        GCLOUD_VOICE_PATH_ACCESS_ERR = 0x3002,
        GCLOUD_VOICE_PERMISSION_MIC_ERR = 0x3003,
        GCLOUD_VOICE_NEED_AUTHKEY = 0x3004,
        GCLOUD_VOICE_UPLOAD_ERR = 0x3005,
        GCLOUD_VOICE_HTTP_BUSY = 0x3006,
        GCLOUD_VOICE_DOWNLOAD_ERR = 0x3007,
        GCLOUD_VOICE_SPEAKER_ERR = 0x3008,
        GCLOUD_VOICE_TVE_PLAYSOUND_ERR = 0x3009,
        GCLOUD_VOICE_AUTHING = 0x300A,

        //============================================
        //==  0x5xxx 内部错误码                    ====
        GCLOUD_VOICE_INTERNAL_TVE_ERR = 0x5001,
        GCLOUD_VOICE_INTERNAL_VISIT_ERR = 0x5002,
        GCLOUD_VOICE_INTERNAL_USED = 0x5003,
	
        //============================================
        //==  0x6xxx 服务器错误码                  ====
        GCLOUD_VOICE_BADSERVER = 0x6001,

        //============================================
        //==  0x7xxx 边界错误                      ====
        GCLOUD_VOICE_STTING = 0x7001,

    }
}
