// Stand-in for the game server's aquarium part (the C2SOCIAL_AQUARIUM_* requests of AquariumMgr, NetPacketSend and
// the aquarium buttons), answered from each account's in-memory tank.
using System;
using System.Collections.Generic;
using NSNetwork;

namespace StandIn
{
    public partial class Account
    {
        /// <summary>
        /// The account's aquarium: fish, fodder stock, shell money, experience, level, capacity, treasure.
        /// </summary>
        public readonly AquariumTank Aquarium = new AquariumTank();
    }

    /// <summary>
    /// One fish kind on sale as a fry (the fry table of SOCIAL2C_AQUARIUM_FISH_SETTING_DATA_ACK). Kinds are
    /// grouped by hundreds as the client's pictures are (kind 1201: atlas Fish_12); a fry kind ends in 01.
    /// </summary>
    public class AquariumFishSetting
    {
        public uint Kind;
        public byte Level;              // the tank level that unlocks it
        public uint Cost;
        public ushort MaxHp;
        public byte DeltaHp;            // hunger points lost a second
        public uint BreedTime;          // seconds from one spawn to the next
        public ushort GrowTime;         // seconds a period lasts
        public ushort ShellMoney;       // shell money of a spawn
        public ushort Experience;       // experience of a spawn
        public uint Treasure;           // the treasure a crown or diamond fish drops instead of shell money, 0 for none
        public byte SaleState;          // eAQUA_PRODUCT_TRICK
    }

    public class AquariumFodderSetting
    {
        public uint Id;
        public int Cost;                // shell money a package
        public ushort DeltaHp;          // hunger points a portion gives back
        public byte NumberPerPackage;
    }

    public class AquariumLevelSetting
    {
        public byte Level;
        public uint TotalExperience;    // the experience that ends this level
        public int Prize;               // shell money given on reaching it
        public byte CapacityLimit;      // the largest tank this level allows
    }

    public class AquariumExpandSetting
    {
        public byte Capacity;
        public int Cost;
        public byte Level;              // the tank level needed to buy it
    }

    public class AquariumFish
    {
        public uint Id;
        public uint Kind;
        public byte Period;             // eAQUARIUM_FISH_PERIOD
        public bool InDepot;
        public ushort Hp;
        public ushort GrowTime;         // seconds left in this period
        public uint BreedTime;          // seconds left to the next spawn

        public AquariumFishSetting Setting { get { return AquariumTank.FindFishSetting(Kind); } }

        /// <summary>
        /// The price the tank pays for it: its cost times the ratio of its period, rounded up (as the sale
        /// detail shows it).
        /// </summary>
        public uint SalePrice
        {
            get
            {
                float[] ratio = { 0.5f, 0.75f, 1.0f, 1.2f };
                float price = Setting.Cost * (Period < ratio.Length ? ratio[Period] : 0f);
                uint whole = (uint)price;
                return price - whole > 0.001f ? whole + 1 : whole;
            }
        }

        public tagAQUARIUM_FISH_DATA ToData()
        {
            AquariumFishSetting setting = Setting;
            tagAQUARIUM_FISH_DATA data = new tagAQUARIUM_FISH_DATA();
            data.uiFishID = Id;
            data.uiFishKind = Kind;
            data.uiCost = setting.Cost;
            data.usMaxHP = setting.MaxHp;
            data.usLastHP = Hp;
            data.ucDeltaHP = setting.DeltaHp;
            data.ucFishLevel = setting.Level;
            data.uiRemnantBreedTime = BreedTime;
            data.usRemnantGrowTime = GrowTime;
            data.usHostShellMoney = setting.ShellMoney;
            data.usHostExperience = setting.Experience;
            data.uiHostTreasure = Period >= 2 ? setting.Treasure : 0;
            data.ucFishPeriod_ucOnSale = Period;
            data.bPosition_bCoinType = InDepot;
            return data;
        }
    }

    /// <summary>
    /// What one account has in its aquarium. A new account starts with some shell money and fodder, two fish in
    /// the tank and one in the depot.
    /// </summary>
    public class AquariumTank
    {
        public const byte LastPeriod = 3;           // AQUARIUM_FISH_PERIOD_DIAMOND
        public const ushort FodderLimit = 999;

