/*
 * A level-select button. On Start it reads the level's status from PlayerPrefs under LevelName +
 * "_stu", creating the key as 0 if it is missing, and shows the matching marker. Clicking an
 * unlocked button copies its status and level ids onto MainGameManager's components and loads the
 * XepHinh scene.
 */
using UnityEngine;

public class ButtonLevelInfo : MonoBehaviour
{
	public GameObject F_MainGameManager;
	public int LevelConfigID;
	public int StartLevelID;
	public GameObject Finished;
	public GameObject Locked;
	public GameObject Playing;
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;
	public int GameStatur = 0;
	public UILabel buttonName;
	public string LevelName;
	public string LevelContent;
	public string LevelImage;
	public string winLevel;
	public int TypeLevel;


	// Use this for initialization
	void Start ()
	{
		F_MainGameManager = GameObject.Find ("MainGameManager");
		string k_gameStatur = LevelName + "_stu";
		if (PlayerPrefs.HasKey (k_gameStatur)) {
			GameStatur = PlayerPrefs.GetInt (k_gameStatur);
		} else {
			PlayerPrefs.SetInt (k_gameStatur, 0);
		}

		// The level named "Man 0" is raised from 0 to 1 and saved, so it is never shown as locked.
		if (LevelName == "Man 0" && PlayerPrefs.GetInt (k_gameStatur) == 0) {
			GameStatur = 1;
			PlayerPrefs.SetInt (k_gameStatur, GameStatur);
		}
		ShowGameStatur (GameStatur);
	}

	public void ShowGameStatur (int currentStatur)
	{
		Locked.gameObject.SetActive (false);
		Playing.gameObject.SetActive (false);
		Finished.gameObject.SetActive (false);
		// 0 means locked, 1 playing and 2 finished. Any other value leaves all three markers
		// hidden.
		switch (currentStatur) {
		case 0:
			Locked.gameObject.SetActive (true);
			break;
		case 1:
			Playing.gameObject.SetActive (true);
			break;
		case 2:
			Finished.gameObject.SetActive (true);
			break;
		}
	}

	public void StarClicked (int StarID)
	{
		// StarID 1 hides Star3, and 0 hides Star2 and Star3. Other ids change nothing, and no star
		// is shown again here.
		switch (StarID) {
		case 1:
			Star3.gameObject.SetActive (false);
			break;
		case 0:
			Star2.gameObject.SetActive (false);
			Star3.gameObject.SetActive (false);
			break;
		}
	}

	void OnClick ()
	{
		if (GameStatur == 0) { //game is locked						
			return;
		} else {
			F_MainGameManager.GetComponent<MainGameManager> ().GameStatur = GameStatur;
			F_MainGameManager.GetComponent<EnterLevel> ().LevelConfigID = LevelConfigID;
			F_MainGameManager.GetComponent<EnterLevel> ().StartLevelID = StartLevelID;
			Application.LoadLevel ("XepHinh");
		}
	}
}
