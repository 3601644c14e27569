// Stand-in for the game's game server: its social part (friends, groups, lovers, mood messages, whispers).
using System;
using System.Collections.Generic;
using System.Linq;
using NSNetwork;
using static CICCPacketMgr;

namespace StandIn
{
    /// <summary>
    /// An account's social state. Friends and lovers are kept on both accounts. A bot is a second player
    /// that lives only in the server's memory: the server plays it, it is online while BotOnline, says yes
    /// to every friend request and answers every whisper.
    /// </summary>
    public partial class Account
    {
        public string MoodMsg = string.Empty;

        /// <summary>
        /// The friend groups in the order the client lists them; group 0 is the dummy group (named by the
        /// client, hidden while empty), where new friends go.
        /// </summary>
        public readonly List<GroupData> Groups = new List<GroupData> { new GroupData { ID = 0, Relation = ENUM_RELATION.DUMMY } };

        /// <summary>
        /// Friend's idx → the group this account put them in.
        /// </summary>
        public readonly Dictionary<uint, int> Friends = new Dictionary<uint, int>();
        public readonly List<uint> Lovers = new List<uint>();

        /// <summary>
        /// Who asked to be this account's friend and waits for the answer.
        /// </summary>
        public readonly List<uint> FriendRequests = new List<uint>();

        public bool Bot;
        public bool BotOnline = true;

        /// <summary>
        /// Both become friends, in their dummy groups.
        /// </summary>
        public void Befriend(Account other)
        {
            Friends[other.Idx] = 0;
            other.Friends[Idx] = 0;
        }
    }

    public partial class GameServer
    {
        public SocialServer Social { get; private set; }

        partial void RegisterSocial()
        {
            Social = new SocialServer(this);
        }

        protected override void OnClosed(Connection connection)
        {
            Social.LogOut(connection.Account);
        }
    }

    /// <summary>
    /// The game server's social commands and pushes, and what a test has a bot do.
    /// </summary>
    public class SocialServer
    {
        /// <summary>
        /// The name friends see beside a player who is online here.
        /// </summary>
        const string ServerName = "Server 1";

        const int RecommendCount = 5;

        private readonly GameServer game;
        private readonly StandInServers servers;

        public SocialServer(GameServer game)
        {
            this.game = game;
            servers = game.Servers;
            game.FirstRequestPushes.Add(PushSocial);
            game.Handlers[(byte)C2G.ADD_FRIEND] = (c, p) => AddFriend(c.Account, Read<NameData>(p, 0).Name);
            game.Handlers[(byte)C2G.REPLY_ADD_FRIEND] = (c, p) => ReplyAddFriend(c.Account, Read<RelationData>(p, 0));
            game.Handlers[(byte)C2G.CHANGE_RELATION] = (c, p) => ChangeRelation(c.Account, Read<RelationData>(p, 0));
            game.Handlers[(byte)C2G.MOBILE_GET_RECOMMAND_FRIEND] = (c, p) => RecommendFriends(c);
            game.Handlers[(byte)C2G.MOBILE_UPDATE_MOOD_MSG] = (c, p) => UpdateMood(c.Account, Read<MemoData>(p, 0).MoodMsg);
            game.Handlers[(byte)C2G.WHISPER] = (c, p) => Whisper(c.Account, Read<WhisperData>(p, 0));
        }

        // ---- what a test (or a bot) does ----

        /// <summary>
        /// One account asks another to be friends (a bot asking a player).
        /// </summary>
        public void AskFriend(Account from, Account to)
        {
            lock (servers.Sync)
            {
                AddFriend(from, to.Nickname);
            }
        }

        /// <summary>
        /// One account whispers to another (a bot talking to a player).
        /// </summary>
        public void SendWhisper(Account from, Account to, string message)
        {
            lock (servers.Sync)
            {
                Whisper(from, new WhisperData { ID = (int)to.Idx, Name = to.Nickname, Message = message });
            }
        }

        // ---- pushes and requests ----

