// Stand-in for the game's game server: the rhythm game's score requests (upload a score, my stars, a song's top
// scores, all stars), with each account's best scores kept in memory.
using System.Collections.Generic;
using NSNetwork;

namespace StandIn
{
    /// <summary>
    /// An account's best on one song and level: the highest score and the most stars uploaded there.
    /// </summary>
    public class MusicRecord
    {
        public uint Score;
        public byte Star;
    }

    public partial class Account
    {
        /// <summary>
        /// The best per song and level; the key is (song ID, level as ENUM_LEVEL's byte).
        /// </summary>
        public readonly Dictionary<(uint SongID, byte Level), MusicRecord> MusicRecords = new Dictionary<(uint SongID, byte Level), MusicRecord>();
    }

    /// <summary>
    /// The score requests of CMDPacketMgr, answered with its layouts:
    /// - C2G 136 (CMD_SCORE_DATA): keeps the higher score and the more stars on that song and level, answers G2C 138
    ///   with the stored best;
    /// - C2G 137: G2C 139, a count and the player's best on every song and level played;
    /// - C2G 138 (C_UINT_DATA song ID): G2C 140, the song ID, a count and each ranked player's best score on that song
    ///   with its level, best first;
    /// - C2G 139: G2C 141, a count and each ranked player's stars over all songs and levels, most first.
    /// The ranked players are the account itself, its friends and its lovers (RankedAccounts); one who never played
    /// the song has no row in G2C 140. Ties go to the lower member ID.
    /// </summary>
    public partial class GameServer
    {
        partial void RegisterMusic()
        {
            Handlers[(byte)C2G.MOBILE_UPLOAD_SCORE_REQ] = UploadScore;
            Handlers[(byte)C2G.MOBILE_GET_MY_STAR_REQ] = GetMyStar;
            Handlers[(byte)C2G.MOBILE_GET_ALL_SCORE_RED] = GetSongScore;
            Handlers[(byte)C2G.MOBILE_GET_ALL_STAR_RED] = GetAllStar;
        }

        private void UploadScore(Connection connection, byte[] payload)
        {
            C_STRUCT request = new C_STRUCT(new CMDPacketMgr.CMD_SCORE_DATA(), payload, 0);
            uint songID = (uint)request.GetValue((ushort)CMDPacketMgr.CMD_SCORE_DATA.EVALUE.SONG_ID);
            byte level = (byte)request.GetValue((ushort)CMDPacketMgr.CMD_SCORE_DATA.EVALUE.LEVEL);
            uint score = (uint)request.GetValue((ushort)CMDPacketMgr.CMD_SCORE_DATA.EVALUE.SCORE);
            byte star = (byte)request.GetValue((ushort)CMDPacketMgr.CMD_SCORE_DATA.EVALUE.STAR);

            Dictionary<(uint SongID, byte Level), MusicRecord> records = connection.Account.MusicRecords;
            MusicRecord record;
            if (!records.TryGetValue((songID, level), out record))
            {
                record = new MusicRecord();
                records.Add((songID, level), record);
            }
            if (score > record.Score)
            {
                record.Score = score;
            }
            if (star > record.Star)
            {
                record.Star = star;
            }

            connection.Send((byte)G2C.MOBILE_UPLOAD_SCORE_ACK, ScoreData(songID, level, record));
        }

        private void GetMyStar(Connection connection, byte[] payload)
        {
            List<byte> reply = new List<byte>();
            Dictionary<(uint SongID, byte Level), MusicRecord> records = connection.Account.MusicRecords;
            reply.AddRange(Count(records.Count));
            foreach (KeyValuePair<(uint SongID, byte Level), MusicRecord> pair in records)
            {
                reply.AddRange(ScoreData(pair.Key.SongID, pair.Key.Level, pair.Value).Struct2Byte());
            }
            connection.Send((byte)G2C.MOBILE_GET_MY_STAR_ACK, reply.ToArray());
        }

