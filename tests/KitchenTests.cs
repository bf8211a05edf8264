using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each part of the game is played through the example's kitchen with the commands a player types.
public class KitchenTests
{
    readonly Kitchen k = new Kitchen();

    /// <summary>
    /// Each line acts on what earlier ones left, such as what is looked at or carried.
    /// </summary>
    void Do(params string[] lines)
    {
        foreach (string line in lines) k.Do(line);
    }

    // The customer has come in and the start's cross-promotion ad is closed.
    void Open() => Do("wait 6", "close-ad");

    /// <summary>
    /// Find skips inactive objects; a destroyed one drops out only at the end of its frame.
    /// </summary>
    static bool Exists(string name) => GameObject.Find(name) != null;

    static int Count(string name) => Engine.objects.Count(g => g.name == name && g.activeInHierarchy);

    /// <summary>
    /// The stubs print sounds, ads, OpenURL and exceptions caught in messages, so that text lands
    /// here.
    /// </summary>
    static string Output(Action act)
    {
        TextWriter console = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        act();
        Console.SetOut(console);
        return text.ToString();
    }

    [Fact]
    public void CustomerWaitsWithTheClockThenLeavesScoredAndANewOneComes()
    {
        // At 2 s the customer still walks; by 6 s it waits with meat in slot 2 and the minutes
        // digit on 5.
        Do("wait 2");
        Assert.True(k.CC.Walking);
        Do("wait 4");
        Assert.False(k.CC.Walking || k.CC.Leave);
        Assert.Equal(Ingr.Meat, k.FG.Inridients[2]);
        Assert.True(k.CC.NumbersMinutes[5].activeSelf);
        // Six minutes outlast the clock: one angry customer, and 50 taken from 0.
        Do("wait 360");
        Assert.True(k.CC.Leave);
        Assert.Equal(1, k.Money.AngryCustumers);
        Assert.Equal(-50, k.Money.YourMoney);
        Assert.True(k.RC.FinalOrder.activeSelf);
        Do("wait 12");
        Assert.False(k.CC.Walking || k.CC.Leave);
        Assert.NotNull(k.FG.Inridients);
    }

    [Fact]
    public void ClockDigitsSplitMinutesTensAndSeconds()
    {
        Open();
        // 167.7 s minus one 0.02 s frame is 167.68 s, or 2 min 47.68 s, so the digits are 2, 4 and
        // 7.
        k.CC.GamburgerTimer = 167.7f;
        k.CC.Minutes = 2;
        Do("wait 0.02");
        Assert.Equal(new[] { 2, 4, 7 }, new[] { k.CC.NumbersMinutes, k.CC.NumbersSecondTen, k.CC.NumbersSecond }.Select(d => Array.FindIndex(d, g => g.activeSelf)));
        Assert.Single(k.CC.NumbersSecond, g => g.activeSelf);
    }

    [Fact]
    public void BellAsksWhileACustomerWaitsAndYesHandsTheOrderIn()
    {
        // No question panel opens while the customer is still walking in.
        Do("look Bell", "take");
        Assert.False(k.RC.AreYouSurePanel.activeSelf);
        Open();
        Do("look Bell", "take", "click no");
        Assert.False(k.RC.AreYouSurePanel.activeSelf || k.CC.Leave);
        // A copy of the order matches every slot and is worth the full 70.
        k.FG.YourHamburger = (Ingr[])k.FG.Inridients.Clone();
        Do("take", "click yes");
        Assert.True(k.CC.Leave && k.RC.FinalOrder.activeSelf);
        Assert.Equal(70, k.Money.YourMoney);
        Assert.Equal("Order Completed! + 70", k.FG.OrderOver.text);
        Assert.DoesNotContain(k.FG.Lemonade, l => l.activeSelf);
        Do("wait 0.02");
        Assert.Equal("1", k.FG.Points.text);
    }

    [Fact]
    public void ScoringAddsOrSubtractsASlotAndFailsAtTwoPoints()
    {
        Open();
        Ingr[] order = k.FG.Inridients;
        // Slots 4 to 6 get the bottom bun, which an order never holds there, so three slots
        // differ.
        k.FG.YourHamburger = order.Select((p, i) => i < 4 ? p : Ingr.BulkaDno).ToArray();
        k.FG.BurgerPoints = 1;
        k.FG.ReturnCostumers();
        // With BurgerPoints at 1 this fails, yet still pays 20.
        Assert.Equal((1, 20, 0), (k.Money.AngryCustumers, k.Money.YourMoney, k.FG.BurgerMake));
        Assert.Equal("Order Failed 20", k.FG.OrderOver.text);
        k.FG.Generate();
        // Two wrong slots: 30 more, to 50, and one burger made.
        k.FG.YourHamburger = k.FG.Inridients.Select((p, i) => i < 5 ? p : Ingr.BulkaDno).ToArray();
        k.FG.ReturnCostumers();
        Assert.Equal((1, 50, 1), (k.Money.AngryCustumers, k.Money.YourMoney, k.FG.BurgerMake));
    }

