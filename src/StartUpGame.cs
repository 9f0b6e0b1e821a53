/*
 * Boots the game: starts the Heyzap SDK and works out how many hints the player has regained since
 * the last saved hint time. Only when no object named MainGameManager exists yet, it initializes
 * ConfigManager and instantiates one under that exact name, so that other scripts' GameObject.Find
 * calls locate it. The saved page index, FinalString and BonusPoint are copied onto the new
 * object, and missing keys are written with defaults.
 */
using UnityEngine;
using System;

public class StartUpGame : MonoBehaviour
{
    public GameObject MainGameManager;

    private void Start()
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        // Without a saved "LastHintTime", the player starts with 3 hints.
        int TheNumberHint = 3;
        if (PlayerPrefs.HasKey("LastHintTime"))
        {
            // Ticks are 100 ns, so dividing by 10000 gives milliseconds since the last hint. The
            // further divisions make one hint per 180,000 ms, and the total is capped at 3.
            long lastTimeHint = (System.DateTime.Now.Ticks - Convert.ToInt64(PlayerPrefs.GetString("LastHintTime")))/10000;
            int realHint = Convert.ToInt32( lastTimeHint / 300);
            // Regained hints add to the saved count; for example, 400,000 ms since the last hint
            // adds 400000/300/60/10 = 2 after integer division, and the sum is capped at 3 but has
            // no lower bound.
            TheNumberHint = PlayerPrefs.GetInt("lastHintCount");
            TheNumberHint += (realHint / 60) / 10;
            if (TheNumberHint >= 3)
            {
                TheNumberHint = 3;
            }
            
        }
            GameObject FindGameManagerObject = GameObject.Find("MainGameManager");
        if (FindGameManagerObject == null)
        {
            Singleton<ConfigManager>.instance.Init();
            GameObject TempCreatObject = Instantiate(MainGameManager) as GameObject;
            TempCreatObject.name = "MainGameManager";
            TempCreatObject.GetComponent<MainGameManager>().countHint = TheNumberHint;
            if (PlayerPrefs.HasKey("ShowStar"))
            {
                TempCreatObject.GetComponent<SetStarLevel>().StarLevelClick = PlayerPrefs.GetInt("ShowStar");
                Debug.Log(PlayerPrefs.GetInt("ShowStar"));
            }

            if (PlayerPrefs.HasKey("FinalString"))
            {
                TempCreatObject.GetComponent<MainGameManager>().FinalString = PlayerPrefs.GetString("FinalString");
            }
            else
            {
                PlayerPrefs.SetString("FinalString", string.Empty);
            }
            //luu diem thuong o day

            if (PlayerPrefs.HasKey("BonusPoint"))
            {
                TempCreatObject.GetComponent<MainGameManager>().BonusPoint = PlayerPrefs.GetInt("BonusPoint");
            }
            else
            {
                PlayerPrefs.SetInt("BonusPoint", 0);
            }
        }
    }

    public void OpenMainScene()
    {
        Application.LoadLevel("StartScene");
    }
}
