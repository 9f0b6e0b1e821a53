/*
 * Handles Escape, the exit button and clicks. When ExitGame is true it saves the current time in
 * ticks and MainGameManager's hint count to PlayerPrefs, then shows the exit ad through adDialog
 * or quits when ads are off. When ExitGame is false it loads BackToScene. A MainGameManager object
 * must exist on exit because its component is read directly.
 */
using UnityEngine;

public class AppControll : MonoBehaviour
{
	public string levelContent;
	public string levelImage;
	public AdDialogManager adDialog;
	public bool ExitGame = true;
	public string BackToScene = "MainScene";

	private string decideLabel = "Đồng ý";

	private string cancelLabel = "Thoát";

	private string closeLabel = string.Empty;

	void Start ()
	{
                
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Return)) {
			Debug.Log ("ky ta");
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (ExitGame) {
				Debug.Log ("Thoat game");

				// Ticks are a long, and PlayerPrefs only stores int, float and string, so the
				// value is saved as a string.
				PlayerPrefs.SetString ("LastHintTime", System.DateTime.Now.Ticks.ToString ());
				GameObject mainGame = GameObject.Find ("MainGameManager");				
				PlayerPrefs.SetInt ("lastHintCount", mainGame.GetComponent<MainGameManager> ().countHint);		
				
				// When ads are on and it is not a first run, the first Escape sets exitNow and
				// shows the ad, and later presses do nothing here. On a first run, Escape only
				// clears firstRun and hides the dialog, which does not quit because exitNow is
				// still false.
				if (!adDialog.noAd) {
					if (!adDialog.exitNow && !adDialog.firstRun) {
						adDialog.exitNow = true;
						adDialog.ShowAd ();
					}

					if (adDialog.firstRun) {
						adDialog.firstRun = false;
						adDialog.HideAd ();
					}
				} else {
					Application.Quit ();	
				}
				
			} else {
				//destroy singleton object
				GameObject gtmp = GameObject.Find ("SetStarLevel");
				// SetStarLevel is destroyed only when returning to StartScene. For any other
				// target scene it survives.
				if (gtmp != null && BackToScene == "StartScene") {
					Destroy (gtmp); 
				} 
	            
				Application.LoadLevel (BackToScene);
			}
		}
	}

	public void GoToLevel ()
	{
                
		Application.LoadLevel (BackToScene);
	}

	/// <summary>
	/// Unlike Escape, this ignores firstRun and always sets exitNow and shows the ad when ads are
	/// on.
	/// </summary>
	public void ExitGameButton ()
	{ 
		Debug.Log ("Thoat game");
		PlayerPrefs.SetString ("LastHintTime", System.DateTime.Now.Ticks.ToString ());
		GameObject mainGame = GameObject.Find ("MainGameManager");				
		PlayerPrefs.SetInt ("lastHintCount", mainGame.GetComponent<MainGameManager> ().countHint);		
		if (!adDialog.noAd) {
			adDialog.exitNow = true;
			adDialog.ShowAd ();
		} else {
			Application.Quit ();
		}
                
                
	}

	/// <summary>
	/// Uses the same branching as the Escape handler, but its ad path ignores firstRun, like
	/// ExitGameButton.
	/// </summary>
	void OnClick ()
	{
		if (ExitGame) {
			Debug.Log ("Thoat game");
			PlayerPrefs.SetString ("LastHintTime", System.DateTime.Now.Ticks.ToString ());
			GameObject mainGame = GameObject.Find ("MainGameManager");				
			PlayerPrefs.SetInt ("lastHintCount", mainGame.GetComponent<MainGameManager> ().countHint);		
			if (!adDialog.noAd) {
				adDialog.exitNow = true;
				adDialog.ShowAd ();
			} else {
				Application.Quit ();
			}

		} else {
			//destroy singleton object
			GameObject gtmp = GameObject.Find ("SetStarLevel");
			if (gtmp != null && BackToScene == "StartScene") {
				Destroy (gtmp); 
			} 

			Application.LoadLevel (BackToScene);
		}       

		


	}
}
