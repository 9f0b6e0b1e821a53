using UnityEngine;

/// <summary>
/// The level to open: its row in the level table and its number within the pack.
/// </summary>
public class EnterLevel : MonoBehaviour
{
    public int LevelConfigID;
    public int StartLevelID;
}
