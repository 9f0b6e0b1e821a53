/*
 * Runs one sliding-tile puzzle level. Start reads the level chosen through
 * EnterLevel.LevelConfigID from ConfigManager and sizes the board by the level's Type. It restores
 * the tile layout saved in PlayerPrefs under the level name, then calls resetGame, which spawns
 * one textured cube per tile and records the empty cell. Layouts are ';'-separated cell indexes,
 * where entry i is the cell tile i occupies; CurrenntPosition holds the live layout, and
 * SaveGamePositon writes it back on Escape, back, pause and quit. The canClick flag gates input,
 * and Update also drives the interstitial ad timers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Heyzap;

public class P_GuiManager : MonoBehaviour
{
    public GameObject GameMainManager;
    public int GameLevelID;

    public bool canClick = true;
    public UILabel LevelOf;

    /// <summary>
    /// Tile count, columns and cell spacing; rows are taken as baoNhieuDoituong / soCot, which
    /// gives 5, 7 and 9 rows for the three board types set in Start.
    /// </summary>
    public int baoNhieuDoituong = 15;
    public int soCot = 3;
    public int doRong = 1;
    public int doCao = 1;

    public GameObject BG1;
    public GameObject BG2;

    /// <summary>
    /// Concatenation of every tile's starting position string, rebuilt by resetGame.
    /// </summary>
    public string ketQuaFinal = string.Empty;
    public string gameContent;
    public string LevelName;
    public string levelImage;
    public string winLevel;

    public event System.Action MoveCube;

    public string CurrenntPosition;

    public UITexture GameHint;
    public int soDong;

    /// <summary>
    /// Local position of the empty cell, found by resetGame and CreateNewStage.
    /// </summary>
    public Vector3 ODangTrong;
    public Vector3 ViTriMouse;
    public bool canShowAdsClick = false;
    public bool canShowAdsTime = false;
    private float countTime;

    /// <summary>
    /// Seconds until an interstitial may show, and a 3-second delay after which the click condition
    /// opens; Update shows an ad only when both have run out.
    /// </summary>
    public float timeShowAds = 180;
    public float countDownThreeSecond = 3;

    private Vector3 CubeObjectScale = Vector3.zero;
    private Vector3 CubeObjectPosition = Vector3.zero;

    public GameObject GameCubeObject;
    public Vector3[] VitriObj;

    public Material VatLieu;
    public GameObject[] CubeArray;

    private bool isTenSecond;

    HZBannerShowOptions showOptions = new HZBannerShowOptions();
    private Vector3 tweenFrom = new Vector3(0.94f, 0.9f, 1f);
    public event System.Action<bool> HintPlayer;

    private void Start()
    {
        countTime = Time.deltaTime;
        GameMainManager = GameObject.Find("MainGameManager");
        ConfigManChoi temp = Singleton<ConfigManager>.instance.configManchoi;
        ManChoi currentLevel = temp.GetManChoi(GameMainManager.GetComponent<EnterLevel>().LevelConfigID);
        GameMainManager.GetComponent<MainGameManager>().GameLevelID = GameMainManager.GetComponent<EnterLevel>().LevelConfigID;


        if (GameMainManager != null)
        {

            // LevelConfigID is zero-based, so ID 0 is shown as "Level 1".
            LevelOf.text = "Level " + (GameMainManager.GetComponent<EnterLevel>().LevelConfigID+1).ToString();

            // Each type fixes the columns and tile count, and shrinks and shifts this board to
            // fit; any other Type keeps the current field values and skips creatBG.
            switch (currentLevel.Type)
            {
                case 3:
                    soCot = 3;
                    baoNhieuDoituong = 15;
                    CubeObjectScale.x = 0.9f;
                    CubeObjectScale.y = 0.9f;
                    CubeObjectScale.z = 0.9f;
                    CubeObjectPosition.x = 0.1f;
                    CubeObjectPosition.y = 0.1f;
                    CubeObjectPosition.z = 0.1f;
                    this.gameObject.transform.localScale = CubeObjectScale;
                    this.gameObject.transform.localPosition = CubeObjectPosition;
                    creatBG();
                    break;
                case 4:
                    soCot = 4;
                    baoNhieuDoituong = 28;
                    CubeObjectScale.x = 0.7f;
                    CubeObjectScale.y = 0.7f;
                    CubeObjectScale.z = 0.7f;
                    CubeObjectPosition.x = -0.05f;
                    CubeObjectPosition.y = 0f;
                    CubeObjectPosition.z = -0.1f;
                    this.gameObject.transform.localScale = CubeObjectScale;
                    this.gameObject.transform.localPosition = CubeObjectPosition;
                    creatBG();
                    break;
                case 5:
                    soCot = 5;
                    baoNhieuDoituong = 45;
                    CubeObjectScale.x = 0.55f;
                    CubeObjectScale.y = 0.55f;
                    CubeObjectScale.z = 0.55f;
                    CubeObjectPosition.x = -0.12f;
                    CubeObjectPosition.y = 0f;
                    CubeObjectPosition.z = -0.13f;
                    this.gameObject.transform.localScale = CubeObjectScale;
                    this.gameObject.transform.localPosition = CubeObjectPosition;
                    creatBG();
                    break;
                default:
                    break;
            }

            // Sized after the switch so both arrays match the tile count chosen for this type.
            VitriObj = new Vector3[baoNhieuDoituong];
            CubeArray = new GameObject[baoNhieuDoituong];

            LevelName = currentLevel.Name;

            this.gameContent = currentLevel.GameLevelContent;

            // A saved layout wins over the config one. On first play the config layout is stored
            // so that the key exists, which SaveGamePositon requires before it will write.
            if (PlayerPrefs.HasKey(LevelName))
            {
                this.gameContent = PlayerPrefs.GetString(LevelName);
                CurrenntPosition = this.gameContent;

            }
            else
            {
                PlayerPrefs.SetString(LevelName, this.gameContent);
                CurrenntPosition = this.gameContent;
            }

            this.GameLevelID = GameMainManager.GetComponent<EnterLevel>().LevelConfigID;

            this.levelImage = currentLevel.imageLevel;

            this.winLevel = currentLevel.winLevel;

            // The "_stu" key holds the game status; status 2 replaces the layout with the level's
            // winLevel arrangement.
            if (PlayerPrefs.HasKey(LevelName + "_stu")) //luc game dang choi
            {
                GameMainManager.GetComponent<MainGameManager>().GameStatur = PlayerPrefs.GetInt(LevelName + "_stu");

            }

            if (GameMainManager.GetComponent<MainGameManager>().GameStatur == 2)
            {
                this.CurrenntPosition = currentLevel.winLevel;
                this.gameContent = this.CurrenntPosition;
            }


        }
        resetGame();
        showOptions.Position = HZBannerShowOptions.POSITION_BOTTOM;
        showOptions.SelectedAdMobSize = HZBannerShowOptions.AdMobSize.BANNER;
        showOptions.SelectedFacebookSize = HZBannerShowOptions.FacebookSize.BANNER_HEIGHT_50;
        // The banner is shown only for level IDs above 0.
        if (GameLevelID>0)
        {
            Heyzap.HZBannerAd.ShowWithOptions(showOptions);
        }
        

    }

    private void creatBG()
    {
        // BG1 covers the grid with a 0.012 margin and is centred on it; for 4 columns and 28 tiles
        // (7 rows), the scale is (0.412, 0.11, 0.712) and the position is (1.5, 0, 3).
        float ReduceBack = 0.012f;
        BG1.transform.localScale = new Vector3((0.1f * soCot) + ReduceBack, 0.11f, 0.1f * (baoNhieuDoituong / soCot) + ReduceBack);
        BG1.transform.localPosition = new Vector3((soCot / 2f) - 0.5f, 0, (baoNhieuDoituong / soCot / 2f) - 0.5f);

        BG2.transform.localScale = new Vector3(0.1f + ReduceBack, 0.1f, 0.1f + ReduceBack);
        // BG2 sits at column 0 of the row after the last one.
        BG2.transform.localPosition = new Vector3(0, 0, baoNhieuDoituong / soCot);


    }

    public void userCanClick(float time)
    {
        // Each call starts its own timer, so with overlapping calls the first one to finish
        // re-enables clicks.
        canClick = false;
        StartCoroutine(checkCanClick(time));
    }

    IEnumerator checkCanClick(float time)
    {
        yield return new WaitForSeconds(time);
        canClick = true;
    }

    public void resetGameNow()
    {
        ConfigManChoi temp = Singleton<ConfigManager>.instance.configManchoi;
        // The level number is the second space-separated word of LevelName, read as a 16-bit
        // integer; a name with fewer words or a non-numeric second word throws.
        string[] levelstring_id = this.LevelName.Split(' ');
        int levelint_id = System.Convert.ToInt16(levelstring_id[1]);
        ManChoi currentLevel = temp.GetManChoi(levelint_id);
        List<int> TamThoi = convertGameContent(currentLevel.GameLevelContent);
        // Nothing is reset when the config layout parses to no tiles.
        if (TamThoi.Count > 0)
        {
            if (PlayerPrefs.HasKey(LevelName + "_stu"))
            {
                // Status is lowered to 1 only when a status key already exists; no key is created
                // here.
                PlayerPrefs.SetInt(LevelName + "_stu", 1);
            }

            this.gameContent = currentLevel.GameLevelContent;
            this.CurrenntPosition = this.gameContent;
            PlayerPrefs.SetString(LevelName, this.CurrenntPosition);
            GameMainManager.GetComponent<MainGameManager>().GameStatur = 1;
            // Moves the existing cubes; no new ones are instantiated.
            CreateNewStage(TamThoi);
        }
    }

    public void HintPlayerCall(bool onOff)
    {
        if (this.HintPlayer != null)
        {
            HintPlayer(onOff);
            //gui su kien thang qua
        }
    }

    public List<int> convertGameContent(string stringGameContent)
    {
        // Empty pieces are skipped, so "2;0;1;" gives [2, 0, 1]; a non-numeric piece makes
        // Convert.ToInt16 throw.
        string[] newStage = stringGameContent.Split(new char[] { ';' });
        List<int> temp = new List<int>();

        for (int i = 0; i < newStage.Length; i++)
        {
            if (newStage[i].Length > 0)
            {
                int k = System.Convert.ToInt16(newStage[i]);
                temp.Add(k);
            }
        }
        return temp;
    }

    public void CreateNewStage(List<int> NewPosition)
    {
        bool oIsNull = false;
        for (int i = 0; i < baoNhieuDoituong; i++)
        {
            // Maps a cell index to grid coordinates: with 3 columns and unit spacing, cell 7 maps
            // to x = 1, z = 2. NewPosition needs at least baoNhieuDoituong entries, and CubeArray
            // must already be filled by resetGame.
            int x = NewPosition[i] % soCot * doRong;
            int y = NewPosition[i] / soCot * doCao;
            VitriObj[i] = new Vector3(x, 0, y);
            CubeArray[i].transform.localPosition = new Vector3(x, 0, y);

            // An index from 0 to n-1 that no tile occupies is the empty cell; if several are
            // missing, the last one found is kept.
            if (!NewPosition.Contains(i))
            {
                ODangTrong = new Vector3(i % soCot * doRong, 0, i / soCot * doCao);
                oIsNull = true;
            }
        }
        if (!oIsNull)
        {
            // With all cells from 0 to n-1 taken, the empty slot is cell n; for 15 tiles in 3
            // columns that is (0, 0, 5), where creatBG places BG2.
            ODangTrong = new Vector3(baoNhieuDoituong % soCot * doRong, 0, baoNhieuDoituong / soCot * doCao);
        }
    }

    private void CubeBoxAnim(int Rows, TweenPosition cubeObject,float ChieuX,float ChieuY)
    {
        
        cubeObject.gameObject.SetActive(true);

        // Cubes in later row groups fall from further away and take longer: for row group 3 the
        // start is 16.03 beyond the target z, and the tween lasts 4/15 s.
        cubeObject.duration = (Rows+1) / 15f;
        cubeObject.from = new Vector3(ChieuX, 0, ChieuY + 2.01f*Rows + 10);
        cubeObject.to = new Vector3(ChieuX, 0, ChieuY);
        cubeObject.ResetToBeginning();
        
        cubeObject.Play(true);
    }

    void OnDisable()
    {
        Debug.Log("Unload all resource");
        // Releases the hint texture loaded from Resources in resetGame, then any assets nothing
        // references.
        Resources.UnloadAsset(GameHint.mainTexture);
        Resources.UnloadUnusedAssets();
    }

    void resetGame()
    {
        // Input is locked for half a second while the cubes drop in.
        userCanClick(0.5f);
        bool oIsNull = false;
        List<int> docTuFile_txt = convertGameContent(this.gameContent);
        soDong = baoNhieuDoituong / soCot;
        Texture2D textureLevel = Resources.Load("Textures/" + this.levelImage) as Texture2D;
        this.GameHint.mainTexture = textureLevel;
        this.ketQuaFinal = string.Empty;

        for (int i = 0; i < VitriObj.Length; i++)
        {
            // Uses the same cell-to-coordinate mapping as CreateNewStage; the parsed layout must
            // have at least VitriObj.Length entries.
            int x = docTuFile_txt[i] % soCot * doRong;
            int y = docTuFile_txt[i] / soCot * doCao;
            VitriObj[i] = new Vector3(x, 0, y);
            ketQuaFinal = ketQuaFinal + VitriObj[i].ToString();
            GameObject HoiCube = Instantiate(GameCubeObject) as GameObject;
            HoiCube.transform.parent = this.gameObject.transform;

            // The cell index divided by soCot - 2 is passed as the row group, which divides by 1,
            // 2 and 3 for 3, 4 and 5 columns.
            CubeBoxAnim(docTuFile_txt[i] / (soCot - 2), HoiCube.GetComponent<TweenPosition>(), x, y);

            HoiCube.transform.localScale = Vector3.one;
            CubeArray[i] = HoiCube;
            // Reading .material gives this renderer its own material instance, so each cube can
            // carry its own texture offset.
            Material HoiMaterial = HoiCube.GetComponent<MeshRenderer>().material;
            HoiMaterial.mainTexture = textureLevel;

            // Tile i always shows slice i of the level image, wherever it sits: with 3 columns and
            // 5 rows, tile 4 uses scale (1/3, 1/5) and offset (1/3, 1/5).
            HoiMaterial.mainTextureScale = new Vector2(1f / soCot, 1f / soDong);
            HoiMaterial.mainTextureOffset = new Vector2(i % soCot * (1f/ soCot), i / soCot * (1f/soDong));

            HoiMaterial = VatLieu;
            ClickMacDinh TuTao = HoiCube.GetComponent<ClickMacDinh>();
            if (TuTao != null)
            {
                // Each click handler learns its tile index, this manager and the level-clear
                // component.
                TuTao.myID = i;
                TuTao.GameManager = this;
                TuTao.WinShow = this.gameObject.GetComponent<LevelClear>();
                TuTao.ViTriTrue = HoiCube.transform.localPosition;
            }

            if (!docTuFile_txt.Contains(i))
            {
                ODangTrong = new Vector3(i % soCot * doRong, 0, i / soCot * doCao);
                oIsNull = true;
            }
        }
        if (!oIsNull)
        {
            ODangTrong = new Vector3(baoNhieuDoituong % soCot * doRong, 0, baoNhieuDoituong / soCot * doCao);
        }
    }

    void Update()
    {
        // Escape closes the topmost open panel in this order, or leaves to MainScene when none is
        // open, and saves the layout either way.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            LevelClear temp = this.gameObject.GetComponent<LevelClear>();
            if (temp.FinalLevel.activeSelf)
            {
                CloseScerect();
            }
            else if (temp.LevelClearPanel.activeSelf)
            {
                temp.LevelClearPanel.SetActive(false);
                Debug.Log("so 2");
            }
            else if (temp.HintPanel.activeSelf)
            {
                canClick = true;
                Debug.Log(" can click nao");
                temp.HintPanel.GetComponent<CloseHint>().OnClick();
            }
            else if (temp.RatePanel.activeSelf)
            {
                temp.RatePanel.SetActive(false);
            }
            else
            {
                Application.LoadLevel("MainScene");
            }
            SaveGamePositon();
            
        }


        // The 3-second countdown is not reset after an ad, so later ads need canShowAdsClick set
        // true by other code while the 180-second timer restarts.
        if (countDownThreeSecond > 0)
        {
            countDownThreeSecond -= Time.deltaTime;
            if (countDownThreeSecond < 0)
            {
                canShowAdsClick = true;
            }
        }
        if (timeShowAds > 0)
        {
            timeShowAds -= Time.deltaTime;
            if (timeShowAds <= 0)
            {
                canShowAdsTime = true;
            }
        }

        if (canShowAdsClick && canShowAdsTime)
        {
            timeShowAds = 180;
            Heyzap.HZInterstitialAd.Show();
            canShowAdsClick = false;
            canShowAdsTime = false;
        }
    }

    #region Hide x2 panel
    bool isPanelActive = false;
    /// <summary>
    /// Finishes the close started by CloseScerect: it acts only after that call, shows the banner
    /// again for levels above 0 and deactivates the final panel.
    /// </summary>
    public void hidePanelSecrect()
    {
        if (isPanelActive)
        {
            if (GameLevelID >= 0)
            {
                if (GameLevelID > 0)
                {
                    Heyzap.HZBannerAd.ShowWithOptions(showOptions);
                }
            }
            
            LevelClear temp = this.gameObject.GetComponent<LevelClear>();
            temp.FinalLevel.SetActive(false);
            isPanelActive = false;

        }
    }

    public void CloseScerect()
    {
        LevelClear temp = this.gameObject.GetComponent<LevelClear>();
        // Shrinks the final panel from tweenFrom to zero; the panel stays active until
        // hidePanelSecrect runs.
        temp.FinalLevel.GetComponent<TweenScale>().from = tweenFrom;
        temp.FinalLevel.GetComponent<TweenScale>().to = Vector3.zero;
        temp.FinalLevel.GetComponent<TweenScale>().ResetToBeginning();
        temp.FinalLevel.GetComponent<TweenScale>().Play(true);
        
        isPanelActive = true;
        canClick = true;
    }
    #endregion

    public void ButtonBackPress()
    {
        Application.LoadLevel("MainScene");
        SaveGamePositon();
    }

    public void SaveGamePositon()
    {
        Debug.Log("Luu game");
        // Writes only when Start has already created the key, then flushes to disk with
        // PlayerPrefs.Save.
        if (PlayerPrefs.HasKey(LevelName))
        {
            PlayerPrefs.SetString(LevelName, CurrenntPosition);
            PlayerPrefs.Save();
        }
    }

    public void MoveAllCubeBox()
    {
        if (this.MoveCube != null)
        {
            this.MoveCube();
        }
    }

    void OnApplicationPause()
    {
        SaveGamePositon();
    }

    void OnApplicationQuit()
    {
        SaveGamePositon();
    }
}
