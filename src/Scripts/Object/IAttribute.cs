using Protocol;

// A fight scene object (tower, crystal, box) that FactoryGameObject updates from server messages.
public interface IAttribute
{
    void UpdateAttribute(PsAttributeInfo data);

    void UpdateBuff(GcMapElementStateUpdate data);

    void Destory();
}
