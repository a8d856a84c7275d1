// Stand-in for the game's servers, on 127.0.0.1 only: the HTTP account and version services, the room server and the
// fight server that GameSocket talks to. Not a game server: it keeps the roles the clients made and answers each
// request from what the request holds, what it keeps of the role (RoleRecord) and the tables the client ships.
using System;
using System.Collections.Generic;
using System.Threading;
using Protocol;

namespace GameServer
{
    public sealed class StandInServer : IDisposable
    {
        private readonly HttpService mHttp;
        private readonly MessageServer mRoom;
        private readonly MessageServer mFight;
        private readonly RoomService mRoomService;
        private readonly FightService mFightService;
        private readonly List<ReceivedMessage> mReceived = new List<ReceivedMessage>();
        // Roles by user id.
        private readonly Dictionary<string, RoleRecord> mRoles = new Dictionary<string, RoleRecord>();
        private int mLastId;

        // 0 for a port: any free one.
        public StandInServer(int httpPort, int roomPort, int fightPort)
        {
            mRoomService = new RoomService(this);
            mFightService = new FightService(this);
            mHttp = new HttpService(this, httpPort);
            mRoom = new MessageServer(false, roomPort, RequestTable.Create(), HandleRoom, Closed, Record);
            mFight = new MessageServer(true, fightPort, RequestTable.Create(), HandleFight, Closed, Record);
        }

        public int HttpPort { get { return mHttp.Port; } }
        public int RoomPort { get { return mRoom.Port; } }
        public int FightPort { get { return mFight.Port; } }

        // GcRoleCreate.newUser for a role the stand-in makes.
        public bool NewUser { get; set; }
        // The guide record (GcNoviceBoot) of a role the stand-in makes: "1|-1;" is the time-limit tutorial done.
        public string Guide { get; set; } = "1|-1;";
        // The face ("face id,frame id" of the Face table) of a role the stand-in makes.
        public string Face { get; set; } = "1001,2001";
        // An update to offer: the files of this folder, as this version; null offers none.
        public string UpdateFolder { get; set; }
        public string UpdateVersion { get; set; }
        public bool UpdateRestart { get; set; }
        // The time from a fight's room start to its result, in seconds; null takes the Room table's time of the mode.
        public int? FightSeconds { get; set; }
        // Where the stand-in tells what it does (Program prints it); null says nothing.
        public Action<string> Log { get; set; }

        // What clients sent, in order.
        public IReadOnlyList<ReceivedMessage> Received
        {
            get
            {
                lock (mReceived)
                {
                    return mReceived.ToArray();
                }
            }
        }

        public void Start()
        {
            mHttp.Start();
            mRoom.Start();
            mFight.Start();
        }

        public void Dispose()
        {
            mHttp.Stop();
            mRoom.Stop();
            mFight.Stop();
        }

        // Sends a message to every client of the room server (or of the fight server).
        public void Push(int id, object message, bool fight = false)
        {
            (fight ? mFight : mRoom).Push(id, message);
        }

        // Closes every connection to the room server (or to the fight server).
        public void DropConnections(bool fight = false)
        {
            (fight ? mFight : mRoom).Drop();
        }

        internal void Print(string text)
        {
            Action<string> log = Log;
            if (log != null)
            {
                log(text);
            }
        }

        internal string NextId(string kind)
        {
            return kind + Interlocked.Increment(ref mLastId);
        }

        internal RoleRecord GetRole(string userId, out bool created)
        {
            lock (mRoles)
            {
                RoleRecord role;
                created = !mRoles.TryGetValue(userId ?? string.Empty, out role);
                if (created)
                {
                    role = new RoleRecord { UserId = userId, RoleId = NextId("role"), Name = userId, Face = Face, Guide = Guide, Renames = NewUser ? 0 : 1 };
                    role.Start();
                    mRoles.Add(userId ?? string.Empty, role);
                }
                return role;
            }
        }

        internal RoleRecord FindRole(string roleId)
        {
            lock (mRoles)
            {
                foreach (RoleRecord role in mRoles.Values)
                {
                    if (role.RoleId == roleId)
                    {
                        return role;
                    }
                }
                return null;
            }
        }

        internal List<RoleRecord> Roles()
        {
            lock (mRoles)
            {
                return new List<RoleRecord>(mRoles.Values);
            }
        }

        // A role by its account id or its role id (callers send either).
        internal RoleRecord FindUser(string id)
        {
            lock (mRoles)
            {
                RoleRecord role;
                mRoles.TryGetValue(id ?? string.Empty, out role);
                return role ?? FindRole(id);
            }
        }

        internal bool IsOnline(string id)
        {
            return Connections(id).Count > 0;
        }

        // The room server's clients of a role, by its account id or its role id.
        internal List<ClientConnection> Connections(string id)
        {
            List<ClientConnection> found = new List<ClientConnection>();
            foreach (ClientConnection client in mRoom.Clients())
            {
                if (client.Role != null && (client.Role.UserId == id || client.Role.RoleId == id))
                {
                    found.Add(client);
                }
            }
            return found;
        }

        // A mail sent to a role (by its account id or role id), as the game's mail sender does: kept with the role,
        // listed by its mail box, and told to the role if it is online (the new mail notice and the unread count).
        public void SendMail(string id, PsEmail mail)
        {
            RoleRecord role = FindUser(id);
            int unread;
            lock (role)
            {
                mail.roleId = role.RoleId;
                role.Mails.Add(mail);
                unread = role.UnreadMails();
            }
            foreach (ClientConnection client in Connections(role.RoleId))
            {
                client.Send((int)MsgIdDefine.UpdateEmail, new GcEmailNotice { email = mail });
                client.Send((int)MsgIdDefine.GcEmailNum, new GcEmailNum { num = unread });
            }
        }

        // The fight server's clients that entered the battle room.
        internal List<ClientConnection> BattleRoom()
        {
            List<ClientConnection> members = new List<ClientConnection>();
            foreach (ClientConnection client in mFight.Clients())
            {
                if (client.InBattleRoom)
                {
                    members.Add(client);
                }
            }
            return members;
        }

        private void Record(ReceivedMessage message)
        {
            lock (mReceived)
            {
                mReceived.Add(message);
            }
            Print((message.Fight ? "fight" : "room") + " <- " + message.Id + " " + (message.Message != null ? message.Message.GetType().Name : "(no class)"));
        }

        private void HandleRoom(ClientConnection client, int id, object message)
        {
            if (!mRoomService.Handle(client, id, message))
            {
                mFightService.Handle(client, id, message);
            }
        }

        private void HandleFight(ClientConnection client, int id, object message)
        {
            mFightService.Handle(client, id, message);
        }

        private void Closed(ClientConnection client)
        {
            mFightService.Closed(client);
            Print((client.Fight ? "fight" : "room") + " client left");
        }
    }
}
