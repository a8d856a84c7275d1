// Marks the platform bridge (AndroidPlatform); nothing is called through it.
public interface PlatformInterface
{
}
