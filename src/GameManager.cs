/*
 * Runs one endless side-scrolling run. Awake makes sure the save file exists and pauses time,
 * Start loads its lines into RoleManager.instance.roleInfo, and StartGame resets the run and
 * unpauses. While isGame is true, FixedUpdate ends the run when the player leaves a height band or
 * falls too far behind the camera, pushes the camera right, and calls CreateMap whenever the
 * player gets within 20 units of the generated end. CreateMap keeps three lists of placed objects
 * as a rolling window, and MapC fills one of them with five randomly chosen blocks taken from
 * PoolManager. EndGame copies the run's score into RoleManager, saves roleInfo back to the file
 * and pauses time again, while roleInfo[1] selects which of the player's first seven children is
 * shown and whose trail is switched on or off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; other scripts reach this component through it, and the Awake of any other
    /// GameManager would replace the reference.
    /// </summary>
    public static GameManager instance;
    /// <summary>
    /// Set only when Awake has just created an empty save file; Start then writes the default lines
    /// into it before reading, so a freshly created file is not read while still empty.
    /// </summary>
    private bool IsNewWrite=false;//是否是新档
    /// <summary>
    /// Starts true; Awake leaves it true when it had to create the save file and sets it false when
    /// the file was already there.
    /// </summary>
    public bool IsNewGame = true; //是否是新游戏
    /// <summary>
    /// Replaced in Start by GameObject.Find("player"), so a value set in the Inspector is not kept;
    /// InitGame and HidePlayerTra index its children 0 to 6, so it needs at least seven.
    /// </summary>
    public GameObject player;     //玩家对象
    /// <summary>
    /// Reset to 0 by StartGame; in EndGame it is copied to RoleManager.instance.score and also
    /// added to its crystal total.
    /// </summary>
    public int score;             //积分
    /// <summary>
    /// FixedUpdate clamps this at 0 while a run is active, and StartGame restores it to 30, the
    /// same as this initial value.
    /// </summary>
    public float energy = 30;

    /// <summary>
    /// The x coordinate where MapC places the next block: each full block adds 12, each type 2
    /// piece adds 5, and CreateMap adds 1 more after every fill. StartGame resets it to 0, and
    /// FixedUpdate compares it with the player's x to decide when to build more.
    /// </summary>
    public int scene1Value=0;//场景1长度
    /// <summary>
    /// map1, map2 and map3 hold the objects of the three most recent segments, oldest first;
    /// CreateMap shifts them along and InitMapGo empties them.
    /// </summary>
    public List<GameObject> map1;  //地图1
    public List<GameObject> map2; //地图2
    public List<GameObject> map3; //地图3
    /// <summary>
    /// Moved only along x by FixedUpdate; StartGame puts it back at (4, 4, -10).
    /// </summary>
    public Transform cam;

    /// <summary>
    /// Gate for all of FixedUpdate's work and for EndGame; true from StartGame until the first
    /// EndGame of the run.
    /// </summary>
    public bool isGame = false; //是否在游戏进行
    /// <summary>
    /// Guard around CreateMap in FixedUpdate: cleared just before the call and set back to true at
    /// the end of CreateMap.
    /// </summary>
    public bool isCreate = true; //地图是否需要生成
    public GameObject liuxing;

    private static Dictionary<string, int> onceLevels;//唯一一次关卡
    private static Dictionary<string, int> repeatLevels;  //可重复关卡

    /// <summary>
    /// StartGame restores isLiuxing to 20 and isyunshi to 30, matching these initial values;
    /// nothing in this class reads them.
    /// </summary>
    public int isLiuxing = 20;
    public int isyunshi = 30;
    public GameObject yunshi;

    /// <summary>
    /// Everything in this list is destroyed and the list replaced each time InitLX runs at the
    /// start of a run.
    /// </summary>
    public List<GameObject> lXList = new List<GameObject>();  // 类流星list 

    // Use this for initialization
    void Awake()
    {
        // Locks the screen to landscape: it starts in LandscapeLeft and may rotate only between
        // the two landscape orientations.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        
        // Logs the folder that holds the role/roleInfo.dd save file.
        print(Application.persistentDataPath);
        //判断数据文件保存路径是否存在
        if (!Directory.Exists(Application.persistentDataPath + "/role"))
        {
            //文件夹不存在，自动创建
            Directory.CreateDirectory(Application.persistentDataPath + "/role");
            //创建文件
            File.Create(Application.persistentDataPath + "/role/roleInfo.dd").Dispose();
            // A newly created folder also means a new, empty save file, so both flags are raised
            // for Start.
            IsNewGame = true;
            IsNewWrite = true;
        }
        else {
                // The folder can exist without the file; that case is handled the same way as a
                // missing folder.
                if (!File.Exists(Application.persistentDataPath +  "/role/roleInfo.dd"))
                {
                //文件不存在，创建文件
                    File.Create(Application.persistentDataPath + "/role/roleInfo.dd").Dispose();
                    IsNewGame = true;
                    IsNewWrite = true;
                }
            else {
                // An existing file is read as it is in Start; IsNewWrite stays false, so its
                // contents are not overwritten, even if the file is empty.
                IsNewGame = false;
            }
        }
        /*-----------------------------------创建文件--------------------------------------*/
        instance = this;
        // Keeps the game paused from launch until StartGame sets timeScale to 1; with timeScale at
        // 0 Unity does not call FixedUpdate, so no run logic happens before then. EndGame pauses
        // again the same way.
        Time.timeScale = 0;
    }
    void Start()
    {
        // Awake has already run, so IsNewWrite is decided by now; the new file gets ten lines, all
        // "0" except the fourth, which is "1".
        if (IsNewWrite)
        {
            //存档数据写入文件
            File.WriteAllLines(Application.persistentDataPath + "/role/roleInfo.dd",new string[] {"0","0","0","1","0","0" ,"0", "0" ,"0", "0" });
        }
        // Each line of the file becomes one entry of roleInfo; EndGame, HidePlayerTra and InitGame
        // read entry 1, and SaveInfo writes the whole array back. This relies on
        // RoleManager.instance already being set when this Start runs.
        RoleManager.instance.roleInfo = File.ReadAllLines(Application.persistentDataPath + "/role/roleInfo.dd");
        // Looks the player up by its object name, so if the object is renamed in the scene, player
        // ends up null.
        player = GameObject.Find("player");
        
    }

    
    /// <summary>
    /// escapeTimes starts at 0 and is reset to 0 one second after each press by ResetTimes, so a
    /// second press within that second quits.
    /// </summary>
    int escapeTimes=0;
    /// <summary>
    /// Update, unlike FixedUpdate, is still called while timeScale is 0, so Escape is handled on
    /// the paused screens too.
    /// </summary>
    void Update()
    {

        //安卓返回键
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            escapeTimes++;
            // A new ResetTimes coroutine is started on each press, each resetting the count one
            // second later.
            StartCoroutine("ResetTimes");
            if (escapeTimes > 1)
            {
                Application.Quit();
            }
        }
    }

    void FixedUpdate()
    {
        // All run logic is skipped between EndGame and the next StartGame.
        if (isGame)
        {
            // Only the lower bound is enforced here; nothing in this method raises or caps energy.
            if (energy < 0)
            {
                energy = 0;

            }
            // The player must stay between y = -1.6 and y = 10; leaving that band on either side
            // ends the run.
            if (player.transform.position.y < -1.6f)
            {
                EndGame();
            }
            if (player.transform.position.y > 10)
            {
                EndGame();
            }
            //地图生成
            if (player.transform.position.x + 20 > scene1Value && isCreate)
            {
                // Cleared before the call and set again at the end of CreateMap, so the next step
                // compares against the new, larger scene1Value. Example: at the start of a run
                // scene1Value is 0 and the player is at x = -3, so -3 + 20 > 0 builds the first
                // segment at once.
                isCreate = false;
                CreateMap();
            }

            //相机镜头
            if ((cam.position.x - player.transform.position.x) > 3)
            {
                // The camera always moves right, at a speed that depends on d = cam.x - player.x:
                // above 3 it moves 0.015 per step, below 0 it moves 0.04, and from 0 to 3
                // inclusive it moves 0.02. Example: right after StartGame, d = 4 - (-3) = 7, so
                // the camera starts at the slowest speed.
                Vector3 camPos = new Vector3(cam.position.x + 0.015f, cam.position.y, cam.position.z);
                cam.position = camPos;
            }

            else if ((cam.position.x - player.transform.position.x) < 0)
            {
                // The player is ahead of the camera, so the fastest step lets the camera catch up.
                Vector3 camPos = new Vector3(cam.position.x + 0.04f, cam.position.y, cam.position.z);
                cam.position = camPos;
            }

            else if ((cam.position.x - player.transform.position.x) <= 3)
            {
                // The first two branches already took d > 3 and d < 0, so this one covers 0 <= d
                // <= 3.
                if ((cam.position.x - player.transform.position.x) >= 0)
                {
                    Vector3 camPos = new Vector3(cam.position.x + 0.02f, cam.position.y, cam.position.z);
                    cam.position = camPos;
                }
            }
            // Uses the camera position after this step's move. If the player stays still at x =
            // -3, d starts at 7 and grows by 0.015 per step, so the run ends after about 167 steps
            // ((9.5 - 7) / 0.015 ≈ 166.7).
            if ((cam.position.x - player.transform.position.x) > 9.5f)
            {
                EndGame();
            }
        }
    }
    public void StartGame()
    {
        InitMapGo();
        AudioManager.instance.BgmStop(1);
        AudioManager.instance.PlayBgm(2);
        isGame = true;
        isCreate = true;
        // Turns the selected character's trail back on after EndGame set it to 0; InitGame at the
        // end then makes that character visible.
        HidePlayerTra();
        score = 0;
        energy = 30;
        isLiuxing = 20;
        isyunshi = 30;
        // With scene1Value at 0, the first FixedUpdate step builds a segment immediately, and MapC
        // takes its first-segment branch.
        scene1Value = 0;
        // The camera starts 7 units ahead of the player's start at x = -3, which is set a few
        // lines below.
        cam.position = new Vector3(4, 4, -10);

        // Destroys everything collected in lXList during the previous run.
        InitLX();

        UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().UpdateInfo(score, energy);
        // Unpauses time; FixedUpdate does not run again until this method has returned, so it sees
        // all of the reset state together.
        Time.timeScale = 1;

        // The player goes back to the start point; EndGame already zeroed its Rigidbody2D
        // velocity.
        player.transform.position = new Vector3(-3, 2, 0);
        LineManager.instance.InitLine();

        // Runs last, so the selected character is shown only after every other reset.
        InitGame();
    }
    /// <summary>
    /// EndGame can be reached from several checks in the same FixedUpdate step; only the first call
    /// of a run adds the score to crystal and saves.
    /// </summary>
    public void EndGame()
    {
        if (!isGame) return;
        isGame = false;
        AudioManager.instance.BgmStop(2);
        AudioManager.instance.PlayBgm(1);
        AudioManager.instance.PlayAShot(1);
        UiManager.instance.UiHide(UiManager.instance.gamePanel.transform.GetComponent<CanvasGroup>());
        UiManager.instance.UiShow(UiManager.instance.againPanel.transform.GetComponent<CanvasGroup>());
      
        // RoleManager keeps the last score, a running crystal total and the best record; the
        // record changes only when this run's score is strictly higher.
        RoleManager.instance.score = score;
        RoleManager.instance.crystal += score;
        player.transform.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

        if (score > RoleManager.instance.record)
        {
            RoleManager.instance.record = score;
        }

        // Character 0's trail sits one level higher (child 0, then child 0) than the others (child
        // n, then child 0, then child 0), so it needs its own path; any other value is parsed as
        // the child index with Convert.ToInt32. A trail time of 0 leaves no trail, and
        // HidePlayerTra sets it back to 4 on the next StartGame.
        if (RoleManager.instance.roleInfo[1] == "0")
        {
            player.transform.GetChild(0).GetChild(0).GetComponent<TrailRenderer>().time = 0;
        }
        else
        {
            player.transform.GetChild(Convert.ToInt32(RoleManager.instance.roleInfo[1])).GetChild(0).GetChild(0).GetComponent<TrailRenderer>().time = 0;
        }
        
        // Both messages reach components on againPanel by method name, so the receiving methods
        // are looked up only at run time.
        UiManager.instance.againPanel.SendMessage("UpdateRoleSelect");
        UiManager.instance.againPanel.SendMessage("UpdateInfo");
        // UpdateRoleInfo runs before SaveInfo, so whatever it changes in roleInfo is what gets
        // written to the file.
        RoleManager.instance.UpdateRoleInfo();
        SaveInfo();
        // Pausing comes last, so no FixedUpdate step runs on the ended run's state before
        // StartGame.
        Time.timeScale = 0;
    }
    /// <summary>
    /// Overwrites the whole file with the current roleInfo array, one entry per line, the same
    /// layout that Start reads back with ReadAllLines.
    /// </summary>
    public void SaveInfo() {
        //存档数据写入文件
        File.WriteAllLines(Application.persistentDataPath + "/role/roleInfo.dd",RoleManager.instance.roleInfo);
    }
    /// <summary>
    /// Called by StartGame; afterwards lXList is a new empty list, so objects from the old run are
    /// no longer referenced here.
    /// </summary>
    public void InitLX() {
        foreach (GameObject i in lXList)
        {

            Destroy(i);
        }

        lXList = new List<GameObject>();
    }

    /// <summary>
    /// Update starts this by its name on each Escape press; it waits one second and then clears the
    /// count.
    /// </summary>
    IEnumerator ResetTimes()
    {
        yield return new WaitForSeconds(1);
        escapeTimes = 0;
    }

    /// <summary>
    /// Sets the selected character's trail time to 4 seconds, undoing the 0 that EndGame set. Only
    /// the strings "0" to "6" match a case; any other value of roleInfo[1] leaves every trail
    /// unchanged.
    /// </summary>
    public void HidePlayerTra()
    {
        switch (RoleManager.instance.roleInfo[1])
        {
            case "0":
                // Character 0 uses the shorter path (child 0, then child 0); cases 1 to 6 go one
                // level deeper, matching EndGame.
                player.transform.GetChild(0).GetChild(0).GetComponent<TrailRenderer>().time = 4;
                break;
            case "1":
                player.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<TrailRenderer>().time = 4;
                break;
            case "2":
                player.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<TrailRenderer>().time = 4;
                break;
            case "3":
                player.transform.GetChild(3).GetChild(0).GetChild(0).GetComponent<TrailRenderer>().time = 4;
                break;
            case "4":
                player.transform.GetChild(4).GetChild(0).GetChild(0).GetComponent<TrailRenderer>().time = 4;
                break;
            case "5":
                player.transform.GetChild(5).GetChild(0).GetChild(0).GetComponent<TrailRenderer>().time = 4;
                break;
            case "6":
                player.transform.GetChild(6).GetChild(0).GetChild(0).GetComponent<TrailRenderer>().time = 4;
                break;

        }
    }

    /// <summary>
    /// Shows one of children 0 to 6, chosen by roleInfo[1], switches on the object holding its
    /// trail and hides the other six. A value outside "0" to "6" matches no case and leaves every
    /// child as it was.
    /// </summary>
    public void InitGame()
    {
        switch (RoleManager.instance.roleInfo[1])
        {
            case "0":
                player.transform.GetChild(0).gameObject.SetActive(true);
                player.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
                player.transform.GetChild(1).gameObject.SetActive(false);
                player.transform.GetChild(2).gameObject.SetActive(false);
                player.transform.GetChild(3).gameObject.SetActive(false);
                player.transform.GetChild(4).gameObject.SetActive(false);
                player.transform.GetChild(5).gameObject.SetActive(false);
                player.transform.GetChild(6).gameObject.SetActive(false);
                break;
            case "1":
                player.transform.GetChild(0).gameObject.SetActive(false);
                player.transform.GetChild(1).gameObject.SetActive(true);
                player.transform.GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(true);
                player.transform.GetChild(2).gameObject.SetActive(false);
                player.transform.GetChild(3).gameObject.SetActive(false);
                player.transform.GetChild(4).gameObject.SetActive(false);
                player.transform.GetChild(5).gameObject.SetActive(false);
                player.transform.GetChild(6).gameObject.SetActive(false);
                break;
            case "2":
                player.transform.GetChild(0).gameObject.SetActive(false);
                player.transform.GetChild(1).gameObject.SetActive(false);
                player.transform.GetChild(2).gameObject.SetActive(true);
                player.transform.GetChild(2).GetChild(0).GetChild(0).gameObject.SetActive(true);
                player.transform.GetChild(3).gameObject.SetActive(false);
                player.transform.GetChild(4).gameObject.SetActive(false);
                player.transform.GetChild(5).gameObject.SetActive(false);
                player.transform.GetChild(6).gameObject.SetActive(false);
                break;
            case "3":
                player.transform.GetChild(0).gameObject.SetActive(false);
                player.transform.GetChild(1).gameObject.SetActive(false);
                player.transform.GetChild(2).gameObject.SetActive(false);
                player.transform.GetChild(3).gameObject.SetActive(true);
                player.transform.GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(true);
                player.transform.GetChild(4).gameObject.SetActive(false);
                player.transform.GetChild(5).gameObject.SetActive(false);
                player.transform.GetChild(6).gameObject.SetActive(false);
                break;
            case "4":
                player.transform.GetChild(0).gameObject.SetActive(false);
                player.transform.GetChild(1).gameObject.SetActive(false);
                player.transform.GetChild(2).gameObject.SetActive(false);
                player.transform.GetChild(3).gameObject.SetActive(false);
                player.transform.GetChild(4).gameObject.SetActive(true);
                player.transform.GetChild(4).GetChild(0).GetChild(0).gameObject.SetActive(true);
                player.transform.GetChild(5).gameObject.SetActive(false);
                player.transform.GetChild(6).gameObject.SetActive(false);
                break;
            case "5":
                player.transform.GetChild(0).gameObject.SetActive(false);
                player.transform.GetChild(1).gameObject.SetActive(false);
                player.transform.GetChild(2).gameObject.SetActive(false);
                player.transform.GetChild(3).gameObject.SetActive(false);
                player.transform.GetChild(4).gameObject.SetActive(false);
                player.transform.GetChild(5).gameObject.SetActive(true);
                player.transform.GetChild(5).GetChild(0).GetChild(0).gameObject.SetActive(true);
                player.transform.GetChild(6).gameObject.SetActive(false);
                break;
            case "6":
                player.transform.GetChild(0).gameObject.SetActive(false);
                player.transform.GetChild(1).gameObject.SetActive(false);
                player.transform.GetChild(2).gameObject.SetActive(false);
                player.transform.GetChild(3).gameObject.SetActive(false);
                player.transform.GetChild(4).gameObject.SetActive(false);
                player.transform.GetChild(5).gameObject.SetActive(false);
                player.transform.GetChild(6).gameObject.SetActive(true);
                player.transform.GetChild(6).GetChild(0).GetChild(0).gameObject.SetActive(true);
                break;

        }
    }
    /// <summary>
    /// Fills the first empty list among map1, map2 and map3. Once all three hold objects, the
    /// oldest list's objects are deactivated and the lists shift down, so at most three segments
    /// stay listed. Example: the first three calls of a run fill map1, map2 and map3; the fourth
    /// hides map1's objects, moves map2 into map1 and map3 into map2, and fills a new map3.
    /// </summary>
    public void CreateMap()
    {
        bool isadd = true;
        if (map1.Count == 0 && isadd)
        {
            MapC(map1, isadd);
        }
        else if (map2.Count == 0 && isadd)
        {
            MapC(map2, isadd);
        }

        else if (map3.Count == 0 && isadd)
        {
            MapC(map3, isadd);
        }
        else
        {
            foreach (GameObject i in map1)
            {
                i.SetActive(false);
            }
            // These reassign references: map1 and map2 now point at the lists that were map2 and
            // map3, and map3 gets a fresh list for MapC to fill.
            map1 = map2;
            map2 = map3;
            map3 = new List<GameObject>();
            MapC(map3, isadd);
        }
        // Adds one unit on top of MapC's 12s and 5s. Example: a segment of five full blocks moves
        // scene1Value from 0 to 60, and this step makes it 61.
        scene1Value++;
        print(scene1Value * 50);
        isCreate = true;
    }



    /// <summary>
    /// Hides every object in all three lists and replaces the lists with empty ones, so the next
    /// CreateMap starts again at map1.
    /// </summary>
    public void InitMapGo()
    {
        foreach (GameObject i in map1)
        {
            i.SetActive(false);
        }
        foreach (GameObject i in map2)
        {
            i.SetActive(false);
        }
        foreach (GameObject i in map3)
        {
            i.SetActive(false);
        }
        map1 = new List<GameObject>();
        map2 = new List<GameObject>();
        map3 = new List<GameObject>();
    }
    /// <summary>
    /// Places five blocks starting at scene1Value, adds every placed object to maplist and moves
    /// scene1Value past each block. A block is either a full block (type 1 ground at scene1Value +
    /// 8 plus three upper pieces, advancing 12) or a lone type 2 piece (advancing 5). Both halves
    /// below follow this scheme; the first runs only while scene1Value is 0 or 1, which within a
    /// run means only the first segment.
    /// </summary>
    public void MapC(List<GameObject> maplist, bool isadd)
    {
        // The two branches differ in three places: where the type 2 piece sits (scene1Value + 4.5
        // here, + 3 below), whether a type 7 roll right after type 6 is replaced by type 3 (here
        // yes, below no), and the height of one type 6 placement below (5 instead of 4).
        if (scene1Value <= 1)
        {
            isadd = false;
            int blockRoll;

            // Starting at 2 makes the first block of every segment a full block whatever blockRoll
            // is, because a roll of 9 or 10 with lastGround at 2 also places one; a type 2 piece
            // never opens a segment.
            int lastGround = 2;
            for (int i = 0; i < 5; i++)
            {

                // blockRoll is 1..10 because the int overload excludes 11; 1..8 (80 percent) always
                // places a full block, 9..10 places a full block or a type 2 piece depending on
                // lastGround.
                blockRoll = UnityEngine.Random.Range(1, 11);
                if (blockRoll <= 8)
                {
                    // Type 1 ground goes 8 units past scene1Value; the upper pieces placed below
                    // sit between scene1Value + 3 and + 10.
                    GameObject mapGo1 = PoolManager.instance.GetObject(1);
                    mapGo1.transform.position = new Vector3(scene1Value + 8, 0, 0);
                    mapGo1.SetActive(true);
                    maplist.Add(mapGo1);


                    lastGround = 1;

                   
                    // lastUpper records which piece type was placed last in this block; starting at
                    // 6 means the first roll of 9 or 10 yields a type 3 piece instead of type 6,
                    // just as if a type 6 piece had come before.
                    int lastUpper = 6;
                    for (int j = 0; j < 3; j++)
                    {
                        // Random.Range with int arguments excludes the upper bound, so pieceRoll is
                        // 1..12: 1..4 gives type 3, 5..6 type 4, 7..8 type 5, 9..10 type 6, 11..12
                        // type 7, each replaced by type 3 when the same type was placed just
                        // before.
                        int pieceRoll = UnityEngine.Random.Range(1, 13);
                        print(pieceRoll);
                        // This branch does not update lastUpper, so the checks on later rolls
                        // still see the piece before it. Example: rolls 5, 2, 6 give type 4, type
                        // 3, then type 3 again, because lastUpper is still 4.
                        if (pieceRoll <= 4)
                        {
                            GameObject mapGo = PoolManager.instance.GetObject(3);
                            // Pieces are spaced 3 units apart: x = scene1Value + 4, + 7, + 10 for
                            // j = 0, 1, 2. Type 6, and the type 3 pieces that replace type 6 or 7,
                            // use + 3, + 6, + 9 instead.
                            mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.6f, 0);
                            mapGo.SetActive(true);
                            // Children 1 to 3 are switched on each time the piece is placed,
                            // whatever state the returned object had them in; the other types
                            // switch on their own sets (type 4 children 1 to 6, types 5 and 7
                            // children 1 to 3, type 6 only child 1).
                            mapGo.transform.GetChild(1).gameObject.SetActive(true);
                            mapGo.transform.GetChild(2).gameObject.SetActive(true);
                            mapGo.transform.GetChild(3).gameObject.SetActive(true);
                            maplist.Add(mapGo);

                        }
                        else if (pieceRoll > 4 && pieceRoll <= 6)
                        {
                            // A type 4 roll right after type 4 gives type 3 instead, at type 3's
                            // usual position and height.
                            if (lastUpper == 4)
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(3);
                                mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.6f, 0);
                                mapGo.SetActive(true);
                                maplist.Add(mapGo);


                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                lastUpper = 3;
                            }
                            else
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(4);
                                // Type 4 sits at y = 1.85, slightly above type 3's 1.6.
                                mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.85f, 0);
                                mapGo.SetActive(true);
                                maplist.Add(mapGo);

                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                mapGo.transform.GetChild(4).gameObject.SetActive(true);
                                mapGo.transform.GetChild(5).gameObject.SetActive(true);
                                mapGo.transform.GetChild(6).gameObject.SetActive(true);
                                lastUpper = 4;
                            }

                        }

                        // These checks are separate ifs rather than else-ifs; this only works
                        // because the ranges of pieceRoll do not overlap, so exactly one branch
                        // runs per roll.
                        if (pieceRoll > 6 && pieceRoll <= 8)
                        {
                            // The same substitution rule applies to type 5, which otherwise sits
                            // at y = 2.6.
                            if (lastUpper == 5)
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(3);
                                mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.6f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                lastUpper = 3;
                            }
                            else
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(5);
                                mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 2.6f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                lastUpper = 5;
                            }

                        }
                        if (pieceRoll > 8 && pieceRoll <= 10)
                        {
                            if (lastUpper == 6)
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(3);
                                mapGo.transform.position = new Vector3(scene1Value + 3 + j * 3, 1.6f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                
                                lastUpper = 3;
                            }
                            else
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(6);
                                // Type 6 is the highest piece, at y = 4.0, and sits one unit
                                // further left than types 3, 4, 5 and 7.
                                mapGo.transform.position = new Vector3(scene1Value + 3 + j * 3, 4.0f, 0);
                                mapGo.SetActive(true);
                               
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                lastUpper = 6;
                            }

                        }
                        if (pieceRoll > 10 && pieceRoll <= 12)
                        {
                            // Here a type 7 roll is also replaced after type 6, so with lastUpper
                            // starting at 6, the first roll of 11 or 12 in a block also gives type
                            // 3; the later-segment branch below checks only for 7.
                            if (lastUpper == 7 || lastUpper == 6)
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(3);
                                mapGo.transform.position = new Vector3(scene1Value + 3 + j * 3, 1.6f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                lastUpper = 3;
                            }
                            else
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(7);
                                // Type 7 goes at y = 2.8 with the + 4 spacing, while the type 3
                                // that replaces it above uses + 3.
                                mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 2.8f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                lastUpper = 7;
                            }
                        }
                    }
                    // Advances 12 for every full block, whichever branch placed it.
                    scene1Value += 12;
                }
                else if (blockRoll > 8)
                {
                    // lastGround is 2 before the first block and after a block of piece type 2, and
                    // 1 after a full block, so a roll above 8 alternates between a full block and a
                    // type 2 piece rather than placing two type 2 pieces in a row.
                    if (lastGround == 2)
                    {
                        // The same full block as above, with its own copy of the piece rolls,
                        // reached when a roll of 9 or 10 opens the segment or follows a type 2
                        // piece.
                        GameObject mapGo2 = PoolManager.instance.GetObject(1);
                        mapGo2.transform.position = new Vector3(scene1Value + 8, 0, 0);
                        mapGo2.SetActive(true);
                        maplist.Add(mapGo2);

                        lastGround = 1;


                        int lastUpper = 6;
                        for (int j = 0; j < 3; j++)
                        {
                            int pieceRoll = UnityEngine.Random.Range(1, 13);
                            print(pieceRoll);
                            if (pieceRoll <= 4)
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(3);
                                mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.6f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                maplist.Add(mapGo);

                            }
                            else if (pieceRoll > 4 && pieceRoll <= 6)
                            {
                                if (lastUpper == 4)
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(3);
                                    mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.6f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    maplist.Add(mapGo);
                                    lastUpper = 3;
                                }
                                else
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(4);
                                    mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.85f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(4).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(5).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(6).gameObject.SetActive(true);
                                    maplist.Add(mapGo);
                                    lastUpper = 4;
                                }

                            }

                            if (pieceRoll > 6 && pieceRoll <= 8)
                            {
                                if (lastUpper == 5)
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(3);
                                    mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.6f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    maplist.Add(mapGo);
                                    lastUpper = 3;
                                }
                                else
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(5);
                                    mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 2.6f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    maplist.Add(mapGo);
                                    lastUpper = 5;
                                }

                            }
                            if (pieceRoll > 8 && pieceRoll <= 10)
                            {
                                if (lastUpper == 6)
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(3);
                                    mapGo.transform.position = new Vector3(scene1Value + 3 + j * 3, 1.6f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    maplist.Add(mapGo);
                                    lastUpper = 3;
                                }
                                else
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(6);
                                    mapGo.transform.position = new Vector3(scene1Value + 3 + j * 3, 4, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    maplist.Add(mapGo);

                                    lastUpper = 6;
                                }

                            }
                            if (pieceRoll > 10 && pieceRoll <= 12)
                            {
                                if (lastUpper == 7 || lastUpper == 6)
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(3);
                                    mapGo.transform.position = new Vector3(scene1Value + 3 + j * 3, 1.6f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    maplist.Add(mapGo);
                                    lastUpper = 3;
                                }
                                else
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(7);
                                    mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 2.8f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    maplist.Add(mapGo);
                                    lastUpper = 7;
                                }
                            }
                        }
                        scene1Value += 12;
                    }
                    else 
                    {
                        GameObject mapGo2 = PoolManager.instance.GetObject(2);
                        // A type 2 piece takes the place of a whole block: it has no upper pieces,
                        // is placed at scene1Value + 4.5 and advances only 5. Example: from
                        // scene1Value 12 it sits at 16.5 and the next block starts at 17.
                        mapGo2.transform.position = new Vector3(scene1Value + 4.5f, 0, 0);
                        mapGo2.SetActive(true);
                        maplist.Add(mapGo2);
                        lastGround = 2;
                        // Because a type 2 piece never follows another one or opens a segment,
                        // five blocks span between 46 (12 + 5 + 12 + 5 + 12) and 60 units.
                        scene1Value += 5;
           
                    }
                }
            }
        }
        else
        {
            // Later segments use the same structure, starting from wherever the previous segment
            // left scene1Value, so the new blocks continue from there.
            isadd = false;
            int blockRoll;

            int lastGround = 2;
            for (int i = 0; i < 5; i++)
            {

                // blockRoll keeps the same 1 to 10 range and the same 80/20 split as in the
                // first-segment branch.
                blockRoll = UnityEngine.Random.Range(1, 11);
                if (blockRoll <= 8)
                {
                    GameObject mapGo1 = PoolManager.instance.GetObject(1);
                    mapGo1.transform.position = new Vector3(scene1Value + 8, 0, 0);
                    mapGo1.SetActive(true);
                    maplist.Add(mapGo1);


                    lastGround = 1;


                    int lastUpper = 6;
                    for (int j = 0; j < 3; j++)
                    {
                        int pieceRoll = UnityEngine.Random.Range(1, 13);
                        print(pieceRoll);
                        if (pieceRoll <= 4)
                        {
                            GameObject mapGo = PoolManager.instance.GetObject(3);
                            mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.6f, 0);
                            mapGo.SetActive(true);
                            mapGo.transform.GetChild(1).gameObject.SetActive(true);
                            mapGo.transform.GetChild(2).gameObject.SetActive(true);
                            mapGo.transform.GetChild(3).gameObject.SetActive(true);
                            maplist.Add(mapGo);

                        }
                        else if (pieceRoll > 4 && pieceRoll <= 6)
                        {
                            if (lastUpper == 4)
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(3);
                                mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.6f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                lastUpper = 3;
                            }
                            else
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(4);
                                mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.85f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                mapGo.transform.GetChild(4).gameObject.SetActive(true);
                                mapGo.transform.GetChild(5).gameObject.SetActive(true);
                                mapGo.transform.GetChild(6).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                lastUpper = 4;
                            }

                        }

                        if (pieceRoll > 6 && pieceRoll <= 8)
                        {
                            if (lastUpper == 5)
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(3);
                                mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.6f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                lastUpper = 3;
                            }
                            else
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(5);
                                mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 2.6f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                lastUpper = 5;
                            }

                        }
                        if (pieceRoll > 8 && pieceRoll <= 10)
                        {
                            if (lastUpper == 6)
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(3);
                                mapGo.transform.position = new Vector3(scene1Value + 3 + j * 3, 1.6f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                lastUpper = 3;
                            }
                            else
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(6);
                                mapGo.transform.position = new Vector3(scene1Value + 3 + j * 3, 4.0f, 0);
                                mapGo.SetActive(true);

                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                lastUpper = 6;
                            }

                        }
                        if (pieceRoll > 10 && pieceRoll <= 12)
                        {
                            // Unlike the first-segment branch, only a preceding type 7 is replaced
                            // here, so the first roll of 11 or 12 in a block does give type 7.
                            if (lastUpper == 7)
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(3);
                                mapGo.transform.position = new Vector3(scene1Value + 3 + j * 3, 1.6f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                lastUpper = 3;
                            }
                            else
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(7);
                                mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 2.8f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                maplist.Add(mapGo);
                                lastUpper = 7;
                            }
                        }
                    }
                    scene1Value += 12;
                }
                else if (blockRoll > 8)
                {
                    if (lastGround == 2)
                    {
                        GameObject mapGo2 = PoolManager.instance.GetObject(1);
                        mapGo2.transform.position = new Vector3(scene1Value + 8, 0, 0);
                        mapGo2.SetActive(true);
                        maplist.Add(mapGo2);

                        lastGround = 1;

                        int lastUpper = 6;
                        for (int j = 0; j < 3; j++)
                        {
                            int pieceRoll = UnityEngine.Random.Range(1, 13);
                            print(pieceRoll);
                            if (pieceRoll <= 4)
                            {
                                GameObject mapGo = PoolManager.instance.GetObject(3);
                                mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.6f, 0);
                                mapGo.SetActive(true);
                                mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                maplist.Add(mapGo);

                            }
                            else if (pieceRoll > 4 && pieceRoll <= 6)
                            {
                                if (lastUpper == 4)
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(3);
                                    mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.6f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    maplist.Add(mapGo);

                                    lastUpper = 3;
                                }
                                else
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(4);
                                    mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.85f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(4).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(5).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(6).gameObject.SetActive(true);
                                    maplist.Add(mapGo);

                                    lastUpper = 4;
                                }

                            }

                            if (pieceRoll > 6 && pieceRoll <= 8)
                            {
                                if (lastUpper == 5)
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(3);
                                    mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 1.6f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    maplist.Add(mapGo);

                                    lastUpper = 3;
                                }
                                else
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(5);
                                    mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 2.6f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    maplist.Add(mapGo);

                                    lastUpper = 5;
                                }

                            }
                            if (pieceRoll > 8 && pieceRoll <= 10)
                            {
                                if (lastUpper == 6)
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(3);
                                    mapGo.transform.position = new Vector3(scene1Value + 3 + j * 3, 1.6f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    maplist.Add(mapGo);

                                    lastUpper = 3;
                                }
                                else
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(6);
                                    // In this copy type 6 is placed at y = 5, one unit above the
                                    // 4.0 used elsewhere.
                                    mapGo.transform.position = new Vector3(scene1Value + 3 + j * 3, 5, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    maplist.Add(mapGo);

                                    lastUpper = 6;
                                }

                            }
                            if (pieceRoll > 10 && pieceRoll <= 12)
                            {
                                if (lastUpper == 7)
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(3);
                                    mapGo.transform.position = new Vector3(scene1Value + 3 + j * 3, 1.6f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    maplist.Add(mapGo);

                                    lastUpper = 3;
                                }
                                else
                                {
                                    GameObject mapGo = PoolManager.instance.GetObject(7);
                                    mapGo.transform.position = new Vector3(scene1Value + 4 + j * 3, 2.8f, 0);
                                    mapGo.SetActive(true);
                                    mapGo.transform.GetChild(1).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(2).gameObject.SetActive(true);
                                    mapGo.transform.GetChild(3).gameObject.SetActive(true);
                                    maplist.Add(mapGo);

                                    lastUpper = 7;
                                }
                            }
                        }
                        scene1Value += 12;
                    }
                    else
                    {
                        GameObject mapGo2 = PoolManager.instance.GetObject(2);
                        // The type 2 piece goes at scene1Value + 3 here, 1.5 units further left
                        // than in the first-segment branch; it still advances 5.
                        mapGo2.transform.position = new Vector3(scene1Value + 3, 0, 0);
                        mapGo2.SetActive(true);
                        maplist.Add(mapGo2);
                        lastGround = 2;
                        scene1Value += 5;

                    }
                }
            }
        }

    }

}
