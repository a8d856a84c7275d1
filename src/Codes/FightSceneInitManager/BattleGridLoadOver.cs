// Called by FightSceneInitManager when a map part is built (-1 when there is none).
public delegate void BattleGridLoadOver(int index);
