using UnityEngine;

/// <summary>
/// Game state shared by all scenes: hints left, the status and id of the level being played, bonus
/// points and the levels already paid. StartUpGame creates it once and it survives scene loads.
/// </summary>
public class MainGameManager : MonoBehaviour
{
    public int countHint;
    public int GameStatur;
    public int GameLevelID;
    public int BonusPoint;
    public string FinalString;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
