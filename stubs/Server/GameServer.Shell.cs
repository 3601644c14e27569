// Stand-in for the game's game server: the home screen's part: the attendance books (the daily check-in, the
// token data, the prizes on the stamps), the reward box, and the refresh of the platform's session key.
using System;
using System.Collections.Generic;
using System.Text;
using NSNetwork;

namespace StandIn
{
    /// <summary>
    /// A prize on one stamp of an attendance book. The client's AttandanceProfile lists the same prizes
    /// (RewardID, event, TokenNum, ItemID) to know which stamps carry one.
    /// </summary>
    public class StampPrize
    {
        public uint RewardID;
        public byte TokenNum;
        public uint ItemID;
        public ENUM_REWARD_TYPE Type;
        public uint ItemNum;
        public string ItemName;
    }

    /// <summary>
    /// One attendance book (an event) of an account and the account's place in it. Each day, every log-in
    /// adds one to Progress up to Target; reaching Target earns the next stamp (TokenNum), and a stamp with a
    /// prize puts the prize into the reward box. LastTokenNum is how many stamps the client has been shown.
    /// </summary>
    public class AttendanceBook
    {
        public uint EventID;

        /// <summary>
        /// What counts towards the day's target, sent as is: 1, logging in.
        /// </summary>
        public uint TargetID = 1;

        /// <summary>
        /// Log-ins a day that earn a stamp (the client's AttandanceProfile shows it as the progress target).
        /// </summary>
        public uint Target = 1;

        public byte Stamps;
        public List<StampPrize> Prizes = new List<StampPrize>();

        /// <summary>
        /// Log-ins on the day of LastCheckIn.
        /// </summary>
        public uint Progress;
        public byte TokenNum;
        public byte LastTokenNum;

        /// <summary>
        /// The day of the last log-in; an earlier day starts the day's progress again.
        /// </summary>
        public DateTime LastCheckIn = DateTime.MinValue;

        /// <summary>
        /// The books every new account takes part in: the events 101 and 102 of the client's
        /// AttandanceProfile (the first and second books), with the prizes listed there.
        /// </summary>
        public static List<AttendanceBook> Running()
        {
            return new List<AttendanceBook>
            {
                new AttendanceBook
                {
                    EventID = 101, Stamps = 7,
                    Prizes =
                    {
                        new StampPrize { RewardID = 1, TokenNum = 1, ItemID = 27010002, Type = ENUM_REWARD_TYPE.eShellMoney, ItemNum = 50, ItemName = "50 Shells" },
                        new StampPrize { RewardID = 2, TokenNum = 7, ItemID = 1, Type = ENUM_REWARD_TYPE.ePCItem, ItemNum = 1, ItemName = "Sticker Pack" },
                    },
                },
                new AttendanceBook
                {
                    EventID = 102, Stamps = 10,
                    Prizes =
                    {
                        new StampPrize { RewardID = 3, TokenNum = 1, ItemID = 27010003, Type = ENUM_REWARD_TYPE.eShellMoney, ItemNum = 100, ItemName = "100 Shells" },
                        new StampPrize { RewardID = 4, TokenNum = 10, ItemID = 2, Type = ENUM_REWARD_TYPE.ePCItem, ItemNum = 1, ItemName = "Party Hat" },
                    },
                },
            };
        }
    }

    /// <summary>
    /// One reward in an account's reward box.
    /// </summary>
    public class Reward
    {
        public uint SerialNo;
        public uint ItemID;
        public uint ItemNum;
        public ENUM_REWARD_TYPE Type;
        public string ItemName;

        /// <summary>
        /// Where it came from, shown under its name.
        /// </summary>
        public string Message;

        /// <summary>
        /// After this it can no longer be received, and the box no longer lists it.
        /// </summary>
        public DateTime End;
        public bool Received;
    }

    public partial class Account
    {
        public readonly List<AttendanceBook> AttendanceBooks = AttendanceBook.Running();
        public readonly List<Reward> Rewards = new List<Reward>();

        /// <summary>
        /// The serial number of the last reward put into the box.
        /// </summary>
        public uint LastRewardSerialNo;

        /// <summary>
        /// The session key last handed out for the platform, null before the first refresh.
        /// </summary>
        public string SessionKey;

        /// <summary>
        /// A new reward with the next serial number, receivable for 30 days.
        /// </summary>
        public Reward AddReward(uint itemID, ENUM_REWARD_TYPE type, uint itemNum, string itemName, string message)
        {
            Reward reward = new Reward
            {
                SerialNo = ++LastRewardSerialNo, ItemID = itemID, Type = type, ItemNum = itemNum,
                ItemName = itemName, Message = message, End = DateTime.Now.AddDays(30),
            };
            Rewards.Add(reward);
            return reward;
        }
    }

