/*
 * Click handler that forwards to the assigned P_GuiManager's resetGameNow.
 */
using UnityEngine;

public class ButtonResetGame : MonoBehaviour
{
	public P_GuiManager GameManager;
	// Use this for initialization
	void Start ()
	{
           
	}
	void OnClick ()
	{		
		GameManager.resetGameNow ();
	}
}
