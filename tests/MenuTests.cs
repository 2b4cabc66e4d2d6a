/*
 * Menu tests that track which page is showing by the main camera's x position and yaw. Each test
 * starts from Play.Start with a chosen number of unlocked levels, then taps buttons and waits for
 * the camera to settle. The tests cover the locks shown for each amount of progress, the turning
 * of pages, and level and vehicle selection. They also cover store purchases through
 * GoogleIAB.paid, restoring owned purchases, the share reward and the Loading scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    static Transform Camera { get { return Play.Get("Main Camera").transform; } }

    /// <summary>
    /// Precision 1 compares x and yaw rounded to one decimal place.
    /// </summary>
    static void At(float x, float yaw)
    {
        Assert.Equal(x, Camera.position.x, 1);
        Assert.Equal(yaw, Camera.eulerAngles.y, 1);
    }

    [Fact]
    public void MenuOpensWithLocksAndBooksByProgressOrOnTheVehiclePageAfterALevel()
    {
        // With 3 unlocked, the menu shows an ad and starts on the main page. The first lock is
        // open and the second still asks for 6, and level4 is fully visible while level5 is dimmed
        // to 0.3.
        Play.Start(3);
        Play.Do("run 3");
        Assert.Contains("ad: ShowAd MENU", Host.Log);
        At(0, 43.5f);
        Assert.False(Play.Get("lock1").activeSelf || Play.Get("complete3tounlock").activeSelf);
        Assert.True(Play.Get("lock2").activeSelf && Play.Get("complete6tounlock").activeSelf);
        Assert.Contains("alpha=1.00", Play.Show("level4"));
        Assert.Contains("alpha=0.30", Play.Show("level5"));
        Assert.False(Play.Get("prev").activeSelf || Play.Get("nxt").activeSelf);
        // With this flag set, the menu opens on the first vehicle page at x 400 and clears the
        // flag.
        MenuFinal.cameFromLevelCompeter = true;
        Host.Load("MENU PAGES");
        Play.Do("run 3.5");
        At(400, 45);
        Assert.True(Play.Get("nxt").activeSelf && Play.Get("ughome").activeSelf);
        Assert.False(MenuFinal.cameFromLevelCompeter);
    }

    [Fact]
    public void PagesTurnTheCameraToTheirPosesOnlyFromTheirOwnPage()
    {
        Play.Start();
        // settingshome does nothing from the main page. Each later tap is made from its own page
        // and moves the camera to the x and yaw at the same index.
        Play.Do("run 3", "tap settingshome", "run 3");
        At(0, 43.5f);
        string[] buttons = { "menusettings", "settingshome", "menustore", "storehome", "menuplay", "home" };
        float[] x = { 100, 0, 200, 0, 300, 0 }, yaw = { 248.9f, 43.5f, 135.1f, 43.5f, 0, 43.5f };
        for (int i = 0; i < buttons.Length; i++)
        {
            Play.Do("tap " + buttons[i], "run 3");
            At(x[i], yaw[i]);
        }
    }

    [Fact]
    public void ALockedLevelIsRefusedAndAnOpenOneLeadsToTheVehicles()
    {
        Play.Start(1);
        // With 1 unlocked, level3 is refused and the camera stays put. level2 opens the vehicle
        // page and sets levelcount.
        Play.Do("run 3", "tap menuplay", "run 3", "tap level3", "run 3");
        At(300, 0);
        Play.Do("tap level2", "run 3");
        At(400, 45);
        Assert.Equal(2, MenuFinal.levelcount);
    }

    [Fact]
    public void VehiclePagesBrowseForwardAndBack()
    {
        Play.Start();
        Play.Do("run 3", "tap menuplay", "run 3", "tap level1", "run 3");
        Assert.False(Play.Get("prev").activeSelf);
        // Each nxt moves 100 along x. After four taps, the page at 800 hides nxt.
        Play.Do("tap nxt", "run 3", "tap nxt", "run 3", "tap nxt", "run 3", "tap nxt", "run 3");
        At(800, 37);
        Assert.False(Play.Get("nxt").activeSelf);
        Play.Do("tap prev", "run 3");
        At(700, 37);
        Assert.True(Play.Get("nxt").activeSelf && Play.Get("prev").activeSelf);
        Play.Do("tap ughome", "run 3");
        At(0, 43.5f);
    }

    [Fact]
    public void ALockedVehicleIsRefusedAndAnOpenOneDrivesTheChosenLevel()
    {
        Play.Start(2);
        // AMB2 is refused with 2 unlocked and accepted with 3. It then starts level 3 and places
        // amb2 at (300, 0, 0).
        Play.Do("run 3", "tap menuplay", "run 3", "tap level3", "run 3", "tap nxt", "run 3", "tap AMB2", "run 1");
        Assert.Equal("MENU PAGES", Application.loadedLevelName);
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
        Play.Do("tap AMB2", "run 0.1");
        Assert.Equal(3, JControlledCar.currentlevel);
        Assert.Equal(new Vector3(300, 0, 0), Play.Get("amb2(Clone)").transform.position);
    }

    [Fact]
    public void UnpaidPurchasesUnlockNothingAndFreeTheButtonPaidOnesUnlock()
    {
        Play.Start();
        // Unpaid, every tap starts a purchase and nothing is saved. Once paid, the first tap saves
        // no-ads and the second starts no purchase. The second SKU gives 5 trucks but no levels.
        Play.Do("run 3", "tap menustore", "run 3", "tap buynoads", "run 0.1", "tap buynoads", "run 0.1");
        Assert.Equal(2, Host.Log.FindAll(line => line.StartsWith("GoogleIAB: purchase")).Count);
        Assert.Equal("", PlayerPrefs.GetString(gameEnum.NoAds));
        GoogleIAB.paid.Add(IntegerInApps.Instance.allSkus[0]);
        Play.Do("tap buynoads", "run 0.1", "tap buynoads", "run 0.1");
        Assert.Equal(3, Host.Log.FindAll(line => line.StartsWith("GoogleIAB: purchase")).Count);
        Assert.Equal("true", PlayerPrefs.GetString(gameEnum.NoAds));
        GoogleIAB.paid.Add(IntegerInApps.Instance.allSkus[1]);
        Play.Do("tap buyunlockallambulance", "run 0.1");
        Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.Totaltrucks));
        Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
    }

    [Fact]
    public void OwnedPurchasesAreRestoredWhenTheMenuStarts()
    {
        Play.Start(0, false);
        Host.Load("MENU PAGES");
        // The third SKU, owned before the menu's first frame, gives 10 levels and 5 trucks.
        GoogleIAB.paid.Add(IntegerInApps.Instance.allSkus[2]);
        Play.Do("run 0.1");
        Assert.Equal(10, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
        Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.Totaltrucks));
        Assert.True(MenuFinal.unlkplanslvls);
    }

    [Fact]
    public void SharingRewardsOnceAndTheButtonStaysGone()
    {
        Play.Start();
        // The reward lands between 2.9 and 3.9 s after the tap. It sets trucks to 2 and hides the
        // button, which stays hidden after a reload.
        Play.Do("run 3", "tap Gshare", "run 2.9");
        Assert.Equal("", PlayerPrefs.GetString(gameEnum.gshare));
        Play.Do("run 1");
        Assert.Equal("true", PlayerPrefs.GetString(gameEnum.gshare));
        Assert.Equal(2, PlayerPrefs.GetInt(gameEnum.Totaltrucks));
        Assert.Contains("alpha=0.00", Play.Show("Gshare"));
        Host.Load("MENU PAGES");
        Play.Do("run 1");
        Assert.Contains("alpha=0.00", Play.Show("Gshare"));
    }

    [Fact]
    public void LevelGridOpensTheLevelsThatProgressOpens()
    {
        Play.Start(1, false);
        new GameObject("grid").AddComponent<levels>();
        // With 1 unlocked, the tap at x 720 loads nothing named LEVEL3, and the tap at x 506 loads
        // LEVEL2.
        Play.Do("tap 720 585");
        Assert.DoesNotContain(Host.Log, line => line.Contains("LEVEL3"));
        Play.Do("tap 506 585");
        Assert.Contains(Host.Log, line => line.Contains("'LEVEL2'"));
    }

    [Fact]
    public void LoadingLoadsTheSceneItNames()
    {
        Play.Start(0, false);
        Loading.levelName = "LevelFailFinal";
        // Loading switches to the scene named by the static Loading.levelName after one frame.
        Host.Load("Loading");
        Host.Frame();
        Assert.Equal("LevelFailFinal", Application.loadedLevelName);
    }
}
