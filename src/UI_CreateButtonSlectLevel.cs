/*
 * Builds the level-select buttons for the difficulty chosen in SetStarLevel and fills each one
 * from its config entry. A completed level whose name is missing from the colon-separated
 * PlayerPrefs string FinalString adds its BonusPoint to MainGameManager, and then the string and
 * the total are saved.
 */
using UnityEngine;

public class UI_CreateButtonSlectLevel : MonoBehaviour 
{
	public GameObject ButtonLevel; //this is the button prefab
	public GameObject GridMenu;
	
	// Use this for initialization
	void Start () 
	{
		GameObject MainGameManager = GameObject.Find ("MainGameManager");
		ConfigManChoi ConfigManChoi = ConfigManager.instance.configManchoi;
		UIGrid gridmenu = GridMenu.GetComponent<UIGrid>();
		
		PlayerPrefs.SetInt ("ShowStar", MainGameManager.GetComponent<SetStarLevel>().StarLevelClick);
		int buttonNumber = 0;
		string totalpoint = PlayerPrefs.GetString ("FinalString");
		// buttonNumber counts only matching entries, so buttons are numbered 1, 2, 3 within the
		// difficulty while i stays the index into the full config table.
		for(int i = 0; i < ConfigManChoi.count; i++)
		{
			ManChoi configman = ConfigManChoi.GetManChoi(i);

			// With StarLevelClick 1, only entries of Type 4 get a button.
			if(configman.Type == MainGameManager.GetComponent<SetStarLevel>().StarLevelClick + 3)
			{
				buttonNumber = buttonNumber + 1;
				GameObject button = (GameObject) Instantiate (ButtonLevel);
				// Setting parent keeps the world transform, so the local scale and position are
				// reset afterwards.
				button.transform.parent = GridMenu.transform;
				button.transform.localScale = Vector3.one;
				button.transform.localPosition = Vector3.zero;
				ButtonLevelInfo buttonInfo = button.GetComponent<ButtonLevelInfo>();

				if(buttonInfo != null)
				{
					buttonInfo.buttonName.text = buttonNumber.ToString();
					buttonInfo.LevelName = configman.Name;
					if(PlayerPrefs.HasKey(buttonInfo.LevelName+"_stu"))
					{
						// A bonus is counted only when the stored status is 2.
						if(PlayerPrefs.GetInt (buttonInfo.LevelName+"_stu") == 2)
						{
							// If FinalString has never been saved, no bonus is counted on this
							// pass, and the SetString after the loop creates the key.
							if(PlayerPrefs.HasKey("FinalString"))
							{
								// The leading colon makes only whole names match: with "L1:L12:",
								// the string ":L1:L12:" contains ":L1:" but not ":L2:", so a
								// listed level never adds its bonus again.
								if(!(":"+totalpoint).Contains(":"+buttonInfo.LevelName+":"))
								{
									totalpoint = totalpoint + buttonInfo.LevelName+":";
									MainGameManager.GetComponent<MainGameManager>().BonusPoint = MainGameManager.GetComponent<MainGameManager>().BonusPoint + configman.BonusPoint;
								}
							}
						}
					}
					buttonInfo.LevelContent = configman.GameLevelContent;
					buttonInfo.LevelImage = configman.imageLevel;
					buttonInfo.winLevel = configman.winLevel;
					buttonInfo.TypeLevel = configman.Type;
					buttonInfo.StarClicked(MainGameManager.GetComponent<SetStarLevel>().StarLevelClick);
					// The full-table index i and the shown number are kept apart, and EnterLevel
					// receives the same pair.
					buttonInfo.LevelConfigID = i;
					buttonInfo.StartLevelID = buttonNumber;
					button.GetComponent<EnterLevel>().LevelConfigID = i;
					button.GetComponent<EnterLevel>().StartLevelID = buttonNumber;
				}
			}
			
		}
		PlayerPrefs.SetString ("FinalString", totalpoint);
		Debug.Log ("In chuoi final: " + totalpoint);
		PlayerPrefs.SetInt ("BonusPoint", MainGameManager.GetComponent<MainGameManager>().BonusPoint);
		// Makes UIGrid lay out the newly added buttons.
		gridmenu.repositionNow = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
