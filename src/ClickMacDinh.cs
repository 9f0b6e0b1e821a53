using UnityEngine;

/// <summary>
/// One puzzle tile. Each tile reacts to the manager's move and hint events.
/// </summary>
public class ClickMacDinh : MonoBehaviour
{
	public GameObject F_MainGameManager;

	public P_GuiManager GameManager;
	public LevelClear WinShow;

	public int myID;
	public Vector3 ViTriTrue;


	public AudioClip CanClick;
	public AudioClip CantClick;

	private int mainX;
	private int mainY;
	private bool checkMoved;

	// Use this for initialization
	void Start ()
	{
		F_MainGameManager=GameObject.Find ("MainGameManager");
		// Every tile subscribes, so one MoveCube event lets each tile decide whether it slides.
		GameManager.MoveCube += MoveCude;
		GameManager.HintPlayer += HintPlayerOn;
	}

	//Kiểm tra xem ô phải di chuyển này có tác dụng không
	private void checkTrue (float toaDoX, float toaDoZ)
	{
		checkMoved = true;		
		GameManager.VitriObj [myID] = new Vector3 (toaDoX, 0, toaDoZ);
	}

	//Hiển thị gợi ý
	private void HintPlayerOn (bool onOff)
	{
		if (onOff) {
			Texture textNhanVat = (Texture)Resources.Load ("Textures/Hint", typeof(Texture2D));
			if (textNhanVat != null) {				
				gameObject.GetComponent<MeshRenderer> ().material.SetTexture ("_MainTex", textNhanVat);
			}
		} else {
			Texture textNhanVat = (Texture)Resources.Load ("Textures/Panda", typeof(Texture2D));
			if (textNhanVat != null) {				
				gameObject.GetComponent<MeshRenderer> ().material.SetTexture ("_MainTex", textNhanVat);
			}
		}
	}

	//Di chuyển ô này theo 4 hướng
	private void MoveCude ()
	{
		checkMoved = false;
		// The cast truncates, so tile positions must sit on whole-number grid coordinates.
		mainX = (int)gameObject.transform.localPosition.x;
		mainY = (int)gameObject.transform.localPosition.z;

		//X giống nhau: di từ dưới lên trên
		if (mainX == GameManager.ODangTrong.x) {
			// Every tile in the same column from the clicked one to the empty cell shifts one
			// step. Example: empty at z=3, click at z=1, doCao 1: tiles at 1 and 2 move to 2 and
			// 3.
			if (mainY < GameManager.ODangTrong.z && mainY >= GameManager.ViTriMouse.z && mainX == GameManager.ViTriMouse.x) {
				moveTween (new Vector3 (mainX, 0, mainY), new Vector3 (mainX, 0, mainY + GameManager.doCao));
				checkTrue (mainX, mainY + GameManager.doCao);
			}
			//X giống nhau: di từ trên xuống dưới
			if (mainY > GameManager.ODangTrong.z && mainY <= GameManager.ViTriMouse.z && mainX == GameManager.ViTriMouse.x) {
				moveTween (new Vector3 (mainX, 0, mainY), new Vector3 (mainX, 0, mainY - GameManager.doCao));
				checkTrue (mainX, mainY - GameManager.doCao);
			}
		}

		//Y giống nhau: di từ trái sang phải
		if (mainY == GameManager.ODangTrong.z) {
			if (mainX < GameManager.ODangTrong.x && mainX >= GameManager.ViTriMouse.x && mainY == GameManager.ViTriMouse.z) {
				moveTween (new Vector3 (mainX, 0, mainY), new Vector3 (mainX + GameManager.doRong, 0, mainY));
				checkTrue (mainX + GameManager.doRong, mainY);
			}

			//Y giống nhau: di từ phải sang trái
			if (mainX > GameManager.ODangTrong.x && mainX <= GameManager.ViTriMouse.x && mainY == GameManager.ViTriMouse.z) {
				moveTween (new Vector3 (mainX, 0, mainY), new Vector3 (mainX - GameManager.doRong, 0, mainY));
				checkTrue (mainX - GameManager.doRong, mainY);
			}
		}
	}

