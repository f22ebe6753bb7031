/*
 * Checks the game's rules end to end by driving scenes through the shared test helpers. Each test
 * seeds saved preferences with Start, scripts input with Do and then reads positions, preferences,
 * scene objects or console output. Untouchable keeps a run going so score thresholds can be
 * reached. StandInStore.pays and Advertisement.resultForTests choose whether a purchase or an ad
 * succeeds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void SteeringTiltsWithTheSpeedEasesToAStopAndStopsPastTheEdge()
    {
        Start();
        Untouchable();
        StartRun();
        Transform ship = MainScene.Ship.transform;
        // Holding right for 0.1 s moves the ship to x 0.3 with a tilt of -7, and 0.02 s after
        // release the tilt has eased to -5.6, a drop of 1.4.
        Do("right", "wait 0.1");
        Assert.Equal(0.3f, ship.position.x, 3);
        Assert.Equal(-7f, ship.rotation.eulerAngles.z, 3);
        Do("release", "wait 0.02");
        Assert.Equal(-5.6f, ship.rotation.eulerAngles.z, 3);
        // After half a second the ship has drifted on to x 0.5 and levelled out, so movement
        // carries on briefly after release.
        Do("wait 0.5");
        Assert.Equal(0.5f, ship.position.x, 3);
        Assert.Equal(0f, ship.rotation.eulerAngles.z, 3);
        Do("right", "wait 2");
        Assert.InRange(ship.position.x, 2.3f, 2.5f);
        // The stop point lies between 2.3 and 2.5, and a further second of holding right leaves x
        // exactly unchanged, which shows the edge clamps the ship.
        float edge = ship.position.x;
        Do("wait 1");
        Assert.Equal(edge, ship.position.x);
        Do("release", "left", "wait 3");
        Assert.InRange(ship.position.x, -2.5f, -2.3f);
    }

    [Theory]
    [InlineData("Ships", -170, -1.5f, -10.5f)]
    [InlineData("Others", -333, -2f, -10f)]
    public void AShopStripSnapsToTheNearestSlotAndStopsAtBothEnds(string strip, int drag, float slot, float lastSlot)
    {
        Start();
        Do("tap Shop");
        Transform t = Find(strip).transform;
        // A short drag snaps to the nearest slot: -170 lands on -1.5 for Ships and -333 on -2 for
        // Others.
        Do("drag " + strip + " " + drag, "wait 0.5");
        Assert.Equal(slot, t.position.x, 3);
        // Large drags either way clamp the strip to 0 at the first slot and to lastSlot at the
        // other end.
        Do("drag " + strip + " 1000", "wait 0.5");
        Assert.Equal(0f, t.position.x, 3);
        Do("drag " + strip + " -3000", "wait 0.5");
        Assert.Equal(lastSlot, t.position.x, 3);
    }

    [Fact]
    public void AShipIsNotBoughtWithTooFewDiamondsNorAfterASkippedAdButAFinishedAdBuysItCheaper()
    {
        Start(("DiamantScore", 15));
        Do("tap Shop", "drag Ships -384");
        Assert.Equal("Ship3", SelectShip.nname);
        Assert.Equal("20", Find("Price").GetComponent<TextMesh>().text);
        // With 15 diamonds against a price of 20, buying leaves both values unchanged and plays
        // the NotEnough animation.
        Do("tap Costs");
        Assert.Equal(0, PlayerPrefs.GetInt("Ship3"));
        Assert.Equal(15, PlayerPrefs.GetInt("DiamantScore"));
        Assert.NotEmpty(Find("NotEnough").GetComponent<Animation>().played);
        Advertisement.resultForTests = ShowResult.Skipped;
        // A skipped ad buys nothing, yet the overlay is still removed afterwards.
        Do("tap Lents", "wait 2");
        Assert.Equal(0, PlayerPrefs.GetInt("Ship3"));
        Assert.Null(Find("AdOverlay"));
        Advertisement.resultForTests = ShowResult.Finished;
        Do("tap Lents", "wait 2");
        Assert.Equal(SelectShip.s3code, Saved("Ship3"));
        // A finished ad saves the ship and takes 10 diamonds, 15 down to 5, which is half the
        // listed 20.
        Assert.Equal(5, Saved("DiamantScore"));
    }

    [Fact]
    public void MapsCostTheirPriceOwnedMapsShowReadyAndADiamondPackNeedsThePayment()
    {
        Start(("DiamantScore", 200));
        // Map3 at -512 is not bought with 200 diamonds, so the balance stays 200.
        Do("tap Shop", "drag Others -512", "tap Lents2");
        Assert.Equal("Map3", SelectOther.nname);
        Assert.Equal(0, PlayerPrefs.GetInt("Map3"));
        Assert.Equal(200, PlayerPrefs.GetInt("DiamantScore"));
        // Map2 costs 100, so the balance goes from 200 to 100.
        Do("drag Others 256", "tap Lents2");
        Assert.Equal(SelectOther.o2code, Saved("Map2"));
        Assert.Equal(100, Saved("DiamantScore"));
        // Scrolling away and back shows that an owned map shows MapReady in place of its price.
        Do("drag Others -256", "drag Others 256");
        Assert.NotNull(Find("MapReady"));
        Assert.Null(Find("MapPrice"));
        Do("drag Others -512", "tap Lents2");
        Assert.Equal("Diam1000", SelectOther.nname);
        Assert.Equal(100, PlayerPrefs.GetInt("DiamantScore"));
        // Reopening the shop resets the strip to its first slot, so reaching Diam1000 again takes
        // -768 from the start.
        Do("tap CloseShop", "tap Shop", "drag Others -768");
        StandInStore.pays = true;
        Do("tap Lents2");
        // Once the store pays, the pack adds 1000 to the 100 left, and the menu counter shows the
        // new total as well.
        Assert.Equal(1100, Saved("DiamantScore"));
        Assert.Equal("1100", MainScene.Diamonds.text);
    }

    [Fact]
    public void EscapeClosesTheShopWithoutApplyingALockedShipOrMap()
    {
        Start();
        // The strips are dragged onto a locked ship and a locked map before escape, so that
        // nothing selected is applied.
        Do("tap Shop", "drag Ships -192", "drag Others -512", "escape");
        Assert.Null(Find("ShopPanel"));
        Assert.Null(Find("Shop(Clone)"));
        Assert.NotNull(Find("Menu"));
        Assert.Equal("ship1", MainScene.Ship.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("", PlayerPrefs.GetString("Background"));
        // The day backdrop stays in place and no night one is created, so the locked map was not
        // applied.
        Assert.True(InScene("BackDay1(Clone)"));
        Assert.False(InScene("BackNight1(Clone)"));
    }

    [Fact]
    public void TheBestScoreIsKeptPerMapAndOnlyWhenBeaten()
    {
        Start(("Background", "Map2"), ("HIScore_map2", 1000), ("HIScore_map1", 3));
        StartRun();
        Do("wait 1");
        // A crash early in the run scores far below 1000, so neither map's stored best changes.
        DropOnShip(Spawner<SpawnEnemy>().cloudStorm);
        Assert.Equal(1000, Saved("HIScore_map2"));
        Assert.Equal(3, Saved("HIScore_map1"));
        Do("wait 1");
        Assert.Equal("1000", Find("BestScore").GetComponent<Text>().text);
    }

    [Fact]
    public void AnAdComesEveryThirdRunAndNeverAfterNoAds()
    {
        Start(("NumberStart", 1));
        // Seeded at 1, the first run ends without an ad, while the next one shows one and leaves
        // the counter at 4.
        Assert.DoesNotContain("an ad was shown", Crash());
        Start();
        Assert.Contains("an ad was shown", Crash());
        Assert.Equal(4, Saved("NumberStart"));
        Start(("NumberStart", 5), ("NoADS", 1));
        // With NoADS set the counter still advances from 5 to 6, but no ad is shown.
        Assert.DoesNotContain("an ad was shown", Crash());
        Assert.Equal(6, Saved("NumberStart"));
    }

    /// <summary>
    /// Starts a run, drops a balloon on the ship and returns the console text of the crash, so that
    /// tests can look for the ad message.
    /// </summary>
    static string Crash()
    {
        StartRun();
        return Output(() => DropOnShip(Spawner<SpawnEnemy>().balloon));
    }

    [Fact]
    public void TheRecordBannerComes18PointsBeforeTheBestScoreThenTheRecordAnimationAndMusic()
    {
        Start(("HIScore_map1", 30));
        Untouchable();
        StartRun();
        // With a best of 30 the banner must not be there at 11 but must appear at 12, which is 18
        // points short.
        Assert.True(RunUntil(() => Score == 11));
        Assert.False(InScene("NewRecord(Clone)"));
        Assert.True(RunUntil(() => Score == 12));
        Assert.True(InScene("NewRecord(Clone)"));
        Animation progress = Find("Progress").GetComponent<Animation>();
        Assert.True(RunUntil(() => Score == 29));
        Assert.DoesNotContain("NewRecord", progress.played);
        // The Progress animation plays NewRecord only when the score reaches 30, not at 29.
        Assert.True(RunUntil(() => Score == 30));
        Assert.Contains("NewRecord", progress.played);
        Do("wait 1");
        Assert.True(Find("TapToStart").GetComponent<AudioSource>().volume > 0.1f);
    }

    [Fact]
    public void AsteroidsSwitchToTheDriftingMoverFromScore750()
    {
        Start();
        Untouchable();
        StartRun();
        Assert.True(RunUntil(() => Host.Scene.Any(go => go.name.StartsWith("ast"))));
        Assert.True(Score < 740);
        // Last picks the newest asteroid, so spawns before 740 and after 760 bracket the switch at
        // 750.
        GameObject first = Host.Scene.Last(go => go.name.StartsWith("ast"));
        Assert.True(first.GetComponent<MoveAsteroids>().enabled && !first.GetComponent<MoveAsteroids2>().enabled);
        Assert.True(RunUntil(() => Score >= 760));
        GameObject later = Host.Scene.Last(go => go.name.StartsWith("ast"));
        Assert.True(!later.GetComponent<MoveAsteroids>().enabled && later.GetComponent<MoveAsteroids2>().enabled);
    }

    [Fact]
    public void TheStratosphereComesWithTheStarsButNotBackAfterACrash()
    {
        Start();
        Untouchable();
        StartRun();
        Assert.True(RunUntil(() => InScene("Stars(Clone)")));
        // The flag is checked one 0.02 s step after the stars appear, giving the scene a frame to
        // update.
        Do("wait 0.02");
        Assert.True(_MakeScene.isStratosphere);
        // Collisions are turned back on so that the asteroid really ends the run.
        Untouchable(false);
        DropOnShip(Spawner<SpawnEnemy>().ast1);
        Do("wait 1");
        Assert.False(_MakeScene.isStratosphere);
    }

    [Fact]
    public void TheRatePromptComesAfterEveryFifthRunAndGoesWhenARunStarts()
    {
        Start(("NumberStart", 4));
        Assert.False(InScene("RateApp(Clone)"));
        // A count of 4 gives no prompt while 10 does, and starting a run removes it.
        Start(("NumberStart", 10));
        Assert.True(InScene("RateApp(Clone)"));
        Do("tap Start");
        Assert.False(InScene("RateApp(Clone)"));
    }

    [Fact]
    public void NoAdsDeclinedByTheStoreLeavesAdsOnAndPaidTurnsThemOff()
    {
        Start();
        // By default the store declines, which logs "no_ads failed" and leaves ads on and unsaved.
        Assert.Contains("no_ads failed", Output(() => Do("tap Control")));
        Assert.False(_MakeScene.noAds);
        Assert.Equal(0, PlayerPrefs.GetInt("NoADS"));
        StandInStore.pays = true;
        Do("tap Control");
        Assert.True(_MakeScene.noAds);
        Assert.Equal(1, Saved("NoADS"));
        // After payment the Control button's sprite changes to show that ads are off.
        Assert.Equal("noAds", Find("Control").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void PurchasesRaiseTheEventOfTheirKindAndAFailedOneRaisesNone()
    {
        Start();
        PurchaseManager store = Find("Scene").GetComponent<PurchaseManager>();
        List<string> events = new List<string>();
        PurchaseManager.OnPurchaseConsumable += args => events.Add("consumable " + args.purchasedProduct.definition.id);
        PurchaseManager.OnPurchaseNonConsumable += args => events.Add("non-consumable " + args.purchasedProduct.definition.id);
        store.BuyConsumable(0);
        store.BuyNonConsumable(0);
        // A declined purchase raises neither event.
        Assert.Empty(events);
        StandInStore.pays = true;
        store.BuyConsumable(1);
        store.BuyNonConsumable(0);
        // Index 1 of the consumables is diamonds_2000 and index 0 of the non-consumables is
        // no_ads, and each raises only its own event.
        Assert.Equal(new[] { "consumable diamonds_2000", "non-consumable no_ads" }, events);
    }
}
