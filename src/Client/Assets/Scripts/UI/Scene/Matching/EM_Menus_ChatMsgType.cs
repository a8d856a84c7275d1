// Chat tab numbers held in SiLiaoInfoMsg.type (an int); ChatProxy opens team chat on 4.
public static class EM_Menus_ChatMsgType
{
    public const int Team = 4;
}
