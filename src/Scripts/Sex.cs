// PsRoleInfo.sex and PlayerInfoManager.Sex: 0 girl, 1 boy (as the screens that test the number show).
public enum Sex
{
    FEMALE = 0,
    MALE = 1,
}
