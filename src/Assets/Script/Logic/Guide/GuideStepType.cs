// Guide table StepType, parsed by name.
public enum GuideStepType
{
    Guide_Talking,
    Guide_LoadScene,
    Guide_Click,
    Guide_WaitingTime,
    Guide_WaitingLong,
    Guide_MoveCamera,
}
