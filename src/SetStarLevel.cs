using UnityEngine;

/// <summary>
/// Index of the selected level pack page, from 0 to 2. It starts on the first page until a
/// stored "ShowStar" replaces it.
/// </summary>
public class SetStarLevel : MonoBehaviour {
    public int StarLevelClick = 0;
    // Use this for initialization
    void Start ()
    {
	
	}
}
