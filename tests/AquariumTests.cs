using StandIn;
using Xunit;

/// <summary>
/// Getting a player into the aquarium as a user does: log in, then the bottom menu's aquarium button.
/// </summary>
public static class Aquarium
{
    /// <summary>
    /// An account with a player whose tank holds no fish yet; the test adds the fish it needs.
    /// </summary>
    public static Account Player(Session s, string name)
    {
        Account account = s.Servers.Accounts.Add(name, "pw");
        account.Nickname = name;
        account.Aquarium.Fish.Clear();
        return account;
    }

    public static string Enter(Session s, string name)
    {
        s.LogIn(name);
        s.Do("click 03_aquaBtn");
        return Ready(s);
    }

    /// <summary>
    /// Waits until the tank is ready: the loading page is gone and the water sound plays.
    /// </summary>
    public static string Ready(Session s)
    {
        return s.WaitFor("playing=\"BGwater(loop)\"");
    }
}

/// <summary>
/// The rules the aquarium jobs rest on.
/// </summary>
public class AquariumTests
{
    [Fact]
    public void TheSalePriceIsTheCostTimesTheRatioOfTheFishsPeriodRoundedUp()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "seller");
        AquariumFish young = player.Aquarium.AddFish(1201, true, 0, 3600);   // cost 150, childhood: x0.5
        AquariumFish adult = player.Aquarium.AddFish(1201, true, 1, 3600);   // adulthood: x0.75 = 112.5
        Aquarium.Enter(s, "seller");

        s.Do("click ScaleFishUI");
        s.Do("click Btn_Depot");
        s.Do("press " + young.Id + "/Btn_Sell");
        Assert.Contains("SaleCostNum text=\"75\"", s.Do("show"));
        s.Do("press Btn_CloseSale");
        s.Do("press " + adult.Id + "/Btn_Sell");
        Assert.Contains("SaleCostNum text=\"113\"", s.Do("show"));
    }

    static string ConfirmFlakes(Session s, string name, int packages)
    {
        Aquarium.Enter(s, name);
        s.Do("click Btn_OpenFeedPanel");
        s.Do("press Btn_FeedBuy");
        s.Do("click feedInfo(Clone)/Btn_Buy");       // Flakes: 10 shells a package of 10
        for (int i = 1; i < packages; i++) s.Do("click Btn_Plus");
        s.Do("click Btn_Confirm");
        return s.Do("show");
    }

    [Fact]
    public void FodderPastAStockOf999IsRefused()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "hoarder");
        player.Aquarium.Fodder[0] = 990;
        Assert.Contains("text=\"The fodder storage is full.\"", ConfirmFlakes(s, "hoarder", 1));
    }

    [Fact]
    public void FodderBeyondTheShellMoneyIsRefused()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "spender");
        player.Aquarium.ShellMoney = 25;
        Assert.Contains("text=\"Not enough shells.\"", ConfirmFlakes(s, "spender", 3));
    }

    [Fact]
    public void AFishStaysInTheDepotWhenTheTankIsFull()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "mover");
        player.Aquarium.MaxCapacity = 2;
        player.Aquarium.AddFish(1101, false, 0, 3600);
        player.Aquarium.AddFish(1101, false, 0, 3600);
        AquariumFish waiting = player.Aquarium.AddFish(1201, true, 0, 3600);
        Aquarium.Enter(s, "mover");

        s.Do("click ScaleFishUI");
        s.Do("click Btn_Depot");
        s.Do("press " + waiting.Id + "/Btn_MoveToTank");
        string screen = s.Do("show");
        Assert.Contains("text=\"The tank is full.\"", screen);
        Assert.Contains("Label_TankNumber text=\"2/2\"", screen);
        Assert.DoesNotContain("Fish_" + waiting.Id, screen);
        lock (s.Servers.Sync) Assert.True(waiting.InDepot);
    }
}
