using System.Linq;
using StandIn;
using Xunit;

/// <summary>
/// The aquarium jobs, each from the player's start: log in, then the bottom menu's aquarium button.
/// </summary>
public class AquariumJobsTests
{
    [Fact]
    public void EnterMyTank()
    {
        using var s = new Session();
        // The fields are set before logging in so that the first load of the tank already sees
        // them.
        Account player = Aquarium.Player(s, "keeper");
        player.Aquarium.ShellMoney = 321;
        player.Aquarium.Experience = 42;
        player.Aquarium.Popularity = 1234;
        AquariumFish first = player.Aquarium.AddFish(1101, false, 0, 3600);
        AquariumFish second = player.Aquarium.AddFish(1201, false, 1, 7200);
        // A fish put in the depot (true) must not swim in the tank, so it is left out of the fish
        // shown and of the count.
        AquariumFish stored = player.Aquarium.AddFish(1101, true, 0, 3600);
        s.LogIn("keeper");

        s.Do("click 03_aquaBtn");
        // Straight after the button the loading page is up; Ready then waits for the water sound,
        // by which time that page has to be gone.
        Assert.Contains("LoadingPage", s.Do("show"));
        string screen = Aquarium.Ready(s);
        Assert.DoesNotContain("LoadingPage", screen);
        Assert.Contains("Fish_" + first.Id + "\n", screen);
        Assert.Contains("Fish_" + second.Id + "\n", screen);
        Assert.DoesNotContain("Fish_" + stored.Id + "\n", screen);
        Assert.Contains("Label_ShellNumber text=\"321\"", screen);
        Assert.Contains("Label_ExpNumber text=\"42\"", screen);
        // 2/6 counts only the two fish swimming, against the starting capacity of 6.
        Assert.Contains("Label_TankNumber text=\"2/6\"", screen);
        // The digit sprites hold 1234, the value set as Popularity, ones digit first: slot 0 shows
        // 4 and slot 3 shows 1.
        Assert.Contains("Aqua_Exp_Num0 spriteName=\"Aqua_Exp_Num4\"", screen);
        Assert.Contains("Aqua_Exp_Num3 spriteName=\"Aqua_Exp_Num1\"", screen);
    }

