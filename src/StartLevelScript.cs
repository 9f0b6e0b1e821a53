/*
 * Slides one of three star tweens horizontally onto or off the screen. AlphaShow activates only
 * the chosen star and slides it in; AlphaHide slides it back out without deactivating it. Both
 * delegate to PositionMove, which rewrites the tween's endpoints before replaying it.
 */
using UnityEngine;
public class StartLevelScript : MonoBehaviour {
	public TweenPosition oneStar;
	public TweenPosition twoStar;
	public TweenPosition threeStar;

	// Use this for initialization
	void Start () {
	
	}

	public void AlphaShow(int number, bool isLeft)
	{
		// Numbers outside 0 to 2 match no case, so nothing changes.
		switch(number)
		{
		case 0:
			oneStar.transform.gameObject.SetActive(true);
			twoStar.transform.gameObject.SetActive(false);
			threeStar.transform.gameObject.SetActive(false);
			PositionMove(oneStar,true, isLeft);
			break;
		case 1:
			oneStar.transform.gameObject.SetActive(false);
			twoStar.transform.gameObject.SetActive(true);
			threeStar.transform.gameObject.SetActive(false);
			PositionMove(twoStar, true, isLeft);
			break;
		case 2:
			oneStar.transform.gameObject.SetActive(false);
			twoStar.transform.gameObject.SetActive(false);
			threeStar.transform.gameObject.SetActive(true);
			PositionMove(threeStar, true, isLeft);
			break;
		}
	}

	public void AlphaHide(int number, bool isLeft)
	{
		switch(number)
		{
		case 0:
			PositionMove(oneStar,false, isLeft);
			break;
		case 1:
			PositionMove(twoStar,false, isLeft);
			break;
		case 2:
			PositionMove(threeStar,false, isLeft);
			break;
		}
	}


	public void PositionMove(TweenPosition ObjMove, bool inFist, bool isLeft)
	{
		int y = -30;
		// When isLeft is true, direction is 1, so the off-screen point is x = -800; when false, it
		// mirrors to x = 800.
		int direction = 1;
		if(!isLeft)
			direction = -1;
		if(inFist){
			ObjMove.duration = .3f;
			ObjMove.from = new Vector3(-800* direction ,y,0);
			ObjMove.to = new Vector3(0,y,0);
			// Resetting first makes each Play start from the new from point.
			ObjMove.ResetToBeginning();
			ObjMove.Play(true);
			Debug.Log("aquet");
		} else {
			ObjMove.duration = .3f;
			ObjMove.from = new Vector3(0,y,0);
			ObjMove.to = new Vector3(-800* direction,y,0);
			ObjMove.ResetToBeginning();
			ObjMove.Play(true);
		}
	}


	// Update is called once per frame
	void Update () {
	
	}
}
