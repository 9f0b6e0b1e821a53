/*
 * Keeps a two-button sound toggle in step with the isSoundMute flag on the SoundManager of the
 * object named MainGameManager. Start shows the button that matches the stored flag. Each click
 * flips the flag between 0 and 1, swaps the active button and writes the value to the "isMute" key
 * that SoundManager reads on start.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour
{
    public GameObject F_MainGameManager;

    public GameObject B_Sound;
    public GameObject B_Mute;

    void Start()
    {
        F_MainGameManager = GameObject.Find("MainGameManager");
        // Only 0 selects the mute button; any other stored value is handled like 1.
        if (F_MainGameManager.GetComponent<SoundManager>().isSoundMute == 0)
        {
            B_Sound.SetActive(false);
            B_Mute.SetActive(true);
        }
        else
        {
            B_Sound.SetActive(true);
            B_Mute.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void TurnSound(GameObject GMainManager)
    {
        if (GMainManager.GetComponent<SoundManager>().isSoundMute == 0)
        {
            GMainManager.GetComponent<SoundManager>().isSoundMute = 1;
            B_Sound.SetActive(true);
            B_Mute.SetActive(false);
        }
        else
        {
            GMainManager.GetComponent<SoundManager>().isSoundMute = 0;
            B_Sound.SetActive(false);
            B_Mute.SetActive(true);
        }
        PlayerPrefs.SetInt("isMute", GMainManager.GetComponent<SoundManager>().isSoundMute);
    }

    void OnClick()
    {
        TurnSound(F_MainGameManager);
    }
}
