// Stand-in for the game's servers: the in-memory state of one account.
using System.Collections.Generic;
using NSNetwork;

namespace StandIn
{
    /// <summary>
    /// One account's state. The other areas add their own state (fish, friends, scores ...) in
    /// partial files of this class.
    /// </summary>
    public partial class Account
    {
        public readonly string Name;
        public string Password;

        /// <summary>
        /// The player's number (LOGIN_PERMISSION_DATA_BYTE.idx).
        /// </summary>
        public readonly uint Idx;

        /// <summary>
        /// Handed out by the login server with the transfer; the central and game servers let in only
        /// a login that carries it.
        /// </summary>
        public uint CheckKey;

        /// <summary>
        /// Null until the player is created.
        /// </summary>
        public string Nickname;
        public byte Sex;
        public byte Device;

        public bool HasPlayer { get { return Nickname != null; } }

        public Account(string name, string password, uint idx)
        {
            Name = name;
            Password = password;
            Idx = idx;
        }

        /// <summary>
        /// The login data the servers send back: name, idx and checkkey.
        /// </summary>
        public LOGIN_PERMISSION_DATA_BYTE PermissionData()
        {
            LOGIN_PERMISSION_DATA_BYTE data = new LOGIN_PERMISSION_DATA_BYTE();
            data.SetName(Name);
            data.idx = Idx;
            data.checkkey = CheckKey;
            return data;
        }
    }

    /// <summary>
    /// The accounts by name. An unknown name that logs in becomes a new account with that password
    /// (and no player yet).
    /// </summary>
    public class AccountStore
    {
        private readonly object sync;
        private readonly Dictionary<string, Account> byName = new Dictionary<string, Account>();
        private uint lastIdx;

        public AccountStore(object sync)
        {
            this.sync = sync;
        }

        /// <summary>
        /// A new account, or the existing one of that name with its password set.
        /// </summary>
        public Account Add(string name, string password)
        {
            lock (sync)
            {
                Account account;
                if (byName.TryGetValue(name, out account))
                {
                    account.Password = password;
                    return account;
                }
                account = new Account(name, password, ++lastIdx);
                byName.Add(name, account);
                return account;
            }
        }

        public Account Find(string name)
        {
            lock (sync)
            {
                Account account;
                byName.TryGetValue(name, out account);
                return account;
            }
        }

        public Account Find(uint idx)
        {
            lock (sync)
            {
                foreach (Account account in byName.Values)
                {
                    if (account.Idx == idx)
                    {
                        return account;
                    }
                }
                return null;
            }
        }

        public List<Account> All()
        {
            lock (sync)
            {
                return new List<Account>(byName.Values);
            }
        }
    }
}