    public partial class GameServer
    {
        const int TOKEN_MAX = 4;
        const int BOOK_PRIZE_MAX = 40;
        const int REWARD_MAX = 16;
        const string ATTENDANCE_PRIZE_MESSAGE = "Attendance book";
        const string END_TIME_FORMAT = "yyyy/MM/dd HH:mm";

        partial void RegisterShell()
        {
            Handlers[(byte)C2G.C2SOCIAL_MOBILE_ATTENDANCEBOOK_GET_TOKEN_DATA_REQ] = SendTokenData;
            Handlers[(byte)C2G.C2SOCIAL_MOBILE_REWARD_GET_DATA_REQ] = (connection, payload) => SendRewardList(connection);
            Handlers[(byte)C2G.C2SOCIAL_MOBILE_REWARD_RECEIVE_REQ] = ReceiveReward;
            Handlers[(byte)C2G.C2SOCIAL_MOBILE_LCCODE_GENERATE_REQ] = RefreshSessionKey;
            FirstRequestPushes.Add(CheckIn);
            FirstRequestPushes.Add(SendRewardList);
        }

        /// <summary>
        /// The day's log-in in every book, then the prizes of the books (which unlock the client's attendance
        /// button) and, when a book has a stamp the client has not shown yet, the new-stamp notice.
        /// </summary>
        void CheckIn(Connection connection)
        {
            Account account = connection.Account;
            DateTime today = DateTime.Today;
            foreach (AttendanceBook book in account.AttendanceBooks)
            {
                if (book.LastCheckIn.Date != today)
                {
                    book.LastCheckIn = today;
                    book.Progress = 0;
                }
                if (book.Progress >= book.Target)
                {
                    continue;
                }
                book.Progress++;
                if (book.Progress < book.Target || book.TokenNum >= book.Stamps)
                {
                    continue;
                }
                book.TokenNum++;
                foreach (StampPrize prize in book.Prizes)
                {
                    if (prize.TokenNum == book.TokenNum)
                    {
                        account.AddReward(prize.ItemID, prize.Type, prize.ItemNum, prize.ItemName, ATTENDANCE_PRIZE_MESSAGE);
                    }
                }
            }

            if (account.AttendanceBooks.Count == 0)
            {
                return;
            }
            C_STRUCT prizes = new C_STRUCT(new CBookClientRewardData());
            ushort count = 0;
            foreach (AttendanceBook book in account.AttendanceBooks)
            {
                foreach (StampPrize prize in book.Prizes)
                {
                    if (count == BOOK_PRIZE_MAX)
                    {
                        break;
                    }
                    tagBookClientRewardData data = new tagBookClientRewardData();
                    data.RewardID = prize.RewardID;
                    data.uiEventID = book.EventID;
                    data.uiItemID = prize.ItemID;
                    data.ucTokenNum = prize.TokenNum;
                    data.ucRewardType = (byte)prize.Type;
                    data.acItemName = prize.ItemName;
                    prizes.SetValue((ushort)CBookClientRewardData.EVALUE.REWARD, count++, data);
                }
            }
            prizes.SetValue((ushort)CBookClientRewardData.EVALUE.REWARD_NUM, count);
            connection.Send((byte)G2C.SOCIAL2C_MOBILE_ATTENDANCEBOOK_GET_REWARD_DATA_ACK, prizes);

            AttendanceBook unseen = account.AttendanceBooks.Find(b => b.TokenNum > b.LastTokenNum);
            if (unseen != null)
            {
                C_STRUCT notice = new C_STRUCT(new C_UINT_DATA());
                notice.SetValue((ushort)0, unseen.EventID);
                connection.Send((byte)G2C.SOCIAL2C_MOBILE_ATTENDANCEBOOK_RECEIVE_NOTIFY, notice);
            }
        }

        /// <summary>
        /// The account's place in its books (the first four); the stamps sent count as shown from then on.
        /// </summary>
        void SendTokenData(Connection connection, byte[] payload)
        {
            C_STRUCT reply = new C_STRUCT(new CListTokenData());
            ushort count = 0;
            foreach (AttendanceBook book in connection.Account.AttendanceBooks)
            {
                if (count == TOKEN_MAX)
                {
                    break;
                }
                tagTokenData data = new tagTokenData();
                data.EventID = book.EventID;
                data.TargetID = book.TargetID;
                data.Progress = book.LastCheckIn.Date == DateTime.Today ? book.Progress : 0;
                data.TokenNum = book.TokenNum;
                data.LastTokenNum = book.LastTokenNum;
                reply.SetValue((ushort)CListTokenData.EVALUE.TOKEN, count++, data);
                book.LastTokenNum = book.TokenNum;
            }
            reply.SetValue((ushort)CListTokenData.EVALUE.TOKEN_NUM, count);
            connection.Send((byte)G2C.SOCIAL2C_MOBILE_ATTENDANCEBOOK_GET_TOKEN_DATA_ACK, reply);
        }

