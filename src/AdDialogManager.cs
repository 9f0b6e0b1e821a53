/*
 * Shows one of three promotional dialogs chosen at random and sets its cancel button text
 * according to whether the app is exiting. On close it hides all three and may quit the app. The
 * public flags noAd, exitNow and firstRun are also set by AppControll, and they decide whether
 * ShowAd does anything and whether HideAd quits.
 */
using UnityEngine;

public class AdDialogManager : MonoBehaviour
{
	public GameObject adFirst;
	public GameObject adSecond;
	public GameObject adThird;

	public bool exitNow = false;
	/// <summary>
	/// While this is true, ShowAd returns at once and no dialog appears. It starts out true.
	/// </summary>
	public bool noAd = true;
	public bool firstRun = false;

	private AdComponent dialogBox;
	private int randomGameLink;

	// Use this for initialization
	void Start ()
	{		
		randomGameLink = Random.Range (1, 3);
		GameObject mainGame = GameObject.Find ("MainGameManager");
		// If there is no MainGameManager object, this counts as a first run. AppControll's Escape
		// handler then hides the dialog instead of reshowing it.
		if (mainGame == null) {
			firstRun = true;
			ShowAd ();
		}
	}

	public void ShowAd ()
	{
		if (noAd)
			return;
	
		// Integer Random.Range excludes the upper bound, so this yields 1, 2 or 3. Each case
		// activates its own dialog, deactivates the other two and relabels the cancel button.
		randomGameLink = Random.Range (1, 4);
		switch (randomGameLink) {
		case 1:				
			adFirst.SetActive (true);
			adSecond.SetActive (false);
			adThird.SetActive (false);
			dialogBox = adFirst.GetComponent<AdComponent> ();
			if (exitNow) {
				dialogBox.cancelButton.text = "Thoát game";
			} else {
				dialogBox.cancelButton.text = "Để sau";
			}
			break;
		case 2:
			adFirst.SetActive (false);
			adSecond.SetActive (true);
			adThird.SetActive (false);
			dialogBox = adSecond.GetComponent<AdComponent> ();
			if (exitNow) {
				dialogBox.cancelButton.text = "Thoát game";
			} else {
				dialogBox.cancelButton.text = "Để sau";
			}
			break;
		case 3:
			adFirst.SetActive (false);
			adSecond.SetActive (false);
			adThird.SetActive (true);
			dialogBox = adThird.GetComponent<AdComponent> ();
			if (exitNow) {
				dialogBox.cancelButton.text = "Thoát game";
			} else {
				dialogBox.cancelButton.text = "Để sau";
			}
			break;
		}


	}

	public void HideAd ()
	{
		adFirst.SetActive (false);
		adSecond.SetActive (false);
		adThird.SetActive (false);
		if (exitNow) {
			Application.Quit ();	
		}		

	}

	public void LinkToApp_Guitar ()
	{
		LinkToApp (2);
	}

	public void LinkToApp_UC ()
	{
		LinkToApp (1);
	}

	public void LinkToApp_VanNien ()
	{
		LinkToApp (3);
	}



	/// <summary>
	/// Ids 1 to 3 each open a store listing, and any other id opens nothing. While exitNow is set,
	/// the dialog stays visible afterwards.
	/// </summary>
	private void LinkToApp (int appId)
	{
		switch (appId) {
		case 1:							
			Application.OpenURL ("market://details?id=com.UCMobile.intl&referrer=utm_source%3Dpromo%2540sampleStudio");			
			break;
		case 2:
			Application.OpenURL ("market://details?id=com.example.guitarlessons&referrer=utm_source%3Dpromo%2540sampleStudio");			
			break;
		case 3:
			Application.OpenURL ("market://details?id=com.example.lunarcalendar&referrer=utm_source%3Dpromo%2540sampleStudio");			
			break;
		}
	
		if (!exitNow) {
			HideAd ();
		}
	}

}
