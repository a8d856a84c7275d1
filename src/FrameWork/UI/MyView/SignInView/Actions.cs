// Ids of the sign-in screen's messages (same numbering as MsgIdDefine / CommandDefine).
public enum Actions
{
    SignRwa = 1853,         // GcCheckIn, reply to CgCheckIn (literal 1852 in SignInProxy)
    GetDayHyd = 1863,       // GcMissionReward (literal 1863 in ActivityPanelUIViewData)
    ActivityReward = 1864,  // CgActivityReward
    ActivityBox = 1865,     // GcActivityReward
}
