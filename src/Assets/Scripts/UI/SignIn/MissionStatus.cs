// PsMission.status: 0 in progress, 1 done and reward waiting, 2 rewarded.
public enum MissionStatus
{
    COMPLETED = 1,
}
