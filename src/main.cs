using UnityEngine;
using FyberPlugin;

public class main : MonoBehaviour 
{
	string FLURRY_API = "YOUR_FLURRY_API_KEY";

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// On Android the Escape key is the hardware back button.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.Quit();
		}
	}
	void OnApplicationQuit () {
	}
}
