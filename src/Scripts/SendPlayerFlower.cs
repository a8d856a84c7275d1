// Flower sending data; the social screens only declare a field of it.
public class SendPlayerFlower
{
}
