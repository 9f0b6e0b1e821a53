/*
 * Plays the first puzzle level through the same commands a player would give, then checks the
 * results: where tiles stand, what PlayerPrefs holds, which panels are open, tile textures and the
 * printed sound and ad lines. A tile's place is read with Play.Slot, which turns a local position
 * into z * 3 + x, so a tile at z 5 and x 0 stands in slot 15. Waits after each click give a
 * sliding tile time to land before its position is read.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The puzzle board of Man 0, whose tiles 12 and 13 stand in slots 15 and 12 and whose
/// empty cell is slot 13: tile 13, then tile 12, solves it.</summary>
public class BoardTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts from a fresh launch with
    /// nothing saved, on level 0's board, after its 1.5 second landing wait.
    /// </summary>
    public BoardTests()
    {
        Play.Launch();
        Play.ToLevelList();
        Play.OpenLevel(0);
    }

    [Fact]
    public void TheBoardStandsAsItsLayoutSaysAndAClickSlidesTheRunTowardTheEmptyCell()
    {
        Assert.Equal("Level 1", Play.Find<UILabel>("LevelOf").text);
        Assert.Equal(15, Play.Tiles().Length);
        Assert.Equal(new[] { 11, 15, 12, 14 }, new[] { 11, 12, 13, 14 }.Select(Play.Slot));
        // Slot 0 shares neither a row nor a column with the empty slot 13, so clicking tile 0
        // moves nothing.
        Play.Run("click Tile(Clone)#0", "wait 0.2");
        Assert.Equal(0, Play.Slot(0));
        // Tile 1 sits in the empty cell's column, so the whole run of slots 1, 4, 7 and 10 shifts
        // one row, each slot plus 3.
        Play.Run("click Tile(Clone)#1", "wait 0.2");
        Assert.Equal(new[] { 4, 7, 10, 13 }, new[] { 1, 4, 7, 10 }.Select(Play.Slot));
    }

    [Fact]
    public void SolvingTheLevelFinishesItOpensTheNextAndPaysItsBonusOnce()
    {
        Solve();
        LevelClear panels = Play.Find<LevelClear>("Board");
        Assert.True(panels.LevelClearPanel.activeSelf && panels.FinalLevel.activeSelf);
        // Solving raises level 0's value from 1, where the reset test shows it starts, to 2, and
        // sets the next level's value to 1.
        Assert.Equal(2, PlayerPrefs.GetInt("Man 0_stu"));
        Assert.Equal(1, PlayerPrefs.GetInt("Man 1_stu"));
        MainGameManager manager = Play.Find<MainGameManager>("MainGameManager");
        Assert.Equal(1, manager.BonusPoint);
        // Leaving through Menu must not pay the bonus a second time.
        Play.Run("click Menu", "wait 0.1");
        Assert.Equal(1, manager.BonusPoint);
        Play.OpenLevel(1);
        Assert.Equal("Level 2", Play.Find<UILabel>("LevelOf").text);
        Play.Run("click Tile(Clone)#11", "wait 0.2");
        Assert.Equal(11, Play.Slot(11));
    }

    [Fact]
    public void ResetBringsBackTheStartingLayoutAndPlayGoesOn()
    {
        // Reset must undo the move and leave the saved value at 1, and the empty cell must be back
        // in slot 13 so that tile 13 can move again.
        Play.Run("click Tile(Clone)#13", "wait 0.2", "click Reset");
        Assert.Equal(12, Play.Slot(13));
        Assert.Equal(1, PlayerPrefs.GetInt("Man 0_stu"));
        Play.Run("click Tile(Clone)#13", "wait 0.2");
        Assert.Equal(13, Play.Slot(13));
    }

    [Fact]
    public void BackPauseAndQuitSaveTheLayoutAndTheBoardRestoresIt()
    {
        Play.Run("key Escape", "wait 0.1");
        Play.OpenLevel(0);
        Assert.Equal(12, Play.Slot(13));
        Play.Run("click Tile(Clone)#13", "wait 0.2", "call Board ButtonBackPress", "wait 0.1");
        Play.OpenLevel(0);
        Assert.Equal(13, Play.Slot(13));
        Play.Run("click Tile(Clone)#13", "wait 0.2");
        GameObject.Find("Board").SendMessage("OnApplicationPause");
        // The saved string lists each tile's slot in tile order, so entries 12 and 13 reading 15
        // and 12 show the starting layout again.
        Assert.Equal("0;1;2;3;4;5;6;7;8;9;10;11;15;12;14;", PlayerPrefs.GetString("Man 0"));
        Play.Run("click Tile(Clone)#13", "wait 0.2");
        // Quit saves through OnApplicationQuit and PlayerPrefs.Save, and Launch(false) keeps that
        // file, so the reload shows tile 13 in slot 13.
        Application.Quit();
        Play.Launch(false);
        Assert.Equal("0;1;2;3;4;5;6;7;8;9;10;11;15;13;14;", PlayerPrefs.GetString("Man 0"));
    }

    [Fact]
    public void BackClosesTheOpenPanelsTopFirstThenLeavesTheBoard()
    {
        Solve();
        LevelClear panels = Play.Find<LevelClear>("Board");
        // The 1.1 second wait comes before the first Escape is checked, and each Escape closes
        // only the top panel: FinalLevel, then LevelClearPanel, then HintPanel, then RatePanel.
        Play.Run("key Escape", "wait 1.1");
        Assert.False(panels.FinalLevel.activeSelf);
        Play.Run("key Escape");
        Assert.False(panels.LevelClearPanel.activeSelf);
        Play.Run("call HintPanel SetActive true", "call RatePanel SetActive true", "key Escape", "wait 0.3");
        Assert.False(panels.HintPanel.activeSelf);
        Play.Run("key Escape");
        Assert.False(panels.RatePanel.activeSelf);
        // Once every panel is shut the board scene remains, and only the next Escape leaves it.
        Assert.Equal("XepHinh", Host.scene);
        Play.Run("key Escape");
        Assert.Equal("MainScene", Host.scene);
    }

    [Fact]
    public void HintsRetextureEveryTileAndClosingTheHintReopensTheBoard()
    {
        Play.Run("call Board HintPlayerCall true");
        Assert.All(Play.Tiles(), t => Assert.Equal("Hint", t.GetComponent<MeshRenderer>().material.mainTexture.name));
        Play.Run("call Board HintPlayerCall false");
        Assert.All(Play.Tiles(), t => Assert.Equal("Panda", t.GetComponent<MeshRenderer>().material.mainTexture.name));
        P_GuiManager game = Play.Find<P_GuiManager>("Board");
        // Clicking the hint panel gives clicks back at once, but the panel is gone only after a
        // second 0.1 second wait.
        game.canClick = false;
        Play.Run("call HintPanel SetActive true", "click HintPanel", "wait 0.1");
        Assert.True(game.canClick);
        Assert.True(GameObject.Find("HintPanel").activeSelf);
        Play.Run("wait 0.1");
        Assert.Null(GameObject.Find("HintPanel"));
    }

    [Fact]
    public void TheSoundToggleSilencesTileClicksAndTheNextStartReadsIt()
    {
        // The AudioSource stub prints "Sound" with the clip name, so the printed text shows
        // whether a sound played.
        Assert.Contains("Sound CantClick", Play.Output("click Tile(Clone)#0", "wait 0.2"));
        Play.Run("click Sound");
        Assert.Equal(0, Play.Find<SoundManager>("MainGameManager").isSoundMute);
        Assert.Null(GameObject.Find("B_Sound"));
        Assert.NotNull(GameObject.Find("B_Mute"));
        Assert.DoesNotContain("Sound", Play.Output("click Tile(Clone)#0", "wait 0.2"));
        Application.Quit();
        Play.Launch(false);
        Play.Run("wait 0.1");
        // The mute value must survive a save and relaunch.
        Assert.Equal(0, Play.Find<SoundManager>("MainGameManager").isSoundMute);
    }

    [Fact]
    public void AnInterstitialShowsAfter180SecondsOnceThreeSecondsHavePassedSinceAClick()
    {
        // 175 seconds give no ad and ten more give one; after that, 200 idle seconds give none
        // until a click is followed by more than three seconds.
        Assert.Equal(0, Interstitials("wait 175"));
        Assert.Equal(1, Interstitials("wait 10"));
        Assert.Equal(0, Interstitials("wait 200"));
        Play.Run("click Tile(Clone)#0");
        Assert.Equal(0, Interstitials("wait 2.5"));
        Assert.Equal(1, Interstitials("wait 1"));
    }

    private static int Interstitials(string wait)
    {
        return Regex.Matches(Play.Output(wait), "Interstitial ad").Count;
    }

    private static void Solve()
    {
        // Tile 13 fills the empty slot 13, and tile 12 then slides up from slot 15 into slot 12.
        Play.Run("click Tile(Clone)#13", "wait 0.2", "click Tile(Clone)#12", "wait 0.2");
    }
}
