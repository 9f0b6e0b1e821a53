using UnityEngine;
using FyberPlugin;

public class AdComponent : MonoBehaviour 
{
	public UILabel okButton;
	public string okButtonText;
	public UILabel cancelButton;
	public string cancelButtonText;
}