        private void GetSongScore(Connection connection, byte[] payload)
        {
            C_STRUCT request = new C_STRUCT(new C_UINT_DATA(), payload, 0);
            uint songID = (uint)request.GetValue((ushort)0);

            // Each ranked player's best score on the song, over its levels.
            List<(uint MemberID, uint Score, byte Level)> rows = new List<(uint MemberID, uint Score, byte Level)>();
            foreach (Account member in RankedAccounts(connection.Account))
            {
                bool played = false;
                (uint MemberID, uint Score, byte Level) best = (member.Idx, 0u, (byte)0);
                foreach (KeyValuePair<(uint SongID, byte Level), MusicRecord> pair in member.MusicRecords)
                {
                    if (pair.Key.SongID == songID && (!played || pair.Value.Score > best.Score))
                    {
                        played = true;
                        best = (member.Idx, pair.Value.Score, pair.Key.Level);
                    }
                }
                if (played)
                {
                    rows.Add(best);
                }
            }
            rows.Sort((a, b) => a.Score != b.Score ? b.Score.CompareTo(a.Score) : a.MemberID.CompareTo(b.MemberID));

            C_STRUCT head = new C_STRUCT(new CMDPacketMgr.CMD_SONG_SCORE_HEAD());
            head.SetValue((ushort)CMDPacketMgr.CMD_SONG_SCORE_HEAD.EVALUE.SONG_ID, songID);
            head.SetValue((ushort)CMDPacketMgr.CMD_SONG_SCORE_HEAD.EVALUE.COUNT, (ushort)rows.Count);
            List<byte> reply = new List<byte>(head.Struct2Byte());
            foreach ((uint MemberID, uint Score, byte Level) row in rows)
            {
                C_STRUCT item = new C_STRUCT(new CMDPacketMgr.CMD_SONG_SCORE_ITEM());
                item.SetValue((ushort)CMDPacketMgr.CMD_SONG_SCORE_ITEM.EVALUE.MEMBER_ID, row.MemberID);
                item.SetValue((ushort)CMDPacketMgr.CMD_SONG_SCORE_ITEM.EVALUE.SCORE, row.Score);
                item.SetValue((ushort)CMDPacketMgr.CMD_SONG_SCORE_ITEM.EVALUE.LEVEL, row.Level);
                reply.AddRange(item.Struct2Byte());
            }
            connection.Send((byte)G2C.MOBILE_GET_ALL_SCORE_ACK, reply.ToArray());
        }

        private void GetAllStar(Connection connection, byte[] payload)
        {
            List<(uint MemberID, ushort Stars)> rows = new List<(uint MemberID, ushort Stars)>();
            foreach (Account member in RankedAccounts(connection.Account))
            {
                int stars = 0;
                foreach (MusicRecord record in member.MusicRecords.Values)
                {
                    stars += record.Star;
                }
                rows.Add((member.Idx, (ushort)System.Math.Min(stars, ushort.MaxValue)));
            }
            rows.Sort((a, b) => a.Stars != b.Stars ? b.Stars.CompareTo(a.Stars) : a.MemberID.CompareTo(b.MemberID));

            List<byte> reply = new List<byte>(Count(rows.Count));
            foreach ((uint MemberID, ushort Stars) row in rows)
            {
                C_STRUCT item = new C_STRUCT(new CMDPacketMgr.CMD_STAR_ITEM());
                item.SetValue((ushort)CMDPacketMgr.CMD_STAR_ITEM.EVALUE.MEMBER_ID, row.MemberID);
                item.SetValue((ushort)CMDPacketMgr.CMD_STAR_ITEM.EVALUE.STAR_NUMBER, row.Stars);
                reply.AddRange(item.Struct2Byte());
            }
            connection.Send((byte)G2C.MOBILE_GET_ALL_STAR_ACK, reply.ToArray());
        }

        /// <summary>
        /// The account, its friends and its lovers (the social part's lists), the players a ranking holds.
        /// </summary>
        private List<Account> RankedAccounts(Account account)
        {
            List<Account> members = new List<Account>();
            members.Add(account);
            List<uint> idxs = new List<uint>(account.Friends.Keys);
            idxs.AddRange(account.Lovers);
            foreach (uint idx in idxs)
            {
                Account friend = Servers.Accounts.Find(idx);
                if (friend != null && !members.Contains(friend))
                {
                    members.Add(friend);
                }
            }
            return members;
        }

        private static C_STRUCT ScoreData(uint songID, byte level, MusicRecord record)
        {
            C_STRUCT data = new C_STRUCT(new CMDPacketMgr.CMD_SCORE_DATA());
            data.SetValue((ushort)CMDPacketMgr.CMD_SCORE_DATA.EVALUE.SONG_ID, songID);
            data.SetValue((ushort)CMDPacketMgr.CMD_SCORE_DATA.EVALUE.LEVEL, level);
            data.SetValue((ushort)CMDPacketMgr.CMD_SCORE_DATA.EVALUE.SCORE, record.Score);
            data.SetValue((ushort)CMDPacketMgr.CMD_SCORE_DATA.EVALUE.STAR, record.Star);
            return data;
        }

        private static byte[] Count(int count)
        {
            C_STRUCT data = new C_STRUCT(new CMDPacketMgr.CMD_LIST_COUNT());
            data.SetValue((ushort)CMDPacketMgr.CMD_LIST_COUNT.EVALUE.COUNT, (ushort)count);
            return data.Struct2Byte();
        }
    }
}
