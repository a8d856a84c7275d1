// Kind of a fight scene object made by FactoryGameObject.
public enum ObjectType
{
    Tower,
    CampBlue,
    CampRed,
    Boxes,
}
