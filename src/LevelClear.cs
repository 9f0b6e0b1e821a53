using UnityEngine;

/// <summary>
/// The puzzle board's panels; Win and finalShow open the level-clear and final panels.
/// </summary>
public class LevelClear : MonoBehaviour
{
    public GameObject FinalLevel;
    public GameObject LevelClearPanel;
    public GameObject HintPanel;
    public GameObject RatePanel;

    public void Win()
    {
        LevelClearPanel.SetActive(true);
    }

    public void finalShow()
    {
        FinalLevel.SetActive(true);
    }
}
