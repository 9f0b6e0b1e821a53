/*
 * Starts the game fresh or from saved PlayerPrefs and checks the shared manager, hint refill, pack
 * swiping, the level list, what Escape does on each screen and the promo links. Output is read
 * from printed lines, such as "Open" plus an address, and dialog state from which of the three ad
 * objects is active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Start-up, pack selector, level list, exit flow and promo links.</summary>
public class StartTests
{
    [Fact]
    public void AFirstRunMakesTheSharedManagerWithThreeHintsAndTheLevelTable()
    {
        Play.Launch();
        GameObject manager = GameObject.Find("MainGameManager");
        Assert.Equal(3, manager.GetComponent<MainGameManager>().countHint);
        Assert.Equal(6, ConfigManager.instance.configManchoi.count);
        Play.Run("call StartUpGame OpenMainScene", "wait 0.1");
        Assert.Equal("StartScene", Host.scene);
        // The manager object made at start-up is still the same object after the scene change.
        Assert.Same(manager, GameObject.Find("MainGameManager"));
        Assert.True(Play.Find<StartManager>("StartManager").NutClones[0].transform.GetChild(1).gameObject.activeSelf);
    }

    [Theory]
    [InlineData(0, 7, 2)]
    [InlineData(1, 60, 3)]
    public void SavedHintsGrowByOneEveryThreeMinutesUpToThree(int saved, int minutesAgo, int expected)
    {
        Play.Launch();
        // The time is saved as DateTime ticks written as text.
        PlayerPrefs.SetString("LastHintTime", System.DateTime.Now.AddMinutes(-minutesAgo).Ticks.ToString());
        PlayerPrefs.SetInt("lastHintCount", saved);
        PlayerPrefs.Save();
        Play.Launch(false);
        Assert.Equal(expected, Play.Find<MainGameManager>("MainGameManager").countHint);
    }

    [Fact]
    public void SwipesStepThePackBothWaysAndWrapAndATapOpensTheLevelList()
    {
        Play.Launch();
        Play.Run("call StartUpGame OpenMainScene", "wait 0.1");
        SetStarLevel pack = Play.Find<SetStarLevel>("MainGameManager");
        // From pack 0, a positive swipe steps back and wraps to 2, and two negative swipes go 2,
        // 0, 1; a swipe of 30 counts as a tap.
        Play.Run("swipe StartManager 100");
        Assert.Equal(2, pack.StarLevelClick);
        Play.Run("swipe StartManager -100", "swipe StartManager -100");
        Assert.Equal(1, pack.StarLevelClick);
        Assert.True(Play.Find<StartManager>("StartManager").NutClones[1].transform.GetChild(1).gameObject.activeSelf);
        Play.Run("swipe StartManager 30", "wait 0.1");
        Assert.Equal("MainScene", Host.scene);
        Assert.Equal(new[] { "Man 2", "Man 3" }, Buttons().Select(b => b.LevelName));
    }

    [Fact]
    public void TheLevelListShowsThePacksLevelsAndOnlyAnOpenOneStartsTheBoard()
    {
        Play.Launch();
        Play.ToLevelList();
        ButtonLevelInfo[] buttons = Buttons();
        Assert.Equal(new[] { "Man 0", "Man 1" }, buttons.Select(b => b.LevelName));
        Assert.Equal(new[] { "1", "2" }, buttons.Select(b => b.buttonName.text));
        Assert.True(buttons[0].Playing.activeSelf);
        Assert.True(buttons[1].Locked.activeSelf);
        Assert.False(buttons[0].Star2.activeSelf);
        // A locked level's button keeps the player in the level list.
        Play.Run("click ButtonLevel(Clone)#1", "wait 0.1");
        Assert.Equal("MainScene", Host.scene);
        Play.Run("click ButtonLevel(Clone)#0", "wait 0.1");
        Assert.Equal("XepHinh", Host.scene);
        Assert.Equal(0, Play.Find<EnterLevel>("MainGameManager").LevelConfigID);
    }

    [Fact]
    public void BackFirstClosesTheStartDialogThenAsksToExitAndClosingThatQuits()
    {
        Play.Launch();
        Assert.Equal("Để sau", OpenDialog().cancelButton.text);
        // The first Escape closes the start dialog; the second saves the hint time and count and
        // opens the exit dialog, and hiding that dialog quits.
        Play.Run("key Escape");
        Assert.Null(OpenDialog());
        Assert.False(Host.quit);
        Play.Run("key Escape");
        Assert.True(PlayerPrefs.HasKey("LastHintTime"));
        Assert.Equal(3, PlayerPrefs.GetInt("lastHintCount"));
        Assert.Equal("Thoát game", OpenDialog().cancelButton.text);
        Play.Run("call AdDialog HideAd");
        Assert.True(Host.quit);
    }

    [Fact]
    public void BackQuitsAtOnceWithoutAdsAndOpensTheSceneBehindWhereExitIsOff()
    {
        Play.Launch();
        Play.ToLevelList();
        Play.Run("key Escape");
        Assert.Equal("StartScene", Host.scene);
        Play.Launch();
        // With ads off, Escape quits at once and does not open the exit dialog.
        Play.Find<AdDialogManager>("AdDialog").noAd = true;
        Play.Run("key Escape");
        Assert.True(Host.quit);
    }

    [Fact]
    public void PromoLinksOpenTheirStorePagesAndCloseTheDialogExceptWhileExiting()
    {
        Play.Launch();
        string printed = Play.Output("call AdDialog LinkToApp_UC", "call AdDialog LinkToApp_Guitar", "call AdDialog LinkToApp_VanNien");
        Assert.Equal(3, printed.Split('\n').Count(l => l.StartsWith("Open market://details?id=")));
        Assert.Contains("com.UCMobile.intl", printed);
        Assert.Null(OpenDialog());
        // The two Escapes open the exit dialog, and a link followed while it is open leaves it
        // open.
        Play.Run("key Escape", "key Escape", "call AdDialog LinkToApp_Guitar");
        Assert.NotNull(OpenDialog());
    }

    private static AdComponent OpenDialog()
    {
        AdDialogManager ads = Play.Find<AdDialogManager>("AdDialog");
        // SingleOrDefault throws if two dialogs are active at once, so this also checks that at
        // most one is open.
        GameObject open = new[] { ads.adFirst, ads.adSecond, ads.adThird }.SingleOrDefault(d => d.activeSelf);
        return open == null ? null : open.GetComponent<AdComponent>();
    }

    private static ButtonLevelInfo[] Buttons()
    {
        return Host.Objects(false).Where(g => g.name == "ButtonLevel(Clone)").Select(g => g.GetComponent<ButtonLevelInfo>()).ToArray();
    }
}
