/*
 * Closes the hint panel: a click shrinks the background from full size to zero, lets the
 * P_GuiManager accept clicks again, and after 0.2 seconds deactivates this panel's GameObject.
 */
using UnityEngine;
using System.Collections;

public class CloseHint : MonoBehaviour
{
    public TweenScale TextureBackGround;
    public GameObject hintFrame;
    public P_GuiManager GameManager;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void OnClick()
    {
        TextureBackGround.from = Vector3.one;
        TextureBackGround.to = Vector3.zero;
        TextureBackGround.ResetToBeginning();
        TextureBackGround.Play(true);
        this.GameManager.canClick = true;
        StartCoroutine(hideHint());
    }

    IEnumerator hideHint()
    {
        yield return new WaitForSeconds(0.2f);
        gameObject.SetActive(false);
    }
}