    [Fact]
    public void BuyFodder()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "shopper");
        Aquarium.Enter(s, "shopper");

        s.Do("click Btn_OpenFeedPanel");
        s.Do("press Btn_FeedBuy");
        Assert.Contains("amountLabel text=\"10\"", s.Do("show"));    // Flakes in stock
        // #2 is the second buy entry, which ends up in Fodder[1].
        s.Do("click feedInfo(Clone)/Btn_Buy#2");                      // Pellets: 25 shells for 10, none in stock
        s.Do("click Btn_Plus");
        s.Do("click Btn_Plus");
        // Two clicks of plus make three packages: 3 x 25 = 75 shells, 500 - 75 = 425 left, and 0 +
        // 3 x 10 = 30 pellets.
        s.Do("click Btn_Confirm");
        Assert.Contains("text=\"Pay 75 shells?\"", s.Do("show"));
        s.Do("click Btn_Yes");
        Assert.Contains("Label_ShellNumber text=\"425\"", s.WaitFor("text=\"Purchase complete.\""));
        // Flakes keep their 10 and the third fodder stays at 0, so the purchase touched only its
        // own entry.
        lock (s.Servers.Sync) Assert.Equal(new ushort[] { 10, 30, 0 }, player.Aquarium.Fodder);
    }

    [Fact]
    public void AFodderBoughtAgainAfterItRanOutTakesItsOwnPlaceOnThePanel()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "shopper");
        // One unit of the third fodder, so one drop empties it and its use button leaves the
        // panel.
        player.Aquarium.Fodder[2] = 1;
        Aquarium.Enter(s, "shopper");

        s.Do("click Btn_OpenFeedPanel");
        s.Do("press feedUseBtn(Clone)#2");          // the last of the third fodder
        s.Do("wait 0.3");
        // A touch on the tank while the fodder button is held chooses where the feed drops.
        s.Do("swipe 568 600 568 600");
        s.Do("click Aqua_Touch");
        s.Do("wait 1");
        s.Do("click Btn_OpenFeedPanel");            // leaves feeding
        s.Do("wait 1");
        s.Do("click Btn_OpenFeedPanel");
        s.Do("press Btn_FeedBuy");
        // #3 is the third buy entry, the fodder just used up.
        s.Do("click feedInfo(Clone)/Btn_Buy#3");
        s.Do("click Btn_Confirm");
        s.Do("click Btn_Yes");
        s.WaitFor("text=\"Purchase complete.\"");

        // Once flakes and the bought-again fodder are back in stock, the new button sits one slot
        // (95 down) below the first and does not overlap it.
        Assert.Equal("-80 385\n", s.Do("where feedUseBtn(Clone)#1"));
        Assert.Equal("-80 290\n", s.Do("where feedUseBtn(Clone)#2"));
    }

    [Fact]
    public void FeedFish()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "feeder");
        AquariumFish hungry = player.Aquarium.AddFish(1101, false, 0, 1800);
        Aquarium.Enter(s, "feeder");
        s.Do("click ScaleFishUI");
        s.Do("click Btn_BuyFish");
        s.WaitFor("Sprite_Fish spriteName=\"11\"");
        // A tap on the tank before feeding; since Fodder[0] must end at 9, it must not have
        // dropped any feed.
        s.Do("click Aqua_Touch");                   // a tap behind the open fry list
        s.Do("key Escape");

        s.Do("click Btn_OpenFeedPanel");
        s.Do("press feedUseBtn(Clone)");            // Flakes
        s.Do("wait 0.3");
        s.Do("swipe 568 600 568 600");              // the finger on the tank
        s.Do("click Aqua_Touch");
        // The stock label falls from 10 to 9 when the flake lands in the water, before the fish
        // eats it.
        Assert.Contains("feed(Clone) spriteName=\"FeedImg_1\"", s.WaitFor("Label_FeedAmount text=\"9\"", 30, 0.05f));    // the fish eats it within a second
        s.WaitFor("Status_Love");                   // it has eaten
        s.Do("wait 0.5");
        lock (s.Servers.Sync)
        {
            // The fish starts at 1800 and one flake adds 600.
            Assert.Equal(1800 + 600, hungry.Hp);
            Assert.Equal(9, player.Aquarium.Fodder[0]);
        }
        // Once eaten, the feed is gone from the screen as well.
        Assert.DoesNotContain("feed(Clone)", s.Do("show"));
    }

    [Fact]
    public void SellAFishFromTheTankAndFromTheDepot()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "seller");
        // 150 x 0.75 = 112.5, shown rounded up as 113; 500 + 113 = 613.
        AquariumFish swimming = player.Aquarium.AddFish(1201, false, 1, 7200);    // 150 x 0.75, luminous
        AquariumFish plain = player.Aquarium.AddFish(1101, false, 0, 3600);
        // 100 x 0.5 = 50; 613 + 50 = 663 after the second sale.
        AquariumFish stored = player.Aquarium.AddFish(1101, true, 0, 3600);       // 100 x 0.5
        Aquarium.Enter(s, "seller");

        s.Do("click ScaleFishUI");
        s.Do("click Btn_TankState");
        s.Do("press " + plain.Id + "/Btn_Sell");
        // The plain fish shows no light icon; only the luminous one is expected to.
        Assert.DoesNotContain("Icon-Light1", s.Do("show"));
        s.Do("key Escape");                         // back to the list
        s.Do("press " + swimming.Id + "/Btn_Sell");
        string detail = s.Do("show");
        Assert.Contains("SaleCostNum text=\"113\"", detail);
        Assert.Contains("Sprite (Icon-Light1) spriteName=\"Icon-Light1\"", detail);
        s.Do("press SaleFishBtn");
        s.Do("click Btn_Yes");
        string screen = s.WaitFor("Label_ShellNumber text=\"613\"");
        Assert.DoesNotContain("Fish_" + swimming.Id + "\n", screen);

        s.Do("key Escape");
        s.Do("click ScaleFishUI");
        s.Do("click Btn_Depot");
        s.Do("press " + stored.Id + "/Btn_Sell");
        Assert.Contains("SaleCostNum text=\"50\"", s.Do("show"));
        s.Do("press SaleFishBtn2");
        s.Do("click Btn_Yes");
        s.WaitFor("Label_ShellNumber text=\"663\"");
        // Of the three fish only the unsold plain one is left, and it is the same object.
        lock (s.Servers.Sync) Assert.Same(plain, player.Aquarium.Fish.Single());
    }

    [Fact]
    public void MoveAFishFromTheDepotToTheTank()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "mover");
        player.Aquarium.AddFish(1101, false, 0, 3600);
        AquariumFish stored = player.Aquarium.AddFish(1201, true, 0, 7200);
        Aquarium.Enter(s, "mover");

        s.Do("click ScaleFishUI");
        s.Do("click Btn_Depot");
        s.Do("press " + stored.Id + "/Btn_MoveToTank");
        // One fish already swimming plus the one moved gives 2 of 6.
        string screen = s.WaitFor("Label_TankNumber text=\"2/6\"");
        Assert.Contains("Fish_" + stored.Id + "\n", screen);
        lock (s.Servers.Sync) Assert.False(stored.InDepot);
    }

    [Fact]
    public void BuyAFry()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "buyer");
        Aquarium.Enter(s, "buyer");

        s.Do("click ScaleFishUI");
        s.Do("click Btn_BuyFish");
        string list = s.Do("show");
        // The clownfish costs 100, so after the purchase 500 - 100 = 400 shells remain and the
        // tank holds 1 of 6.
        Assert.Contains("FishId text=\"Clownfish\"\n                  Label_FishPrice text=\"100\"", list);
        Assert.Contains("Label_FishPrice text=\"400\"", list);
        Assert.Contains("Lock spriteName=\"Lock\"", list);          // the shellfish needs level 3
        s.Do("click FryFrame01");                                   // the clownfish
        Assert.Contains("TotalPrize text=\"[000000]100\"", s.Do("show"));
        s.Do("press BuyFryBtn");
        s.Do("click Btn_Yes");
        string screen = s.WaitFor("Label_TankNumber text=\"1/6\"");
        Assert.Contains("Label_ShellNumber text=\"400\"", screen);
        lock (s.Servers.Sync) Assert.Contains("Fish_" + player.Aquarium.Fish.Single().Id + "\n", screen);
    }

    [Fact]
    public void AFishGrowsUpWhenItsGrowTimeRunsOut()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "grower");
        AquariumFish fish = player.Aquarium.AddFish(1101, false, 0, 3600);
        // A grow time of 2 makes the fish grow up soon after the tank loads, moving Period from 0
        // to 1.
        fish.GrowTime = 2;
        Aquarium.Enter(s, "grower");

        string screen = s.WaitFor("FishGrowUp(Clone)");
        Assert.Contains("FishName text=\"Clownfish\"", screen);
        Assert.Contains("spriteName=\"FromYangToStrong\"", screen);
        lock (s.Servers.Sync) Assert.Equal(1, fish.Period);
    }

    [Fact]
    public void PickUpASpawnBySwipingOverItsPrizes()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "picker");
        AquariumFish fish = player.Aquarium.AddFish(1301, false, 0, 7200);   // 30 shells and 5 experience
        // A breed time of 0 lets the fish show its spawn as soon as the tank is up.
        fish.BreedTime = 0;
        Aquarium.Enter(s, "picker");

        s.WaitFor("Status_Spawn");
        s.Do("click Fish_" + fish.Id);
        s.Do("wait 2");                             // the prizes fall to the floor (y 340 on the screen)
        // The spawn drops two prizes, shells and experience.
        Assert.Equal(2, s.Do("show").Split("prizeImg spriteName").Length - 1);
        // Four strokes along the floor line at y 340 cover the width from 0 to 1136, so each prize
        // is swiped over wherever it landed.
        s.Do("swipe 200 340 0 340");
        s.Do("swipe 0 340 400 340");
        s.Do("swipe 400 340 800 340");
        s.Do("swipe 800 340 1136 340");
        string screen = s.WaitFor("Label_ShellNumber text=\"530\"");
        // 5 experience plus a tenth is 5.5, which the label shows as 6.
        Assert.Contains("Label_ExpNumber text=\"6\"", screen);      // picked by hand: a tenth more
    }

    [Fact]
    public void LevelUpShowsThePanelAndTheNewCapacity()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "riser");
        // A capacity of 8 makes the next tank size 10, which needs level 2.
        player.Aquarium.MaxCapacity = 8;            // the tank of 10 needs level 2
        player.Aquarium.Experience = 99;
        AquariumFish fish = player.Aquarium.AddFish(1101, false, 0, 3600);
        fish.BreedTime = 0;
        Aquarium.Enter(s, "riser");

        s.WaitFor("Status_Spawn");
        s.Do("click Fish_" + fish.Id);
        // 99 + 10 = 109 experience crosses into level 2.
        string screen = s.WaitFor("LevelUp(Clone)", 10);   // the spawn's 10 experience, taken after its time
        Assert.Contains("LevelUp(Clone)\n          Label_LvNumber text=\"2\"", screen);
        Assert.Contains("Label_ExpNumber text=\"109\"", screen);
        Assert.Contains("Label_ShellNumber text=\"600\"", screen);   // 500 and level 2's prize of 100
        s.Do("click Btn_CloseLevelUp");
        Assert.DoesNotContain("LevelUp(Clone)", s.Do("show"));
        s.Do("click AquaTank");
        // Reaching level 2 opens the tank of 10, priced at 600.
        Assert.Contains("capacityLabel text=\"10\"", s.WaitFor("priceLabel text=\"600\""));
    }

    [Fact]
    public void ExpandTheTank()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "builder");
        Aquarium.Enter(s, "builder");

        s.Do("click AquaTank");
        // From the starting 6 the next size is 8 for 300 shells; 500 - 300 = 200 remain and the
        // tank reads 0/8.
        Assert.Contains("capacityLabel text=\"8\"", s.WaitFor("priceLabel text=\"300\""));
        s.Do("click buyBtn");
        s.Do("click Btn_Yes");
        string screen = s.WaitFor("Label_TankNumber text=\"0/8\"");
        Assert.Contains("Label_ShellNumber text=\"200\"", screen);
    }

    [Fact]
    public void ADoubleTapShowsTheFishsInfoForAWhile()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "watcher");
        AquariumFish fish = player.Aquarium.AddFish(1201, false, 1, 3600);
        Aquarium.Enter(s, "watcher");

        s.Do("click Fish_" + fish.Id);
        // Two clicks in a row count as the double tap that opens the fish's info.
        s.Do("click Fish_" + fish.Id);
        string screen = s.Do("show");
        Assert.Contains("fishName text=\"Angelfish\"", screen);
        // Period 1 shows as Period-Strong.
        Assert.Contains("fishPeriod spriteName=\"Period-Strong\"", screen);
        Assert.Contains("feedBar fillAmount=0.49", screen);
        // After 7 seconds the info has closed on its own.
        s.Do("wait 7");
        Assert.DoesNotContain("fishInfoUI(Clone)", s.Do("show"));
    }

    [Fact]
    public void LeaveAsksAndReturnsHomeTakingTheUneatenFeedBack()
    {
        using var s = new Session();
        Account player = Aquarium.Player(s, "leaver");
        Aquarium.Enter(s, "leaver");
        s.Do("click Btn_OpenFeedPanel");
        s.Do("press feedUseBtn(Clone)");
        s.Do("wait 0.3");
        // The feed drops low in the tank (y 700) and is still in the water when the player leaves.
        s.Do("swipe 568 700 568 700");
        s.Do("click Aqua_Touch");
        s.WaitFor("feed(Clone)");

        s.Do("key Escape");
        Assert.Contains("text=\"Go back to the main page?\"", s.Do("show"));
        s.Do("click Btn_Yes");
        s.WaitFor("HomeUI");
        lock (s.Servers.Sync)
        {
            // The flake taken from stock stays spent (10 - 1 = 9), and FeedInWater[1] is cleared
            // on leaving.
            Assert.Equal(9, player.Aquarium.Fodder[0]);
            Assert.Equal(0, player.Aquarium.FeedInWater[1]);
        }
    }

    [Fact]
    public void TheDebugFishButtonCreatesATestFish()
    {
        using var s = new Session();
        Aquarium.Player(s, "tester");
        Aquarium.Enter(s, "tester");

        s.Do("click Btn_FishUITest");
        // The debug button adds a fish with the fixed id 90001.
        Assert.Contains("Fish_90001\n", s.Do("show"));
    }
}
