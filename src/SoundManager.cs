using UnityEngine;

/// <summary>
/// Holds the sound flag, where 1 is the default and means sound on per ButtonSound; the first run
/// stores it.
/// </summary>
public class SoundManager : MonoBehaviour {
    public int isSoundMute = 1;
	// Use this for initialization
	void Start ()
    {
        if (PlayerPrefs.HasKey("isMute"))
        {
            isSoundMute = PlayerPrefs.GetInt("isMute");
        }else
        {
            PlayerPrefs.SetInt("isMute", isSoundMute);
        }
	}
	
	// Update is called once per frame
	void Update () {

    }
}
