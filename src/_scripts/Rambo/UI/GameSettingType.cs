// Fight button layout names; compared with GameConfig.GameFightButtonType.
// ZappySnake is the layout with the buttons at the bottom left.
public static class GameSettingType
{
    public const GameConfig.FightButtonType ZappySnake = GameConfig.FightButtonType.Left;
}