        public static readonly List<AquariumFishSetting> FishSettings = new List<AquariumFishSetting>
        {
            new AquariumFishSetting { Kind = 1101, Level = 1, Cost = 100, MaxHp = 3600, DeltaHp = 1, BreedTime = 120, GrowTime = 300, Experience = 10, SaleState = 2 },
            new AquariumFishSetting { Kind = 1201, Level = 1, Cost = 150, MaxHp = 7200, DeltaHp = 2, BreedTime = 180, GrowTime = 600, Experience = 20, Treasure = 1 },
            new AquariumFishSetting { Kind = 1301, Level = 3, Cost = 400, MaxHp = 7200, DeltaHp = 1, BreedTime = 240, GrowTime = 900, ShellMoney = 30, Experience = 5 },
        };

        // Exactly three: the fodder stock travels as three counts in this order.
        public static readonly List<AquariumFodderSetting> FodderSettings = new List<AquariumFodderSetting>
        {
            new AquariumFodderSetting { Id = 1, Cost = 10, DeltaHp = 600, NumberPerPackage = 10 },
            new AquariumFodderSetting { Id = 2, Cost = 25, DeltaHp = 1500, NumberPerPackage = 10 },
            new AquariumFodderSetting { Id = 3, Cost = 60, DeltaHp = 3600, NumberPerPackage = 5 },
        };

        public static readonly List<AquariumLevelSetting> LevelSettings = new List<AquariumLevelSetting>
        {
            new AquariumLevelSetting { Level = 1, TotalExperience = 100, Prize = 0, CapacityLimit = 8 },
            new AquariumLevelSetting { Level = 2, TotalExperience = 300, Prize = 100, CapacityLimit = 10 },
            new AquariumLevelSetting { Level = 3, TotalExperience = 600, Prize = 200, CapacityLimit = 12 },
            new AquariumLevelSetting { Level = 4, TotalExperience = 600, Prize = 300, CapacityLimit = 12 },
        };

        public static readonly List<AquariumExpandSetting> ExpandSettings = new List<AquariumExpandSetting>
        {
            new AquariumExpandSetting { Capacity = 8, Cost = 300, Level = 1 },
            new AquariumExpandSetting { Capacity = 10, Cost = 600, Level = 2 },
            new AquariumExpandSetting { Capacity = 12, Cost = 1000, Level = 3 },
        };

        public int ShellMoney = 500;
        public uint Experience;
        public byte Level = 1;
        public byte MaxCapacity = 6;
        public uint Popularity;
        public uint Wallpaper = 1;                  // bundle BG_<id>
        public byte Light = 1;
        public readonly ushort[] Fodder = { 10, 0, 0 };
        public readonly List<AquariumFish> Fish = new List<AquariumFish>();
        public readonly Dictionary<uint, uint> Treasures = new Dictionary<uint, uint>();   // treasure id: number

        /// <summary>
        /// Portions dropped into the tank and not yet eaten or taken back, by fodder id.
        /// </summary>
        public readonly Dictionary<uint, int> FeedInWater = new Dictionary<uint, int>();

        // Spawns handed out and not picked up yet, by fish.
        internal readonly Dictionary<uint, tagAQUARIUM_PRIZE_DATA> PendingPrizes = new Dictionary<uint, tagAQUARIUM_PRIZE_DATA>();
        private uint lastFishId;

        public AquariumTank()
        {
            AddFish(1101, false, 0, 1800);
            AddFish(1201, false, 1, 5400);
            AddFish(1101, true, 0, 3600);
        }

        public static AquariumFishSetting FindFishSetting(uint kind)
        {
            return FishSettings.Find(s => s.Kind == kind);
        }

        public static AquariumLevelSetting FindLevelSetting(byte level)
        {
            return LevelSettings.Find(s => s.Level == level);
        }

        public byte TankCount { get { return (byte)Fish.FindAll(f => !f.InDepot).Count; } }
        public byte DepotCount { get { return (byte)Fish.FindAll(f => f.InDepot).Count; } }

        public AquariumFish FindFish(uint id)
        {
            return Fish.Find(f => f.Id == id);
        }