        /// <summary>
        /// After the validate exchange: the player's base data, groups (with the lovers' group -2 while
        /// there are lovers), lovers, friends and their mood messages; the player's friends learn that
        /// the player is online.
        /// </summary>
        private void PushSocial(Connection connection)
        {
            Account me = connection.Account;
            BaseData self = new BaseData { ID = (int)me.Idx, Name = me.Nickname, State = State(me), MoodMsg = me.MoodMsg };
            connection.Send((byte)G2C.PLAYER_BASE_DATA, self.ToBytes());

            List<GroupData> groups = new List<GroupData>();
            if (me.Lovers.Count > 0)
            {
                groups.Add(new GroupData { ID = -2, Relation = ENUM_RELATION.LOVER });
            }
            groups.AddRange(me.Groups);
            connection.Send((byte)G2C.GROUP_LIST, ListToBytes(groups));

            List<MemoData> memos = new List<MemoData>();
            List<MemberData> lovers = new List<MemberData>();
            foreach (uint idx in me.Lovers)
            {
                Account other = servers.Accounts.Find(idx);
                lovers.Add(Member(other, -2, ENUM_RELATION.LOVER));
                memos.Add(new MemoData { ID = (int)other.Idx, MoodMsg = other.MoodMsg });
            }
            byte[] head = new LoverHeadData { SubCmd = G2C_LOVER.LOVER_LIST }.ToBytes();
            connection.Send((byte)G2C.LOVER_PACKET, Concat(head, ListToBytes(lovers)));

            List<MemberData> friends = new List<MemberData>();
            foreach (KeyValuePair<uint, int> friend in me.Friends)
            {
                Account other = servers.Accounts.Find(friend.Key);
                friends.Add(Member(other, friend.Value, ENUM_RELATION.FRIENDLIST));
                memos.Add(new MemoData { ID = (int)other.Idx, MoodMsg = other.MoodMsg });
            }
            connection.Send((byte)G2C.FRIEND_LIST, ListToBytes(friends));
            connection.Send((byte)G2C.FRIEND_MEMO_LIST, ListToBytes(memos));

            StateData online = new StateData { ID = (int)me.Idx, State = State(me), ServerName = ServerName };
            SendToFriends(me, (byte)G2C.PLAYER_LOGIN, online.ToBytes());
        }

        /// <summary>
        /// A player's client has gone: the player's friends learn that the player is offline, as they
        /// learned of the login.
        /// </summary>
        internal void LogOut(Account me)
        {
            lock (servers.Sync)
            {
                if (me == null || IsOnline(me))
                {
                    return;
                }
                StateData offline = new StateData { ID = (int)me.Idx, State = State(me), ServerName = string.Empty };
                SendToFriends(me, (byte)G2C.PLAYER_LOGOUT, offline.ToBytes());
            }
        }

        /// <summary>
        /// ADD_FRIEND by nickname: a refusal goes back at once (ADD_FRIEND with the reason); otherwise
        /// the named player is asked (QUERY_ADD_FRIEND), and a bot says yes at once.
        /// </summary>
        private void AddFriend(Account me, string name)
        {
            Account other = null;
            foreach (Account account in servers.Accounts.All())
            {
                if (account.HasPlayer && account.Nickname == name)
                {
                    other = account;
                }
            }

            ENUM_RELATION result = ENUM_RELATION.FRIENDLIST;
            if (other == null)                                  result = ENUM_RELATION.NOTFOUND;
            else if (other == me)                               result = ENUM_RELATION.SELF_ERROR;
            else if (me.Lovers.Contains(other.Idx))             result = ENUM_RELATION.LOVER;
            else if (me.Friends.ContainsKey(other.Idx))         result = ENUM_RELATION.EXISTED;
            else if (me.Friends.Count >= Const.MAX_FRIEND)      result = ENUM_RELATION.EXCEED;
            else if (!IsOnline(other))                          result = ENUM_RELATION.LOGOUT;
            if (result != ENUM_RELATION.FRIENDLIST)
            {
                AddFriendData refusal = new AddFriendData { Result = result };
                refusal.Member.Name = name;
                Send(me, (byte)G2C.ADD_FRIEND, refusal.ToBytes());
                return;
            }

            if (!other.FriendRequests.Contains(me.Idx))
            {
                other.FriendRequests.Add(me.Idx);
            }
            if (other.Bot)
            {
                ReplyAddFriend(other, new RelationData { ID = (int)me.Idx, Relation = ENUM_RELATION.FRIENDLIST });
                return;
            }
            NameData query = new NameData { ID = (int)me.Idx, Name = me.Nickname };
            Send(other, (byte)G2C.QUERY_ADD_FRIEND, query.ToBytes());
        }

