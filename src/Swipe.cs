/*
 * Turns a press-and-release on the level-pack pager into either a page change or a scene load.
 * OnPress records the pointer's x position on press. On release, a horizontal travel under 50
 * pixels loads "MainScene", while a drag to the right moves to the previous page and a drag to the
 * left moves to the next, both wrapping around. Paging reads and updates the StartManager lists on
 * this same GameObject and writes the new index back to SetStarLevel.StarLevelClick on
 * MainGameManager, so StartManager opens on that page next time.
 */
using UnityEngine;

public class Swipe : MonoBehaviour
{
    public enum SwipeType { left, right }

    public int ReturnDirection;

    public SetStarLevel setStarLevelClick;
    private GameObject FindMainManager;

    private float startClick;

    // Use this for initialization
    void Start()
    {
        FindMainManager = GameObject.Find("MainGameManager");
        if (FindMainManager != null)
        {
            setStarLevelClick = FindMainManager.GetComponent<SetStarLevel>();
        }

    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            startClick =  Input.mousePosition.x;
        }
            else
            {
                StartManager TruongConfig = this.gameObject.GetComponent<StartManager>();
                // Resyncs the pager with the stored index before moving, so the step starts from
                // the page last saved in SetStarLevel.
                TruongConfig.currentItem = FindMainManager.GetComponent<SetStarLevel>().StarLevelClick;
                int number = 0;
                // Equal x positions fall to the else branch, where a travel of 0 counts as a tap.
                if ( Input.mousePosition.x > startClick)
                {
                    // A rightward travel under 50 pixels is a tap: the scene loads, and the page
                    // index and both lists are left unchanged.
                    if ((Input.mousePosition.x - startClick) < 50)
                    {
                        Application.LoadLevel("MainScene");
                        return;
                    }

                    ReturnDirection = 1;
                    number = TruongConfig.currentItem;

                    TruongConfig.currentItem--;
                    if (TruongConfig.currentItem < 0)
                    {

                        // Wraps backwards: from page 0 with three pages, the index becomes 2.
                        TruongConfig.currentItem = TruongConfig.LevelColone.Count - 1;
                    }
                    // number keeps the old index, so the old page and button fade out while the
                    // new ones fade in.
                    TruongConfig.LevelColone[number].GetComponent<StartLevelScript>().AlphaHide(number, false);
                    TruongConfig.NutClones[number].transform.GetChild(1).gameObject.SetActive(false);
                    AlphaHider(TruongConfig.NutClones[number].transform.GetChild(1).GetComponent<TweenAlpha>());
                    TruongConfig.LevelColone[TruongConfig.currentItem].GetComponent<StartLevelScript>().AlphaShow(TruongConfig.currentItem, true);
                    TruongConfig.NutClones[TruongConfig.currentItem].transform.GetChild(1).gameObject.SetActive(true);
                    AlphaShow(TruongConfig.NutClones[TruongConfig.currentItem].transform.GetChild(1).GetComponent<TweenAlpha>());
                    setStarLevelClick.StarLevelClick = TruongConfig.currentItem;



                }
                else
                {
                    if (startClick - Input.mousePosition.x < 50)
                    {
                        Application.LoadLevel("MainScene");
                        return;
                    }
                    ReturnDirection = 0;
                    number = TruongConfig.currentItem;

                    TruongConfig.currentItem++;
                    if (TruongConfig.currentItem > TruongConfig.LevelColone.Count - 1)
                    {

                        // Wraps forwards: from page 2 of three, the index returns to 0.
                        TruongConfig.currentItem = 0;
                    }
                    TruongConfig.LevelColone[number].GetComponent<StartLevelScript>().AlphaHide(number, true);
                    TruongConfig.NutClones[number].transform.GetChild(1).gameObject.SetActive(false);
                    AlphaHider(TruongConfig.NutClones[number].transform.GetChild(1).GetComponent<TweenAlpha>());
                    TruongConfig.LevelColone[TruongConfig.currentItem].GetComponent<StartLevelScript>().AlphaShow(TruongConfig.currentItem, false);
                    TruongConfig.NutClones[TruongConfig.currentItem].transform.GetChild(1).gameObject.SetActive(true);
                    AlphaShow(TruongConfig.NutClones[TruongConfig.currentItem].transform.GetChild(1).GetComponent<TweenAlpha>());
                    setStarLevelClick.StarLevelClick = TruongConfig.currentItem;
                }

            }

    }

    /// <summary>
    /// Restarts the button's tween from zero to full opacity, resetting first so each call starts
    /// from 0.
    /// </summary>
    void AlphaShow(TweenAlpha nutAlpha)
    {
        nutAlpha.from = 0;
        nutAlpha.to = 1;
        nutAlpha.ResetToBeginning();
        nutAlpha.Play(true);
    }

    /// <summary>
    /// Mirror of AlphaShow, fading from full opacity to zero.
    /// </summary>
    void AlphaHider(TweenAlpha nutAlpha)
    {
        nutAlpha.from = 1;
        nutAlpha.to = 0;
        nutAlpha.ResetToBeginning();
        nutAlpha.Play(true);
    }

    void OnClick()
    {

    }
    
    // Update is called once per frame
    void Update()
    {

    }
}
