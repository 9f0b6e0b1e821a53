// The game's scenes and prefabs, built in code in place of Unity's scene and prefab files.
using UnityEngine;

public static class Scenes
{
    private static GameObject mainGameManager;

    public static void Register()
    {
        mainGameManager = Host.Prefab("MainGameManager");
        mainGameManager.AddComponent<MainGameManager>();
        mainGameManager.AddComponent<EnterLevel>();
        mainGameManager.AddComponent<SetStarLevel>();
        mainGameManager.AddComponent<SoundManager>();
        Host.scenes["StartUpGame"] = StartUpGame;
        Host.scenes["StartScene"] = StartScene;
        Host.scenes["MainScene"] = MainScene;
        Host.scenes["XepHinh"] = XepHinh;
    }

    private static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject { name = name };
        if (parent != null)
            made.transform.parent = parent.transform;
        made.SetActive(active);
        return made;
    }

    private static void StartUpGame()
    {
        AdDialogManager adDialog = Make("AdDialog").AddComponent<AdDialogManager>();
        adDialog.noAd = false;
        adDialog.adFirst = AdDialog("adFirst", adDialog.gameObject);
        adDialog.adSecond = AdDialog("adSecond", adDialog.gameObject);
        adDialog.adThird = AdDialog("adThird", adDialog.gameObject);
        AppControll appControll = Make("AppControll").AddComponent<AppControll>();
        appControll.adDialog = adDialog;
        Make("StartUpGame").AddComponent<StartUpGame>().MainGameManager = mainGameManager;
    }

    private static GameObject AdDialog(string name, GameObject parent)
    {
        GameObject dialog = Make(name, parent, false);
        AdComponent buttons = dialog.AddComponent<AdComponent>();
        buttons.okButton = Make("Ok", dialog).AddComponent<UILabel>();
        buttons.cancelButton = Make("Cancel", dialog).AddComponent<UILabel>();
        return dialog;
    }

    private static void StartScene()
    {
        GameObject selector = Make("StartManager");
        StartManager startManager = selector.AddComponent<StartManager>();
        selector.AddComponent<Swipe>();
        startManager.StarLevel = Host.Prefab("Page");
        StartLevelScript page = startManager.StarLevel.AddComponent<StartLevelScript>();
        page.oneStar = Make("OneStar", startManager.StarLevel, false).AddComponent<TweenPosition>();
        page.twoStar = Make("TwoStar", startManager.StarLevel, false).AddComponent<TweenPosition>();
        page.threeStar = Make("ThreeStar", startManager.StarLevel, false).AddComponent<TweenPosition>();
        startManager.NutPages = Host.Prefab("Dot");
        Make("Off", startManager.NutPages);
        Make("On", startManager.NutPages, false).AddComponent<TweenAlpha>();
        startManager.GridPages = Make("GridPages", selector).AddComponent<UIGrid>();
        startManager.GridPages.cellWidth = 40;
        Make("main").AddComponent<main>();
    }

    private static void MainScene()
    {
        UI_CreateButtonSlectLevel levels = Make("LevelMenu").AddComponent<UI_CreateButtonSlectLevel>();
        levels.GridMenu = Make("GridMenu", levels.gameObject);
        levels.GridMenu.AddComponent<UIGrid>().cellWidth = 100;
        levels.ButtonLevel = Host.Prefab("ButtonLevel");
        ButtonLevelInfo button = levels.ButtonLevel.AddComponent<ButtonLevelInfo>();
        levels.ButtonLevel.AddComponent<EnterLevel>();
        button.Finished = Make("Finished", levels.ButtonLevel, false);
        button.Locked = Make("Locked", levels.ButtonLevel, false);
        button.Playing = Make("Playing", levels.ButtonLevel, false);
        button.Star1 = Make("Star1", levels.ButtonLevel);
        button.Star2 = Make("Star2", levels.ButtonLevel);
        button.Star3 = Make("Star3", levels.ButtonLevel);
        button.buttonName = Make("Label", levels.ButtonLevel).AddComponent<UILabel>();
        AppControll appControll = Make("AppControll").AddComponent<AppControll>();
        appControll.ExitGame = false;
        appControll.BackToScene = "StartScene";
    }

    private static void XepHinh()
    {
        GameObject board = Make("Board");
        P_GuiManager game = board.AddComponent<P_GuiManager>();
        LevelClear panels = board.AddComponent<LevelClear>();
        board.AddComponent<AudioSource>();
        game.BG1 = Make("BG1", board);
        game.BG2 = Make("BG2", board);
        game.LevelOf = Make("LevelOf").AddComponent<UILabel>();
        game.GameCubeObject = Host.Prefab("Tile");
        ClickMacDinh tile = game.GameCubeObject.AddComponent<ClickMacDinh>();
        tile.CanClick = new AudioClip { name = "CanClick" };
        tile.CantClick = new AudioClip { name = "CantClick" };
        game.GameCubeObject.AddComponent<TweenPosition>();
        game.GameCubeObject.AddComponent<MeshRenderer>();
        panels.FinalLevel = Make("FinalLevel", null, false);
        panels.FinalLevel.AddComponent<TweenScale>().onFinished = game.hidePanelSecrect;
        panels.LevelClearPanel = Make("LevelClearPanel", null, false);
        Make("Menu", panels.LevelClearPanel).AddComponent<but_Menu>();
        panels.HintPanel = Make("HintPanel", null, false);
        CloseHint closeHint = panels.HintPanel.AddComponent<CloseHint>();
        closeHint.GameManager = game;
        closeHint.hintFrame = panels.HintPanel;
        GameObject hintPicture = Make("GameHint", panels.HintPanel);
        game.GameHint = hintPicture.AddComponent<UITexture>();
        closeHint.TextureBackGround = hintPicture.AddComponent<TweenScale>();
        panels.RatePanel = Make("RatePanel", null, false);
        Make("Reset").AddComponent<ButtonResetGame>().GameManager = game;
        ButtonSound sound = Make("Sound").AddComponent<ButtonSound>();
        sound.B_Sound = Make("B_Sound", sound.gameObject);
        sound.B_Mute = Make("B_Mute", sound.gameObject);
    }
}