    [Fact]
    public void OrdersKeepTheirFixedSlots()
    {
        for (int i = 0; i < 20; i++)
        {
            k.FG.Generate();
            Assert.Equal((Ingr.BulkaDno, Ingr.Meat, Ingr.BulkaTopchik), (k.FG.Inridients[0], k.FG.Inridients[2], k.FG.Inridients[6]));
            Assert.All(new[] { 1, 3, 4, 5 }, s => Assert.InRange((int)k.FG.Inridients[s], 2, 6));
            k.FG.ReturnCostumers();
        }
    }

    [Fact]
    public void CarriedItemFollowsTheHand()
    {
        Do("look Cutlet", "take");
        Assert.True(k.GT.Nesu && k.GT.OffButton.activeSelf && !k.GT.OnButton.activeSelf);
        Do("look Bread");
        Assert.Equal("Cutlet", k.GT.StuffG.name);
        // ToString rounds to two decimals, so the positions need agree only to 0.01.
        Assert.Equal(k.GT.ForStuff.transform.position.ToString(), k.GT.StuffG.transform.position.ToString());
    }

    [Fact]
    public void GriddleCooksThenBurnsThePatty()
    {
        // The label counts down (05 at 5 s), reads Cooked! by 11 s and -02 in red by 17 s; by 25.1
        // s the patty has burned away.
        Do("look Cutlet", "take", "look AnchorCutlet", "put", "wait 5");
        Assert.Equal("05", k.Griddle.TimerText.text);
        Do("wait 6");
        Assert.Equal("Cooked!", k.Griddle.TimerText.text);
        Assert.True(Exists("CutletFried(Clone)"));
        Assert.Equal(2, Count("Cutlet"));
        Do("wait 6");
        Assert.Equal(("-02", Color.red), (k.Griddle.TimerText.text, k.Griddle.TimerText.color));
        Do("wait 8.1");
        Assert.False(Exists("CutletFried(Clone)"));
        Assert.False(k.Griddle.IsCooking || k.Griddle.OnOff);
        Do("look Cutlet", "take", "look AnchorCutlet", "put", "wait 1", "look Cutlet 2", "take", "look AnchorCutlet", "put", "wait 25");
        Assert.False(k.Griddle.IsCooking || k.Griddle.OnOff);
    }

    [Fact]
    public void ToasterToastsThenBurnsTheBun()
    {
        Do("look Bread", "take", "look AnchorBread", "put", "wait 5");
        Assert.Equal("05", k.Toaster.TimerText.text);
        Do("wait 6");
        Assert.Equal("Cooked!", k.Toaster.TimerText.text);
        Do("wait 6");
        Assert.Equal(("-02", Color.red), (k.Toaster.TimerText.text, k.Toaster.TimerText.color));
        // The bun burns away sooner: it is gone by 20.1 s, against 25.1 s for the patty.
        Do("wait 3.1");
        Assert.False(Exists("BreadFried(Clone)") || k.Toaster.IsCooking);
        Do("look Bread", "take", "look AnchorBread", "put", "wait 1", "look Bread 2", "take", "look AnchorBread", "put", "wait 20");
        Assert.False(k.Toaster.IsCooking || k.Toaster.OnOff);
    }

    [Fact]
    public void KnifeCutsOneSliceACutWhenTheHandsAreFree()
    {
        // A second cut with no time between adds no slice.
        Do("look tomato", "knife", "knife");
        Assert.Equal(1, Count("tomato sliced"));
        Assert.True(k.GT.KnifeG.activeSelf && Exists("tomato"));
        // After a wait a cut adds a slice; one made while carrying the cutlet adds none.
        Do("wait 1", "knife", "wait 1", "look Cutlet", "take", "look tomato", "knife");
        Assert.Equal(2, Count("tomato sliced"));
    }