        /// <summary>
        /// The rewards that have not expired, received or not, the newest sixteen.
        /// </summary>
        void SendRewardList(Connection connection)
        {
            List<Reward> listed = new List<Reward>();
            DateTime now = DateTime.Now;
            foreach (Reward reward in connection.Account.Rewards)
            {
                if (reward.End > now)
                {
                    listed.Add(reward);
                }
            }
            if (listed.Count > REWARD_MAX)
            {
                listed.RemoveRange(0, listed.Count - REWARD_MAX);
            }

            C_STRUCT reply = new C_STRUCT(new CListRewardData());
            for (int i = 0; i < listed.Count; i++)
            {
                Reward reward = listed[i];
                tagRewardData data = new tagRewardData();
                data.RewardSerialNo = reward.SerialNo;
                data.uiItemID = reward.ItemID;
                data.ItemNum = reward.ItemNum;
                data.ucRewardType = (byte)reward.Type;
                data.ucIsReceive = (byte)(reward.Received ? 1 : 0);
                data.EndTime = reward.End.ToString(END_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                data.ItemName = reward.ItemName;
                data.acRewardMsg = reward.Message;
                reply.SetValue((ushort)CListRewardData.EVALUE.REWARD, (ushort)i, data);
            }
            reply.SetValue((ushort)CListRewardData.EVALUE.REWARD_NUM, (ushort)listed.Count);
            connection.Send((byte)G2C.SOCIAL2C_MOBILE_REWARD_GET_DATA_ACK, reply);
        }

        /// <summary>
        /// Receives one reward: not in the box, already received or expired are refused; a reward for the
        /// PC game goes to the PC game (eToWe5Online), the others to the aquarium (eToAquariem), where shell money
        /// is added to the tank's.
        /// </summary>
        void ReceiveReward(Connection connection, byte[] payload)
        {
            uint serialNo = (uint)new C_STRUCT(new C_UINT_DATA(), payload, 0).GetValue((ushort)0);
            Reward reward = connection.Account.Rewards.Find(r => r.SerialNo == serialNo);
            ENUM_REWARD_RECEIVE_RESULT result;
            if (reward == null)
            {
                result = ENUM_REWARD_RECEIVE_RESULT.eNotExist;
            }
            else if (reward.Received)
            {
                result = ENUM_REWARD_RECEIVE_RESULT.eAlreadyReceive;
            }
            else if (reward.End <= DateTime.Now)
            {
                result = ENUM_REWARD_RECEIVE_RESULT.eExpired;
            }
            else
            {
                reward.Received = true;
                if (reward.Type == ENUM_REWARD_TYPE.eShellMoney)
                {
                    connection.Account.Aquarium.ShellMoney += (int)reward.ItemNum;
                }
                result = reward.Type == ENUM_REWARD_TYPE.ePCItem
                    ? ENUM_REWARD_RECEIVE_RESULT.eToWe5Online
                    : ENUM_REWARD_RECEIVE_RESULT.eToAquariem;
            }

            C_STRUCT reply = new C_STRUCT(new CReceiveResultData());
            reply.SetValue((ushort)CReceiveResultData.EVALUE.REWARD_SERIAL_NO, serialNo);
            reply.SetValue((ushort)CReceiveResultData.EVALUE.RECEIVE_RESULT_CODE, (byte)result);
            connection.Send((byte)G2C.SOCIAL2C_MOBILE_REWARD_RECEIVE_ACK, reply);
        }

        /// <summary>
        /// A fresh session key for the account, kept as its current one and sent to the client.
        /// </summary>
        void RefreshSessionKey(Connection connection, byte[] payload)
        {
            string key = Guid.NewGuid().ToString("N").ToUpperInvariant();
            connection.Account.SessionKey = key;
            C_STRUCT reply = new C_STRUCT(new CLCCodeData());
            reply.SetValue((ushort)CLCCodeData.EVALUE.LC_CODE, Encoding.ASCII.GetBytes(key));
            connection.Send((byte)G2C.SOCIAL2C_MOBILE_LCCODE_GENERATE_ACK, reply);
        }
    }
}