        /// <summary>
        /// A new fish of a kind of the fry table, with its period's full grow time and breed time.
        /// </summary>
        public AquariumFish AddFish(uint kind, bool inDepot, byte period, ushort hp)
        {
            AquariumFishSetting setting = FindFishSetting(kind);
            AquariumFish fish = new AquariumFish
            {
                Id = ++lastFishId, Kind = kind, Period = period, InDepot = inDepot, Hp = hp,
                GrowTime = period < LastPeriod ? setting.GrowTime : (ushort)0, BreedTime = setting.BreedTime,
            };
            Fish.Add(fish);
            return fish;
        }

        /// <summary>
        /// Adds experience and raises the level while the experience reaches the end of the level, giving
        /// each new level's prize.
        /// </summary>
        public void AddExperience(uint experience)
        {
            Experience += experience;
            AquariumLevelSetting setting = FindLevelSetting(Level);
            while (setting != null && Experience >= setting.TotalExperience)
            {
                AquariumLevelSetting next = FindLevelSetting((byte)(Level + 1));
                if (next == null)
                {
                    break;
                }
                Level = next.Level;
                ShellMoney += next.Prize;
                setting = next;
            }
        }
    }

    public partial class GameServer
    {
        partial void RegisterAquarium()
        {
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_FISH_DATA_REQ] = AquariumFishData;
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_SELL_FISH_REQ] = AquariumSellFish;
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_GROW_UP_REQ] = AquariumGrowUp;
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_EAT_FEED_REQ] = AquariumEatFeed;
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_USE_FEED_REQ] = AquariumUseFeed;
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_PICK_UP_TREASURE_REQ] = AquariumPickUp;
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_FISH_BASE_SETTING_REQ] = AquariumFishSettings;
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_SINGLE_LEVEL_SETTING_REQ] = AquariumLevel;
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_SINGLE_EXPAND_SETTING_REQ] = AquariumExpandOffer;
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_MOVE_FISH_REQ] = AquariumMoveFish;
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_BUY_REQ] = AquariumBuy;
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_FODDER_BASE_SETTING_REQ] = AquariumFodderSettings;
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_USER_FODDER_REQ] = (c, p) => SendAquariumFodder(c);
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_USER_TREASURE_REQ] = AquariumTreasures;
            Handlers[(byte)C2G.C2SOCIAL_AQUARIUM_REFRESH_REQ] = (c, p) => SendAquariumBase(c);
            // The open data seeds the client's tank level before the player first enters the tank.
            FirstRequestPushes.Add(SendAquariumOpen);
        }

        private static void SetBase(C_STRUCT reply, AquariumTank tank, ushort first)
        {
            tagAQUARIUM_BACKGROUND_OBJECT wallpaper = new tagAQUARIUM_BACKGROUND_OBJECT();
            wallpaper.uiItemID = tank.Wallpaper;
            reply.SetValue((ushort)(first + 1), wallpaper);
            reply.SetValue((ushort)(first + 2), tank.ShellMoney);
            reply.SetValue((ushort)(first + 3), tank.Experience);
            reply.SetValue((ushort)(first + 4), tank.Popularity);
            reply.SetValue((ushort)(first + 5), tank.Level);
            reply.SetValue((ushort)(first + 6), tank.MaxCapacity);
            reply.SetValue((ushort)(first + 7), tank.TankCount);
            reply.SetValue((ushort)(first + 8), tank.DepotCount);
            reply.SetValue((ushort)(first + 9), tank.Light);
        }

        private void SendAquariumOpen(Connection connection)
        {
            AquariumTank tank = connection.Account.Aquarium;
            C_STRUCT reply = new C_STRUCT(new CSOCIAL2C_AQUARIUM_OPEN_ACK_STRUCT());
            reply.SetValue((ushort)CSOCIAL2C_AQUARIUM_OPEN_ACK_STRUCT.EVALUE.HOST_ID, connection.Account.Idx);
            SetBase(reply, tank, (ushort)CSOCIAL2C_AQUARIUM_OPEN_ACK_STRUCT.EVALUE.BACKGROUND_OBJECT);
            connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_OPEN_ACK, reply);
        }

        private void SendAquariumBase(Connection connection)
        {
            C_STRUCT reply = new C_STRUCT(new CAQUARIUM_HOST_DATA());
            SetBase(reply, connection.Account.Aquarium, (ushort)CAQUARIUM_HOST_DATA.EVALUE.BACKGROUND_OBJECT);
            connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_REFRESH_BASE_DATA_ACK, reply);
        }

        // One fish, in the 44-byte record the client reads with CAQUARIUM_FISH_DATA.
        private void SendAquariumFish(Connection connection, AquariumFish fish)
        {
            connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_REFRESH_SINGLE_FISH_ACK, new AQUARIUM_FISH_DATA_BYTE(fish.ToData()).GetBytes());
        }

        private void SendAquariumFodder(Connection connection)
        {
            C_STRUCT reply = new C_STRUCT(new CAQUARIUM_USER_FODDER_DATA());
            ushort[] stock = connection.Account.Aquarium.Fodder;
            for (ushort i = 0; i < stock.Length; i++)
            {
                reply.SetValue((ushort)CAQUARIUM_USER_FODDER_DATA.EVALUE.NUMBER, i, stock[i]);
            }
            connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_USER_FODDER_DATA_ACK, reply);
        }

        private static void SendAquariumMessage(Connection connection, byte message)
        {
            C_STRUCT reply = new C_STRUCT(new C_BYTE_DATA());
            reply.SetValue((ushort)0, message);
            connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_MESSAGE, reply);
        }

        // 104: the tank of a host (the player's own, or another account's): base data and every fish.
        private void AquariumFishData(Connection connection, byte[] payload)
        {
            uint host = (uint)new C_STRUCT(new C_UINT_DATA(), payload, 0).GetValue((ushort)0);
            Account owner = Servers.Accounts.Find(host) ?? connection.Account;
            AquariumTank tank = owner.Aquarium;
            C_STRUCT reply = new C_STRUCT(new CSOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK_STRUCT());
            reply.SetValue((ushort)CSOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK_STRUCT.EVALUE.HOST_ID, owner.Idx);
            reply.SetValue((ushort)CSOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK_STRUCT.EVALUE.FISH_NUM, (short)tank.Fish.Count);
            SetBase(reply, tank, (ushort)CSOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK_STRUCT.EVALUE.BACKGROUND_OBJECT);
            for (ushort i = 0; i < tank.Fish.Count; i++)
            {
                reply.SetValue((ushort)CSOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK_STRUCT.EVALUE.FISH, i, tank.Fish[i].ToData());
            }
            connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK, reply);
        }

        // 113: the fry table. A fry's period byte is its on-sale mark (1 to 100 lists it), its breed time the
        // full breeding time.
        private void AquariumFishSettings(Connection connection, byte[] payload)
        {
            C_STRUCT reply = new C_STRUCT(new CAQUARIUM_FISHES_DATA());
            reply.SetValue((ushort)CAQUARIUM_FISHES_DATA.EVALUE.HOST_ID, connection.Account.Idx);
            reply.SetValue((ushort)CAQUARIUM_FISHES_DATA.EVALUE.FISH_NUM, (ushort)AquariumTank.FishSettings.Count);
            for (ushort i = 0; i < AquariumTank.FishSettings.Count; i++)
            {
                AquariumFishSetting setting = AquariumTank.FishSettings[i];
                tagAQUARIUM_FISH_DATA fry = new tagAQUARIUM_FISH_DATA();
                fry.uiFishKind = setting.Kind;
                fry.uiCost = setting.Cost;
                fry.usMaxHP = setting.MaxHp;
                fry.usLastHP = setting.MaxHp;
                fry.ucDeltaHP = setting.DeltaHp;
                fry.ucFishLevel = setting.Level;
                fry.uiRemnantBreedTime = setting.BreedTime;
                fry.usRemnantGrowTime = setting.GrowTime;
                fry.usHostShellMoney = setting.ShellMoney;
                fry.usHostExperience = setting.Experience;
                fry.ucFishPeriod_ucOnSale = 1;
                fry.ucBreedNumber_ucSaleState = setting.SaleState;
                reply.SetValue((ushort)CAQUARIUM_FISHES_DATA.EVALUE.FISH, i, fry);
            }
            connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_FISH_SETTING_DATA_ACK, reply);
        }

        // 118: the three fodder settings, in the order of the stock counts.
        private void AquariumFodderSettings(Connection connection, byte[] payload)
        {
            C_STRUCT reply = new C_STRUCT(new CAQUARIUM_FODDER_SETTING_DATA());
            reply.SetValue((ushort)CAQUARIUM_FODDER_SETTING_DATA.EVALUE.HOST_ID, connection.Account.Idx);
            reply.SetValue((ushort)CAQUARIUM_FODDER_SETTING_DATA.EVALUE.FODDER_NUM, (short)AquariumTank.FodderSettings.Count);
            for (ushort i = 0; i < AquariumTank.FodderSettings.Count; i++)
            {
                AquariumFodderSetting setting = AquariumTank.FodderSettings[i];
                tagAQUARIUM_FODDER_SETTING_DATA data = new tagAQUARIUM_FODDER_SETTING_DATA();
                data.uiFodderID = setting.Id;
                data.iCost = setting.Cost;
                data.usDeltaHP = setting.DeltaHp;
                data.ucNumberPerPackage = setting.NumberPerPackage;
                reply.SetValue((ushort)CAQUARIUM_FODDER_SETTING_DATA.EVALUE.FODDER, i, data);
            }
            connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_FODDER_SETTING_DATA_ACK, reply);
        }

        // 124: the treasures the player has.
        private void AquariumTreasures(Connection connection, byte[] payload)
        {
            Dictionary<uint, uint> treasures = connection.Account.Aquarium.Treasures;
            C_STRUCT reply = new C_STRUCT(new CAQUARIUM_USER_TREASURE_DATA());
            reply.SetValue((ushort)CAQUARIUM_USER_TREASURE_DATA.EVALUE.HOST_ID, connection.Account.Idx);
            reply.SetValue((ushort)CAQUARIUM_USER_TREASURE_DATA.EVALUE.TREASURE_NUM, (short)treasures.Count);
            ushort i = 0;
            foreach (KeyValuePair<uint, uint> treasure in treasures)
            {
                tagAQUARIUM_USER_TREASURE_DATA data = new tagAQUARIUM_USER_TREASURE_DATA();
                data.uiTreasureID = treasure.Key;
                data.uiNumber = treasure.Value;
                reply.SetValue((ushort)CAQUARIUM_USER_TREASURE_DATA.EVALUE.TREASURE, i++, data);
            }
            connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_USER_TREASURE_DATA_ACK, reply);
        }

        // 114: the setting of one level (a level outside the table gets the nearest one), with the experience
        // that starts it and the largest tank it allows. A client that has no tank data yet asks for level 0.
        private void AquariumLevel(Connection connection, byte[] payload)
        {
            byte level = (byte)new C_STRUCT(new C_BYTE_DATA(), payload, 0).GetValue((ushort)0);
            List<AquariumLevelSetting> levels = AquariumTank.LevelSettings;
            level = Math.Min(Math.Max(level, levels[0].Level), levels[levels.Count - 1].Level);
            AquariumLevelSetting setting = AquariumTank.FindLevelSetting(level);
            AquariumLevelSetting previous = AquariumTank.FindLevelSetting((byte)(level - 1));
            tagAQUARIUM_LEVEL_SETTING_DATA data = new tagAQUARIUM_LEVEL_SETTING_DATA();
            data.ucLevel = level;
            data.uiTotalExperience = setting.TotalExperience;
            data.iPrize = setting.Prize;
            C_STRUCT reply = new C_STRUCT(new CAQUARIUM_LEVEL_UP_ACK());
            reply.SetValue((ushort)CAQUARIUM_LEVEL_UP_ACK.EVALUE.LAST_LEVEL_EXP, previous != null ? previous.TotalExperience : 0u);
            reply.SetValue((ushort)CAQUARIUM_LEVEL_UP_ACK.EVALUE.CAPACITY_LIMIT, setting.CapacityLimit);
            reply.SetValue((ushort)CAQUARIUM_LEVEL_UP_ACK.EVALUE.LEVEL_SETTING, data);
            connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_LEVEL_UP_ACK, reply);
        }

        // 115: the offer for a tank of that capacity; capacity 0 when there is none.
        private void AquariumExpandOffer(Connection connection, byte[] payload)
        {
            byte capacity = (byte)new C_STRUCT(new C_BYTE_DATA(), payload, 0).GetValue((ushort)0);
            AquariumExpandSetting setting = AquariumTank.ExpandSettings.Find(s => s.Capacity == capacity);
            C_STRUCT reply = new C_STRUCT(new CAQUARIUM_EXPAND_SETTING_DATA());
            if (setting != null)
            {
                reply.SetValue((ushort)CAQUARIUM_EXPAND_SETTING_DATA.EVALUE.COST, setting.Cost);
                reply.SetValue((ushort)CAQUARIUM_EXPAND_SETTING_DATA.EVALUE.LEVEL, setting.Level);
                reply.SetValue((ushort)CAQUARIUM_EXPAND_SETTING_DATA.EVALUE.CAPACITY, setting.Capacity);
            }
            connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_SINGLE_EXPAND_SETTING_DATA_ACK, reply);
        }

        // 107: sells a fish for its price.
        private void AquariumSellFish(Connection connection, byte[] payload)
        {
            uint id = (uint)new C_STRUCT(new C_UINT_DATA(), payload, 0).GetValue((ushort)0);
            AquariumTank tank = connection.Account.Aquarium;
            AquariumFish fish = tank.FindFish(id);
            if (fish == null)
            {
                return;
            }
            tank.ShellMoney += (int)fish.SalePrice;
            tank.Fish.Remove(fish);
            tank.PendingPrizes.Remove(id);
            C_STRUCT reply = new C_STRUCT(new C_UINT_DATA());
            reply.SetValue((ushort)0, id);
            connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_DELETE_SINGLE_FISH_ACK, reply);
            SendAquariumBase(connection);
        }

        // 108: a fish whose grow time has run out on the client grows to its next period. The client's
        // clock is simulated and runs apart from this one, so the server takes its word for the time.
        private void AquariumGrowUp(Connection connection, byte[] payload)
        {
            uint id = (uint)new C_STRUCT(new C_UINT_DATA(), payload, 0).GetValue((ushort)0);
            AquariumFish fish = connection.Account.Aquarium.FindFish(id);
            if (fish == null)
            {
                return;
            }
            if (fish.Period < AquariumTank.LastPeriod)
            {
                fish.Period++;
                fish.GrowTime = fish.Period < AquariumTank.LastPeriod ? fish.Setting.GrowTime : (ushort)0;
            }
            SendAquariumFish(connection, fish);
        }

        // 110: the player drops a portion of fodder into the tank: one comes off the stock.
        private void AquariumUseFeed(Connection connection, byte[] payload)
        {
            C_STRUCT request = new C_STRUCT(new CAQUARIUM_FEED_DATA(), payload, 0);
            uint fodder = (uint)request.GetValue((ushort)CAQUARIUM_FEED_DATA.EVALUE.FODDER_KIND);
            AquariumTank tank = connection.Account.Aquarium;
            int index = AquariumTank.FodderSettings.FindIndex(s => s.Id == fodder);
            if (index >= 0 && tank.Fodder[index] > 0)
            {
                tank.Fodder[index]--;
                int inWater;
                tank.FeedInWater.TryGetValue(fodder, out inWater);
                tank.FeedInWater[fodder] = inWater + 1;
                C_STRUCT reply = new C_STRUCT(new C_UINT_DATA());
                reply.SetValue((ushort)0, fodder);
                connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_FEED_ACK, reply);
            }
            SendAquariumFodder(connection);
        }

        // 109: a portion in the water was eaten by a fish (its hunger points go up), or sank or was taken back
        // uneaten (fish 0).
        private void AquariumEatFeed(Connection connection, byte[] payload)
        {
            C_STRUCT request = new C_STRUCT(new CAQUARIUM_FEED_DATA(), payload, 0);
            uint id = (uint)request.GetValue((ushort)CAQUARIUM_FEED_DATA.EVALUE.FISH_ID);
            uint fodder = (uint)request.GetValue((ushort)CAQUARIUM_FEED_DATA.EVALUE.FODDER_KIND);
            AquariumTank tank = connection.Account.Aquarium;
            int inWater;
            if (!tank.FeedInWater.TryGetValue(fodder, out inWater) || inWater == 0)
            {
                return;
            }
            tank.FeedInWater[fodder] = inWater - 1;
            AquariumFish fish = tank.FindFish(id);
            AquariumFodderSetting setting = AquariumTank.FodderSettings.Find(s => s.Id == fodder);
            if (fish == null || setting == null)
            {
                return;
            }
            fish.Hp = (ushort)Math.Min(fish.Setting.MaxHp, fish.Hp + setting.DeltaHp);
            SendAquariumFish(connection, fish);
        }

        // 111: bonus 0 is a spawn: the fish's prizes (shell money, experience, or its treasure) are handed
        // out and its breed time starts again. The client then picks each prize up: shell money (1),
        // experience (2, with a tenth more when picked by hand) or treasure (3), or whatever is left after
        // its time (4).
        private void AquariumPickUp(Connection connection, byte[] payload)
        {
            C_STRUCT request = new C_STRUCT(new CAQUARIUM_PICK_UP_TREASURE_REQ(), payload, 0);
            uint id = (uint)request.GetValue((ushort)CAQUARIUM_PICK_UP_TREASURE_REQ.EVALUE.FISH_ID);
            byte bonus = (byte)request.GetValue((ushort)CAQUARIUM_PICK_UP_TREASURE_REQ.EVALUE.BONUS_TYPE);
            AquariumTank tank = connection.Account.Aquarium;
            if (bonus == (byte)eAQUARIUM_BONUS_TYPE.AQUARIUM_BONUS_TYPE_NULL)
            {
                AquariumFish fish = tank.FindFish(id);
                if (fish == null || fish.InDepot)
                {
                    return;
                }
                tagAQUARIUM_FISH_DATA data = fish.ToData();
                tagAQUARIUM_PRIZE_DATA prize = new tagAQUARIUM_PRIZE_DATA();
                prize.uiFishID = id;
                prize.usExperience = data.usHostExperience;
                prize.usShellMoney = data.usHostShellMoney;
                prize.bIsTreasure = data.usHostShellMoney == 0 && data.uiHostTreasure != 0;
                tank.PendingPrizes[id] = prize;
                fish.BreedTime = fish.Setting.BreedTime;

                C_STRUCT reply = new C_STRUCT(new CAQUARIUM_PRIZE_DATA());
                reply.SetValue((ushort)CAQUARIUM_PRIZE_DATA.EVALUE.SHELL_MONEY, prize.usShellMoney);
                reply.SetValue((ushort)CAQUARIUM_PRIZE_DATA.EVALUE.EXPERIENCE, prize.usExperience);
                reply.SetValue((ushort)CAQUARIUM_PRIZE_DATA.EVALUE.FISH_ID, id);
                reply.SetValue((ushort)CAQUARIUM_PRIZE_DATA.EVALUE.IS_TREASURE, prize.bIsTreasure);
                connection.Send((byte)G2C.SOCIAL2C_AQUARIUM_PICK_UP_TREASURE_ACK, reply);
                return;
            }

            tagAQUARIUM_PRIZE_DATA pending;
            if (!tank.PendingPrizes.TryGetValue(id, out pending))
            {
                return;
            }
            bool all = bonus == (byte)eAQUARIUM_BONUS_TYPE.AQUARIUM_BONUS_TYPE_TIME_UP;
            if (all || bonus == (byte)eAQUARIUM_BONUS_TYPE.AQUARIUM_BONUS_TYPE_SHELL_MONEY)
            {
                tank.ShellMoney += pending.usShellMoney;
                pending.usShellMoney = 0;
            }
            if (all || bonus == (byte)eAQUARIUM_BONUS_TYPE.AQUARIUM_BONUS_TYPE_EXPERIENCE)
            {
                uint experience = pending.usExperience;
                if (!all)
                {
                    experience += (uint)(pending.usExperience + 9) / 10;
                }
                pending.usExperience = 0;
                tank.AddExperience(experience);
            }
            if ((all || bonus == (byte)eAQUARIUM_BONUS_TYPE.AQUARIUM_BONUS_TYPE_TREASURE) && pending.bIsTreasure)
            {
                AquariumFish fish = tank.FindFish(id);
                uint treasure = fish != null ? fish.Setting.Treasure : 0;
                uint number;
                tank.Treasures.TryGetValue(treasure, out number);
                tank.Treasures[treasure] = number + 1;
                pending.bIsTreasure = false;
            }
            if (pending.usShellMoney == 0 && pending.usExperience == 0 && !pending.bIsTreasure)
            {
                tank.PendingPrizes.Remove(id);
            }
            else
            {
                tank.PendingPrizes[id] = pending;
            }
            SendAquariumBase(connection);
        }

        // 116: moves a fish between the depot and the tank (direction false: into the tank), refused when
        // the tank is full; the fish comes back where it is.
        private void AquariumMoveFish(Connection connection, byte[] payload)
        {
            C_STRUCT request = new C_STRUCT(new CAQUARIUM_MOVE(), payload, 0);
            uint id = (uint)request.GetValue((ushort)CAQUARIUM_MOVE.EVALUE.FISH_ID);
            bool toDepot = (bool)request.GetValue((ushort)CAQUARIUM_MOVE.EVALUE.DIRECTION);
            AquariumTank tank = connection.Account.Aquarium;
            AquariumFish fish = tank.FindFish(id);
            if (fish == null)
            {
                return;
            }
            if (toDepot)
            {
                fish.InDepot = true;
            }
            else if (tank.TankCount < tank.MaxCapacity)
            {
                fish.InDepot = false;
            }
            SendAquariumFish(connection, fish);
            SendAquariumBase(connection);
        }

        // 117: buys a fry (type 0, item = fry kind), a package of fodder (1, item = fodder id) or a bigger
        // tank (2, item = the new capacity). Message 1 says it was bought, 0 that it was refused.
        private void AquariumBuy(Connection connection, byte[] payload)
        {
            C_STRUCT request = new C_STRUCT(new CAQUARIUM_BUY_REQ(), payload, 0);
            uint item = (uint)request.GetValue((ushort)CAQUARIUM_BUY_REQ.EVALUE.ITEM_ID);
            byte type = (byte)request.GetValue((ushort)CAQUARIUM_BUY_REQ.EVALUE.TYPE);
            AquariumTank tank = connection.Account.Aquarium;
            switch ((eAQUARIUM_BUY_TYPE)type)
            {
            case eAQUARIUM_BUY_TYPE.AQUARIUM_BUY_TYPE_FISH:
                {
                    AquariumFishSetting setting = AquariumTank.FindFishSetting(item);
                    if (setting == null || setting.Level > tank.Level || setting.Cost > tank.ShellMoney || tank.TankCount >= tank.MaxCapacity)
                    {
                        SendAquariumMessage(connection, 0);
                        return;
                    }
                    tank.ShellMoney -= (int)setting.Cost;
                    AquariumFish fish = tank.AddFish(item, false, 0, setting.MaxHp);
                    SendAquariumMessage(connection, 1);
                    SendAquariumFish(connection, fish);
                    break;
                }
            case eAQUARIUM_BUY_TYPE.AQUARIUM_BUY_TYPE_FODDER:
                {
                    int index = AquariumTank.FodderSettings.FindIndex(s => s.Id == item);
                    if (index < 0)
                    {
                        SendAquariumMessage(connection, 0);
                        return;
                    }
                    AquariumFodderSetting setting = AquariumTank.FodderSettings[index];
                    if (setting.Cost > tank.ShellMoney || tank.Fodder[index] + setting.NumberPerPackage > AquariumTank.FodderLimit)
                    {
                        SendAquariumMessage(connection, 0);
                        return;
                    }
                    tank.ShellMoney -= setting.Cost;
                    tank.Fodder[index] += setting.NumberPerPackage;
                    SendAquariumMessage(connection, 1);
                    SendAquariumFodder(connection);
                    break;
                }
            case eAQUARIUM_BUY_TYPE.AQUARIUM_BUY_TYPE_EXPAND:
                {
                    AquariumExpandSetting setting = AquariumTank.ExpandSettings.Find(s => s.Capacity == item);
                    if (setting == null || item != tank.MaxCapacity + 2 || setting.Level > tank.Level || setting.Cost > tank.ShellMoney)
                    {
                        SendAquariumMessage(connection, 0);
                        return;
                    }
                    tank.ShellMoney -= setting.Cost;
                    tank.MaxCapacity = setting.Capacity;
                    SendAquariumMessage(connection, 1);
                    break;
                }
            default:
                SendAquariumMessage(connection, 0);
                return;
            }
            SendAquariumBase(connection);
        }
    }
}
