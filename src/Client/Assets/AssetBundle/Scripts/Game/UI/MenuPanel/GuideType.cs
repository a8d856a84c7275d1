// Guides; the number is the Guide table's GuideType column and the key of the guide
// record sent to the server (GuideDefine skips key 0).
public enum GuideType
{
    None = 0,
    TimeLimitGuide = 1,
    MatchGuide = 2,
    MatchRealGuide = 3,
    OpenBox = 4,
    OpenCJRune = 5,
}