    [Fact]
    public void BurgerIsStackedSlotBySlotWithTheTopBunOnlyAtSix()
    {
        Open();
        Do("look tomato", "knife", "wait 1", "look tomato sliced", "take", "look AnchorGamburger", "put");
        Assert.Equal(0, k.GT.bulochka);
        Do("look Bread", "take", "look AnchorBread", "put", "look Cutlet", "take", "look AnchorCutlet", "put", "wait 10", "look BreadFried(Clone)", "take", "look AnchorGamburger", "put", "look BreadFried(Clone)", "take");
        // The toasted bun becomes slot 0 and, once stacked, can't be taken back.
        Assert.Equal((1, Ingr.BulkaDno, false), (k.GT.bulochka, k.FG.YourHamburger[0], k.GT.Nesu));
        Do("look CutletFried(Clone)", "take", "look AnchorGamburger", "put");
        for (int i = 1; i <= 4; i++) Do("look tomato", "knife", "wait 1", "look tomato sliced " + i, "take", "look AnchorGamburger", "put");
        // Meat and four slices fill slots 1 to 5, so the count is 6.
        Assert.Equal(6, k.GT.bulochka);
        Assert.Equal(new[] { Ingr.Meat, Ingr.Tomato, Ingr.Tomato, Ingr.Tomato, Ingr.Tomato }, k.FG.YourHamburger.Skip(1).Take(5));
        Do("wait 16", "look Bread", "take", "look AnchorBread", "put", "wait 10", "look BreadFried(Clone) 2", "take", "look AnchorGamburger", "put");
        // Only at 6 does a bun go on as the top, slot 6, and the count resets.
        Assert.Equal((0, Ingr.BulkaTopchik), (k.GT.bulochka, k.FG.YourHamburger[6]));
        Do("wait 10", "look Bread", "take", "look AnchorBread", "put", "look Cutlet", "take", "look AnchorCutlet", "put", "wait 25.1");
        // Once a new bun and cutlet have burned away, all seven parts still hang under
        // ForYourGamburger.
        Assert.Equal(7, Engine.objects.Count(g => g.transform.parent == k.GT.ForYourGamburger.transform));
    }

    [Fact]
    public void GlassFromTheStandIsFilledAndCounted()
    {
        Open();
        // A glass that is still filling earns no point.
        Do("look GlassStand", "take", "look EmptyGlass(Clone)", "take", "look AnchorSoda", "put", "look coffee", "take");
        Assert.Equal(0, k.FG.BurgerPoints);
        Do("wait 8");
        Assert.Equal("07", k.Drinks[0].TimeFill.text);
        k.Drinks[0].Cooking();
        Do("wait 8");
        // After a direct Cooking call at 8 s, the fill has still ended by 16 s.
        Assert.False(Exists("EmptyGlass(Clone)") || k.Drinks[0].OnOff);
        Do("look glass of coffee(Clone)", "take", "look AnchorSoda", "put");
        Assert.Equal(1, k.FG.BurgerPoints);
    }

    [Fact]
    public void EachSetDrinkFlagFillsItsOwnGlass()
    {
        Do("look EmptyGlass", "take", "look AnchorSoda", "put");
        // With Grape set by hand, one fill makes both a water glass and a grape glass.
        k.Drinks[1].Grape = true;
        Do("look water", "take", "take", "wait 16");
        Assert.True(Exists("glass of water(Clone)") && Exists("glass with Grape(Clone)"));
        Assert.False(k.Drinks[1].IsCooking || k.Drinks[1].OnOff);
    }

    [Fact]
    public void FriesUseOilUntilTheCanRefillsIt()
    {
        Open();
        Assert.True(k.Fryer.OilLevel[0].activeSelf);
        // Each 21 s batch uses one unit of oil, adds a pack and takes one raw portion: oil goes 1
        // then 0, packs 1 then 2, raw 2 then 1.
        for (int oil = 1; oil >= 0; oil--)
        {
            Do("look fries crude", "take", "look fryer", "put", "wait 21");
            Assert.Equal(oil, k.Fryer.oil);
            Assert.Equal(2 - oil, Count("PackagingFries(Clone)"));
            Assert.Equal(1 + oil, Count("fries crude"));
        }
        Assert.False(k.Fryer.OilLevel[0].activeSelf || k.Fryer.OilLevel[1].activeSelf);
        Do("look fries crude", "take", "look fryer", "put");
        Assert.False(k.Fryer.Frying);
        // RefullOil sets oil to 2; the level marks follow a frame later.
        Do("look OilCan", "take", "wait 0.02");
        Assert.True(k.Fryer.oil == 2 && k.Fryer.OilLevel[0].activeSelf);
        Do("look PackagingFries(Clone)", "take", "look AnchorFries", "put");
        Assert.Equal(1, k.FG.BurgerPoints);
    }

