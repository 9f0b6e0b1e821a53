using UnityEngine;

public class but_Menu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// NGUI sends OnClick to the clicked object; this returns to the main menu.
	/// </summary>
	void OnClick()
	{
		Application.LoadLevel ("MainScene");
	}
}
