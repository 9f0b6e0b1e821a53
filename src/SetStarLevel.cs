using UnityEngine;

/// <summary>
/// Index of the selected level pack page, from 0 to 2. The default 3 is outside the three pages
/// StartManager builds, so it must be set before use.
/// </summary>
public class SetStarLevel : MonoBehaviour {
    public int StarLevelClick = 3;
    // Use this for initialization
    void Start ()
    {
	
	}
}