        /// <summary>
        /// REPLY_ADD_FRIEND to a waiting request: yes makes both friends and sends ADD_FRIEND to both;
        /// no tells the one who asked.
        /// </summary>
        private void ReplyAddFriend(Account me, RelationData reply)
        {
            uint askerIdx = (uint)reply.ID;
            Account asker = servers.Accounts.Find(askerIdx);
            if (asker == null || !me.FriendRequests.Remove(askerIdx))
            {
                return;
            }
            if (reply.Relation != ENUM_RELATION.FRIENDLIST)
            {
                AddFriendData refusal = new AddFriendData { Result = ENUM_RELATION.REJECT };
                refusal.Member.Name = me.Nickname;
                Send(asker, (byte)G2C.ADD_FRIEND, refusal.ToBytes());
                return;
            }

            me.Befriend(asker);
            Send(asker, (byte)G2C.ADD_FRIEND, new AddFriendData { Result = ENUM_RELATION.FRIENDLIST, Member = Member(me, 0, ENUM_RELATION.FRIENDLIST) }.ToBytes());
            Send(me, (byte)G2C.ADD_FRIEND, new AddFriendData { Result = ENUM_RELATION.FRIENDLIST, Member = Member(asker, 0, ENUM_RELATION.FRIENDLIST) }.ToBytes());
            SendMemo(asker, me);
            SendMemo(me, asker);
        }

        /// <summary>
        /// CHANGE_RELATION NONE deletes a friend on both sides; both are told with CHANGE_RELATION.
        /// </summary>
        private void ChangeRelation(Account me, RelationData change)
        {
            Account other = servers.Accounts.Find((uint)change.ID);
            if (other == null || change.Relation != ENUM_RELATION.NONE || !me.Friends.Remove(other.Idx))
            {
                return;
            }
            other.Friends.Remove(me.Idx);
            Send(me, (byte)G2C.CHANGE_RELATION, new RelationData { ID = (int)other.Idx, Relation = ENUM_RELATION.NONE }.ToBytes());
            Send(other, (byte)G2C.CHANGE_RELATION, new RelationData { ID = (int)me.Idx, Relation = ENUM_RELATION.NONE }.ToBytes());
        }

        /// <summary>
        /// MOBILE_GET_RECOMMAND_FRIEND: players who are neither the asker nor a friend or lover, online
        /// ones first.
        /// </summary>
        private void RecommendFriends(Connection connection)
        {
            Account me = connection.Account;
            List<NameData> names = new List<NameData>();
            foreach (Account other in servers.Accounts.All().OrderByDescending(IsOnline))
            {
                if (names.Count < RecommendCount && other.HasPlayer && other != me
                    && !me.Friends.ContainsKey(other.Idx) && !me.Lovers.Contains(other.Idx))
                {
                    names.Add(new NameData { ID = (int)other.Idx, Name = other.Nickname });
                }
            }
            connection.Send((byte)G2C.MOBILE_GET_RECOMMAND_FRIEND, ListToBytes(names));
        }