	//Người chơi click
	void OnMouseDown ()
	{
		// The countdown resets even when the click is then ignored.
		GameManager.countDownThreeSecond = 3; //ngung lai 3s, neu nguoi dung nhan tiep de tiep tục click
		if (GameManager.canClick) {
			GameManager.userCanClick (0.1f);
		} else {
			return;
		}

		if (F_MainGameManager.GetComponent<MainGameManager> ().GameStatur >= 2) {//da thang game
			return;
		}

		GameManager.ViTriMouse = gameObject.transform.localPosition;
		GameManager.MoveAllCubeBox ();
		AudioSource audio = GameManager.GetComponent<AudioSource> ();


		// The clicked tile is the farthest of the run, so it moves exactly when any tile moved.
		// Its old cell becomes the empty one.
		if (checkMoved)//có dịch chuyển tọa độ thì check xem win hẳn
		{
			//Cập nhật lại vị trí ô mới
			GameManager.ODangTrong = new Vector3 (mainX, 0, mainY);
			GameManager.ViTriMouse = GameManager.ODangTrong;
			string nowPos = string.Empty;

			//Lấy thông tin và cập nhật vị trí các ô trong game
			for (int i = 0; i < GameManager.VitriObj.Length; i++) {
				// Each tile, in VitriObj order, is encoded as z * soCot + x with a ";" after it.
				// Example: soCot 4, x=1, z=2 gives "9;". winLevel must use this format.
				nowPos = nowPos + (GameManager.VitriObj [i].z * GameManager.soCot + GameManager.VitriObj [i].x) + ";";
			}

			//Lấy thông tin và cập nhật vị trí các ô trong game
			GameManager.CurrenntPosition = nowPos;

			//so sánh với kết quả
			if (nowPos == GameManager.winLevel) {										
				ConfigManChoi config = Singleton<ConfigManager>.instance.configManchoi;
				int newLevelID = GameManager.GameLevelID + 1;		
				ManChoi levelCurrent = config.GetManChoi (GameManager.GameLevelID);		 
				string winLevel = string.Empty;
				// Assumes IDs run from 0 without gaps, so an ID below count has a record.
				if (newLevelID < config.count) { //con man viet tiep, tao man choi moi
					ManChoi levelNext = config.GetManChoi (newLevelID);
					F_MainGameManager.GetComponent<SetStarLevel> ().StarLevelClick = levelNext.Type - 3;
					if (PlayerPrefs.HasKey ("ShowStar")) {
						PlayerPrefs.SetInt ("ShowStar", levelNext.Type - 3);
					}
					//Neu co man tiep, mo khoa luon					
					winLevel = levelNext.Name + "_stu";
					Debug.Log ("Man ke tiep: " + winLevel);
					// Unlocks only a locked level, so a finished level (2) is never set back to 1.
					if (PlayerPrefs.HasKey (winLevel)) {
						if (PlayerPrefs.GetInt (winLevel) == 0) {
							PlayerPrefs.SetInt (winLevel, 1);
						}
					} else {
						PlayerPrefs.SetInt (winLevel, 1);
					}				
				}

				if (PlayerPrefs.HasKey (GameManager.LevelName + "_stu")) {
					PlayerPrefs.SetInt (GameManager.LevelName + "_stu", 2);
				}
				Debug.Log ("xong");
				
				F_MainGameManager.GetComponent<MainGameManager> ().GameStatur = 2;
				//Tiep tuc nho di man choi moi
				F_MainGameManager.GetComponent<MainGameManager> ().GameLevelID = newLevelID;
				F_MainGameManager.GetComponent<EnterLevel> ().LevelConfigID = newLevelID;
				// Wraps at 16. Example: newLevelID 15 gives StartLevelID 0.
				F_MainGameManager.GetComponent<EnterLevel> ().StartLevelID = (newLevelID + 1) % 16;
				ManChoi levelNew = config.GetManChoi (newLevelID);
				if (levelNew != null) {
					GameManager.GetComponent<P_GuiManager> ().CurrenntPosition = levelNew.GameLevelContent;
					GameManager.GetComponent<P_GuiManager> ().LevelName = levelNew.Name;
					// Saves the next level's starting layout under its Name.
					PlayerPrefs.SetString (levelNew.Name, levelNew.GameLevelContent);
				} else {
					Debug.Log ("Khong con man choi");
				}	
				
				//diem thuong:
				if (PlayerPrefs.HasKey ("FinalString")) {
					string finalString = PlayerPrefs.GetString ("FinalString");
					if (!(":" + finalString).Contains (":" + levelCurrent.Name + ":")) {
						F_MainGameManager.GetComponent<MainGameManager> ().BonusPoint += levelCurrent.BonusPoint;				
						PlayerPrefs.SetInt ("BonusPoint", F_MainGameManager.GetComponent<MainGameManager> ().BonusPoint);
						PlayerPrefs.SetString ("FinalString", finalString + levelCurrent.Name + ":");
					}
                        
				} else {
					PlayerPrefs.SetString ("FinalString", string.Empty);
					F_MainGameManager.GetComponent<MainGameManager> ().BonusPoint += 1;				
					PlayerPrefs.SetInt ("BonusPoint", F_MainGameManager.GetComponent<MainGameManager> ().BonusPoint);
				}
							
				//Hien ra Qua man:
				WinShow.Win ();
				WinShow.finalShow ();
				 
			}

			// Sound plays only when isSoundMute equals 1.
			if (audio != null && F_MainGameManager.GetComponent<SoundManager> ().isSoundMute == 1) {
				audio.clip = CanClick;
				audio.Play ();
			}

		} else {
			if (audio != null && F_MainGameManager.GetComponent<SoundManager> ().isSoundMute == 1) {
				audio.clip = CantClick;
				audio.Play ();
			}
		}
	}

	private bool checkFinishGame ()
	{
		Vector3[] tmpArray = GameManager.VitriObj;
		string getCheckResult = string.Empty;
		//mang vị trí
		for (int i = 0; i < tmpArray.Length; i++) {
			// Joins x_z per tile with no separator between tiles. ketQuaFinal must match this
			// exact text.
			getCheckResult = getCheckResult + tmpArray [i].x.ToString () + "_" + tmpArray [i].z.ToString ();
		}
		
		if (getCheckResult == GameManager.ketQuaFinal) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Restarts the tween from batDau each move. Without a TweenPosition the tile does not visibly
	/// move, though VitriObj was still updated.
	/// </summary>
	private void moveTween (Vector3 batDau, Vector3 ketThuc)
	{
		TweenPosition tween = gameObject.GetComponent<TweenPosition> ();
		if (tween != null) {
			tween.duration = .1f;
			tween.from = batDau;
			tween.to = ketThuc;
			tween.ResetToBeginning ();
			tween.Play (true);
		}
	}
}
