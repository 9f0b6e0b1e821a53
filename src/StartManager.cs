/*
 * Builds the level-pack pager. Start creates three page buttons in GridPages and three level pages
 * under this object, keeping them at matching indexes in NutClones and LevelColone so Swipe can
 * address both by one page index. The page stored in SetStarLevel.StarLevelClick on
 * MainGameManager is then marked in both lists and faded in, and the grid is shifted to centre its
 * buttons.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartManager : MonoBehaviour
{
    public List<GameObject> LevelColone = new List<GameObject>();
    public GameObject StarLevel;
    public List<GameObject> NutClones = new List<GameObject>();
    public GameObject NutPages;
    public UIGrid GridPages;
    public int currentItem;
    private GameObject GameMainManager;
    // Use this for initialization

    void Start()
    {
        GameMainManager = GameObject.Find("MainGameManager");
        for (int i = 0; i < 3; i++)
        {
            GameObject TamThoi = Instantiate(NutPages) as GameObject;
            TamThoi.transform.parent = GridPages.transform;
            TamThoi.transform.localScale = Vector3.one;
            GridPages.repositionNow = true;
            NutClones.Add(TamThoi);

            GameObject CreatNew = Instantiate(StarLevel) as GameObject;
            CreatNew.transform.parent = this.gameObject.transform;
            CreatNew.transform.localScale = Vector3.one;
            LevelColone.Add(CreatNew);
        }
        // StarLevelClick must be 0, 1 or 2 here, since only three entries exist; child 1 of the
        // selected button and page is switched on.
        NutClones[GameMainManager.GetComponent<SetStarLevel>().StarLevelClick].transform.GetChild(1).gameObject.SetActive(true);
        LevelColone[GameMainManager.GetComponent<SetStarLevel>().StarLevelClick].transform.GetChild(1).gameObject.SetActive(true);
        LevelColone[GameMainManager.GetComponent<SetStarLevel>().StarLevelClick].GetComponent<StartLevelScript>().AlphaShow(GameMainManager.GetComponent<SetStarLevel>().StarLevelClick, false);
        // With 3 children and cellWidth w, x becomes -(3w/2 - w/2) = -w, moving the grid left by
        // one cell width.
        GridPages.transform.localPosition = new Vector3( -(GridPages.transform.childCount * GridPages.cellWidth / 2 - GridPages.cellWidth/2), GridPages.transform.localPosition.y, GridPages.transform.localPosition.z);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