        /// <summary>
        /// MOBILE_UPDATE_MOOD_MSG: the new mood goes to the player and to the online friends and lovers
        /// (MOBILE_REFRESH_MOOD_MSG).
        /// </summary>
        private void UpdateMood(Account me, string mood)
        {
            me.MoodMsg = mood;
            byte[] memo = new MemoData { ID = (int)me.Idx, MoodMsg = mood }.ToBytes();
            Send(me, (byte)G2C.MOBILE_REFRESH_MOOD_MSG, memo);
            SendToFriends(me, (byte)G2C.MOBILE_REFRESH_MOOD_MSG, memo);
        }

        /// <summary>
        /// WHISPER to a friend or lover: WHISPER_RESULT to the sender (HE_IS_LOGOUT while the receiver is
        /// offline, NOTFOUND for anyone else), SEND_WHISPER to the receiver; a bot answers a player "Re: " and
        /// the message.
        /// </summary>
        private void Whisper(Account me, WhisperData whisper)
        {
            Account other = servers.Accounts.Find((uint)whisper.ID);
            ENUM_RESULT result = ENUM_RESULT.SUCCESS;
            if (other == null || !(me.Friends.ContainsKey(other.Idx) || me.Lovers.Contains(other.Idx)))
            {
                result = ENUM_RESULT.NOTFOUND;
            }
            else if (!IsOnline(other))
            {
                result = ENUM_RESULT.HE_IS_LOGOUT;
            }
            Send(me, (byte)G2C.WHISPER_RESULT, new WhisperResultData { Result = result, ID = whisper.ID }.ToBytes());
            if (result != ENUM_RESULT.SUCCESS)
            {
                return;
            }

            WhisperData delivered = new WhisperData
            {
                ID = (int)me.Idx, Name = me.Nickname, Type = whisper.Type, Color = whisper.Color, State = whisper.State, Message = whisper.Message,
            };
            Send(other, (byte)G2C.SEND_WHISPER, delivered.ToBytes());
            if (other.Bot && !me.Bot)
            {
                Whisper(other, new WhisperData { ID = (int)me.Idx, Name = me.Nickname, Message = "Re: " + whisper.Message });
            }
        }

        // ---- helpers ----

        private bool IsOnline(Account account)
        {
            return account.Bot ? account.BotOnline : ConnectionOf(account) != null;
        }

        /// <summary>
        /// The state bits: 1 male, 2 online.
        /// </summary>
        private byte State(Account account)
        {
            return (byte)((account.Sex == (byte)NetworkConst.eGENDER.eG_Boy ? 1 : 0) | (IsOnline(account) ? 2 : 0));
        }

        private MemberData Member(Account account, int group, ENUM_RELATION relation)
        {
            return new MemberData
            {
                ID = (int)account.Idx, Name = account.Nickname, GroupID = group, State = State(account), Relation = relation,
                ServerName = IsOnline(account) ? ServerName : string.Empty,
            };
        }

        private void SendMemo(Account to, Account about)
        {
            Send(to, (byte)G2C.MOBILE_REFRESH_MOOD_MSG, new MemoData { ID = (int)about.Idx, MoodMsg = about.MoodMsg }.ToBytes());
        }

        private Connection ConnectionOf(Account account)
        {
            Connection found = null;
            foreach (Connection connection in game.Connections)
            {
                if (connection.Account == account)
                {
                    found = connection;
                }
            }
            return found;
        }

        /// <summary>
        /// To the account's client, when it has one.
        /// </summary>
        private void Send(Account account, byte command, byte[] payload)
        {
            Connection connection = ConnectionOf(account);
            if (connection != null)
            {
                connection.Send(command, payload);
            }
        }

        private void SendToFriends(Account account, byte command, byte[] payload)
        {
            foreach (uint idx in account.Friends.Keys)
            {
                Send(servers.Accounts.Find(idx), command, payload);
            }
            foreach (uint idx in account.Lovers)
            {
                Send(servers.Accounts.Find(idx), command, payload);
            }
        }

        private static byte[] Concat(byte[] first, byte[] second)
        {
            byte[] all = new byte[first.Length + second.Length];
            first.CopyTo(all, 0);
            second.CopyTo(all, first.Length);
            return all;
        }
    }
}
