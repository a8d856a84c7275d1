// Per-frame work that GameManager hands on: dispatches what the game sockets received.
public class UpdateProxy
{
    public void Update()
    {
        CommunicationCenter.Instance.Update();
    }
}