    [Fact]
    public void DroppedItemIsTrashForTheCanAndADroppedGlassIsWashed()
    {
        Do("look Cutlet", "take", "look Bell", "put");
        // Engine.Send prints a thrown exception's type name, so take and knife here must throw in
        // no message.
        Assert.DoesNotContain("Exception", Output(() => Do("take", "knife")));
        Do("wait 1");
        Assert.Equal(9, GameObject.Find("Trash").layer);
        Do("look Trash", "take", "look Bell", "put");
        // Trash stays carried outside the can, with the trash hint shown.
        Assert.True(k.GT.Nesu && k.GT.GetInToTheTrash.activeSelf);
        Do("look TrashCan", "put", "wait 0.02");
        Assert.False(Exists("Trash") || k.GT.Nesu);
        Do("look EmptyGlass", "take", "look Bell", "put", "wait 1", "look TrashGlass", "take", "look AnchorSoda", "put");
        // A dropped glass becomes TrashGlass, which AnchorSoda refuses while the shower hint
        // shows.
        Assert.True(k.GT.Nesu && k.GT.GetInToTheShower.activeSelf);
        Do("look AnchorLettuce", "put");
        Assert.False(k.GT.Nesu || k.GT.OffButton.activeSelf || Exists("TrashGlass"));
        Do("look EmptyGlass", "take", "look SodaCounter");
        // The player is placed by hand before the glass is put on SodaCounter.
        k.Player.transform.position = new Vector3(4, 1.5f, 3);
        Do("wait 0.02", "put", "wait 1", "look EmptyGlass", "take");
        Assert.True(k.GT.Nesu);
    }

    [Fact]
    public void PauseStopsTimeUntilResumed()
    {
        Open();
        // At timeScale 0, frames still send Update but skip FixedUpdate and physics.
        Do("click pause", "wait 0.1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(k.GM.PauseMenu.activeSelf);
        Do("click resume", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(k.GM.PauseMenu.activeSelf);
    }

    [Fact]
    public void ChannelLinksShowWhileAMenuIsOpenAndPrintTheAddress()
    {
        Do("click url", "click pause", "wait 0.1");
        // Three parts mean the address was printed twice, once per button.
        Assert.Equal(3, Output(() => Do("click url", "click youtube")).Split("OpenURL https://www.youtube.com/channel/").Length);
        Do("click resume", "wait 0.1");
        Assert.False(Exists("UrlButton") || Exists("YouTubeButton"));
    }

    [Fact]
    public void InterstitialOnThePauseMenuMutesUntilClosedAndKeepsThePause()
    {
        Open();
        // An interstitial shows within 2 s on the pause menu and mutes the listener.
        Do("click pause", "wait 2");
        Assert.Equal(0, AudioListener.volume);
        Do("close-ad");
        // Closing it restores sound but keeps time stopped.
        Assert.Equal((1f, 0f), (AudioListener.volume, Time.timeScale));
    }

    [Fact]
    public void RewardedAdGivesThirtyAndResumes()
    {
        Open();
        Do("click pause", "wait 2", "close-ad", "click reward", "wait 0.1");
        Assert.True(GameObject.Find("Loading") != null);
        Do("wait 2");
        Assert.False(Exists("Loading") || Exists("RewardRequest(Clone)"));
        Do("close-ad");
        // After the rewarded ad closes, 30 is paid, time runs and the menu is shut.
        Assert.Equal((30, 1f), (k.Money.YourMoney, Time.timeScale));
        Assert.False(k.GM.PauseMenu.activeSelf);
    }

    [Fact]
    public void RewardedAdWithNoFillEndsItsLoadingAfterThreeAndAHalfSeconds()
    {
        Open();
        // After no-fill, fetches come back empty, so no rewarded ad is ever available.
        Do("no-fill", "click pause", "click reward", "wait 3.4");
        Assert.True(Exists("Loading"));
        Do("wait 0.2");
        // Between 3.4 and 3.6 s the request ends the loading and removes itself, paying nothing.
        Assert.False(Exists("Loading") || Exists("RewardRequest(Clone)"));
        Assert.Equal(0, k.Money.YourMoney);
    }

    [Fact]
    public void KeyUScalesTheScreenButtonsToTheAspectWithoutCompounding()
    {
        // The first frame lets the scripts start; Input.Press makes U down only in the frame
        // after.
        Do("wait 0.02", "screen 1600 1200", "key U");
        Assert.Equal(-0.8f, k.ScreenButtons[0].transform.position.x, 3);
        Do("screen 1920 1080", "key U", "key U");
        // 1600×1200 (aspect 1.3333) gives -0.8; 1920×1080 (aspect 1.7778) gives about -1.067, and
        // the second U does not scale it again.
        Assert.Equal(-0.8f * 1.7778f / 1.3333f, k.ScreenButtons[0].transform.position.x, 3);
    }
}
