// Guide table Event names, parsed by name and run by GuideProxy.
public enum GuideTypeEvent
{
    None,
    LoadGuideScene,
    LoadMatchScene,
    AIBullet,
    ShowBullet,
    ShowJoystal,
    ShowSpeed,
    ShowWudi,
    ShowTowerEffect,
    AISnakeDie,
    ShowDieFood,
    ShowFightVic,
    HidenCollider,
    AINotBullet,
    UpdateCamer,
    SetTalkingStartLabel,
    CloseBoxUI,
}
