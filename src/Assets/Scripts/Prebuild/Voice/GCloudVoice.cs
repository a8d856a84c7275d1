namespace gcloud_voice
{

	/**
	* 语音模式
	*/
    public enum GCloudVoiceMode
    {
	    /**
	     * 模式，即时语音
		 */
	    RealTime = 0, //实时模式
	    /**
	     * 模式，语音消息
		 */
	    Messages = 1,	    //消息识别
	    /**
	     * 模式，消息翻译
		 */
	    Translation = 2,    //语音翻译
	    /**
	     * 模式，高音质
		 */
	    HIGHQUALITY = 4,
    }

    /// <summary>
    /// No member is 0, so default(GCloudVoiceRole) names no role.
    /// </summary>
    public enum GCloudVoiceRole
    {
	    /**
	     * 角色，主播, 能讲话
		 */
	    ANCHOR = 1,      //主播角色，能说话
	    /**
	     * 角色，听众, 不能讲话
		 */
	    AUDIENCE = 2,    //观众角色，不能说话
    }
}
