// Stand-in for the game's servers: one message a client sent, as the stand-in decoded it.
namespace GameServer
{
    public sealed class ReceivedMessage
    {
        public ReceivedMessage(bool fight, int id, object message)
        {
            Fight = fight;
            Id = id;
            Message = message;
        }

        // True for the fight server, false for the room server.
        public bool Fight { get; private set; }
        public int Id { get; private set; }
        // Null for an id the stand-in has no class for.
        public object Message { get; private set; }
    }
}
