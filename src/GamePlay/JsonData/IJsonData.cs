// A config table manager kept by JsonManager; callers cast it to the manager they need.
public interface IJsonData
{
}
