/*
 * Runs the mission life cycle for the player car. PreLaunchMission starts it, a loading screen
 * follows, and onClickLaunchMission teleports the car and spawns the mission prefab. WinMission or
 * LostMission end the mission, and the click handlers then return to free driving, retry or abort.
 * Progress is shared through static Config fields, chiefly Step and MissionStep (0 free driving, 1
 * loading, 2 running, 3 won), which later handlers test to choose their branch. SetupMission(true)
 * saves the car's max speed and camera angle before a mission changes them, and
 * SetupMission(false) restores them, so the two calls must alternate.
 */
using UnityEngine;

public class ManageMission : MonoBehaviour {

    /// <summary>
    /// Every StartMission below this object. SpawnCar picks respawn points from this array and
    /// ActiveAllMissions toggles them, so at least one such child is required.
    /// </summary>
    private StartMission[] allMission;

    public Material StarOn, StarOff;

    private PlayerMove playerMove;
    private LoadingMissionGui myLoadingMissionGui;
    private WinGui myWinGui;
    private LostGui myLostGui;

    public StartMission currentMissionStart;


    private GameObject allControl;
    private Quaternion lastRot;
    private Vector3 lastPos;

    private Transform myPlayer;
    private Write myWrite;

    private MapGui myMap;
    private CarControl myCarControl;
    private StarsMain starsMain;

    /// <summary>
    /// Holds saved stars per mission, indexed by position in Config.AllMissions rather than by Id.
    /// With the table from InitMissions, index 6 holds the value stored under "mission_7".
    /// </summary>
    public int[] tabStar;
   

    GyroManage myGyro;

    
	CameraMove myCam;

    
    public GameObject Radar1;

    public GameObject Radar2;

    public GameObject Radar3;

    [Header("DEBUG")]
    public bool DirectLaunch;
    public StartMission TestMission;
    public bool DontSpawnMission;
    public bool DirectWin;
    public bool DirectLost;

    /// <summary>
    /// Captured by SetupMission(true) and written back by SetupMission(false).
    /// </summary>
    float old_speed;
    float old_CamAngleY;


	
    void Awake()
    {
        myMap = GameObject.Find("MapButton").GetComponent<MapGui>();
        allMission = this.GetComponentsInChildren<StartMission>();
        myPlayer = GameObject.Find("Player").transform;
        playerMove = (PlayerMove)myPlayer.GetComponent(typeof(PlayerMove));
        myLoadingMissionGui=GameObject.Find("LoadingMissionBox").GetComponent<LoadingMissionGui>();
        myWinGui = GameObject.Find("WinBox").GetComponent<WinGui>();
        myLostGui = GameObject.Find("LostBox").GetComponent<LostGui>();
        allControl = GameObject.Find("AllControls");

        myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
        myCarControl = myPlayer.GetComponent<CarControl>();
        starsMain = GameObject.Find("MainStars").GetComponent<StarsMain>();
        myGyro = myPlayer.GetComponent<GyroManage>();

        myCam = (CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));


        // Debug path: TestMission becomes the current mission without a marker being touched.
        // WinMission and LostMission can be scheduled to fire after 5 seconds.
        if (DirectLaunch)
        {
            currentMissionStart = TestMission;
            int pos = Utils.MissionGetPosFromId(currentMissionStart.ID);
            Config.currentMISSION = Config.AllMissions[pos];
            Config.nbMission = currentMissionStart.nbMission;

            if (DirectWin)
            {
                this.Invoke("WinMission", 5);
            }
            if (DirectLost)
            {
                this.Invoke("LostMission", 5);
            }

            if (Config.currentMISSION.isGyrophare)
            {
                myGyro.SetForceGyro(true);
            
            }
        }



        // Config.AllMissions must already be filled at this point, because its count sizes the
        // star array.
        tabStar = new int[Config.AllMissions.Count];
        SetStarTab();

        IAS_Manager.Instance.ResetMainBanners(-1);
        GameObject.Find("IASAdvertWinLost").SetActive(false);
    }

    void Start()
    {
        if (DirectLaunch)
        {
            // With DirectLaunch, the loading screen is skipped. onClickLaunchMission then does not
            // instantiate the prefab, so the mission objects must already be in the scene.
            this.onClickLaunchMission();
        }
        else
        {
            if (!DontSpawnMission)
                this.SpawnCar(null,false);
        }
        
    }

    void SetStarTab()
    {
        for (int i = 0; i < Config.AllMissions.Count; i++)
        {
            // A mission with no saved key reads as 0.
            int star = PlayerPrefs.GetInt("mission_" + Config.AllMissions[i].Id.ToString(), 0);
            
            tabStar[i]=star;

        }
    }

    public void PreLaunchMission(StartMission thisMission)
    {
		allControl.SetActive(false);
        
        Config.showGUI = false;	
		
		Config.MissionStep=1;
        Config.Step = Config.STEP_LOADING_MISSION;

        this.audio.Play();
		currentMissionStart=thisMission;


        int pos= Utils.MissionGetPosFromId(thisMission.ID);
        Config.currentMISSION=Config.AllMissions[pos];
	
        Config.nbMission = thisMission.nbMission;

        playerMove.Reset(false);
        // After 1.5 seconds, LaunchLoadingMission records the position that aborting during
        // loading returns to.
        this.Invoke("LaunchLoadingMission",1.5f);
        
    }

	
    void LaunchLoadingMission()
    {
        // On retry, these are overwritten with the place where the car stood when the mission
        // ended.
        lastRot = myPlayer.rotation;
        lastPos = myPlayer.position;
		myLoadingMissionGui.showLoadingMission(true,0);
		myWrite.Clear();
    }
	
	public void onClickLaunchMission(){
        

			GoogleAnalytics.Instance.LogScreen("Mission "+Config.nbMission);


		myPlayer.rotation=currentMissionStart.SpawnStart.rotation;
		myPlayer.position=currentMissionStart.SpawnStart.position;
		myLoadingMissionGui.showLoadingMission(false,0);
		ActiveAllMissions(false);
		Config.Step = Config.STEP_NORMAL;
		Config.MissionStep=2;
		allControl.SetActive(true);


        Config.showGUI = true;
        if (!DirectLaunch)
        {
            GameObject go = (GameObject)Instantiate(Resources.Load("mission/M" + currentMissionStart.ID + "-prefab"));
            // Instantiate appends "(Clone)" to the copy's name. Renaming it to the bare resource
            // name lets ClearMission find and destroy it with GameObject.Find.
            go.name = "M" + currentMissionStart.ID + "-prefab";
        }

        this.SetupMission(true);
        myMap.isActive = false;
		if (Config.currentMISSION.isGyrophare){
			myGyro.SetForceGyro(true);
			
		}
	}
	
	public void onClickAbortMission(){
        // During loading, the car goes back to where it stood before loading. In a mission, it
        // respawns at that marker's ReSpawn. SpawnCar sets MissionStep to 0 but leaves
        // currentMissionStart set, and ClearMission still needs that field afterwards.
        if (Config.Step == Config.STEP_LOADING_MISSION)
        {
            this.SpawnCar(null, true);
            myLoadingMissionGui.showLoadingMission(false, 0);
            return;
        }
		if (Config.MissionStep != 0)
        {
            this.SpawnCar(currentMissionStart, false);
            ClearMission();
        }
		else this.SpawnCar(null,false);
	}
	
	void ClearMission(){
        this.SetupMission(false);
		Destroy(GameObject.Find("M"+currentMissionStart.ID+"-prefab"));
		myMap.isActive=true;
	}

    public void SpawnCar(StartMission spawn, bool spawnLastPos)
    {
        if (spawnLastPos)
        {
            myPlayer.rotation = lastRot;
            myPlayer.position = lastPos;
            Camera.main.GetComponent<CameraMove>().currentHeight = lastPos.y + 30;
        }
        else
        {
            if (spawn)
            {
                myPlayer.rotation = spawn.ReSpawn.rotation;
                myPlayer.position = spawn.ReSpawn.position;
                Camera.main.GetComponent<CameraMove>().currentHeight = spawn.ReSpawn.position.y + 30;
            }
            else
            {
                // Nearest-marker search: it starts from allMission[0] with a bound of 10000. If no
                // ReSpawn is closer than that by Utils.DistanceFast, the first marker is used.
                float mini = 10000;
                Transform retour = allMission[0].ReSpawn;

                foreach (StartMission ajust in allMission)
                {
                    float distance = Utils.DistanceFast(myPlayer.position, ajust.ReSpawn.position);
                    if (distance < mini)
                    {
                        mini = distance;
                        retour = ajust.ReSpawn;
                    }
                }

                myPlayer.rotation = retour.rotation;
                myPlayer.position = retour.position;
                Camera.main.GetComponent<CameraMove>().currentHeight = retour.position.y + 30;

                Config.refreshObjectQualityTime = 999;
            }
        }
		
		// The value 999 pushes ManageQuality's timer past its one-second period, so object quality
		// is refreshed on the next Update.
		Config.refreshObjectQualityTime=999;
		myWrite.Clear();
		
		Config.Step = Config.STEP_NORMAL;
		Config.MissionStep=0;
		ActiveAllMissions(true);
		playerMove.Reset(false);
		allControl.SetActive(true);
        Config.showGUI = true;

        // Clears any motion carried over from before the teleport.
        myPlayer.rigidbody.velocity = Vector3.zero;
        myPlayer.rigidbody.angularVelocity = Vector3.zero;
	}


    public void WinMission()
    {
        Config.Step = Config.STEP_MISSION_WIN;
        Config.MissionStep = 3;
        myWinGui.showWin(true);
        playerMove.Reset(true);
        allControl.SetActive(false);
        Config.showGUI = false;

    }

	public void onClickWinEndMission(){
        myWinGui.showWin(false);
		// Unlike aborting, ending after a win leaves the car where it finished.
		ClearMission();
		myWrite.Clear();
		
		Config.Step=Config.STEP_NORMAL;
		Config.MissionStep=0;
		ActiveAllMissions(true);
		allControl.SetActive(true);

        Config.showGUI = true;
	}
	
	public void LostMission(){
		// MissionStep is left unchanged. onClickLostEndRetry therefore still sees a running
		// mission and retries it, while a loss with MissionStep 0 only respawns the car.
		Config.Step = Config.STEP_MISSION_LOST;
		allControl.SetActive(false);
        Config.showGUI = false;
		playerMove.Reset(false);
		myLostGui.showLost(true);
	}

	public void onClickLostEndRetry(){
		myLostGui.showLost(false);
		if (Config.MissionStep!=0){
			RetryMission();
		}
        else this.SpawnCar(null, false);
		
	}
	public void onClickLostEndAbort(){
		myLostGui.showLost(false);
		onClickAbortMission();
	}

	public void onClickRetryMission(){
        myWinGui.showWin(false);
		RetryMission();
	}
	
	void RetryMission(){
		// Clearing first lets SetupMission(false) restore speed and camera before the relaunch
		// calls SetupMission(true). In the reverse order, old_speed would capture the mission's
		// speed.
		ClearMission();
		Config.MissionStep=1;
        Config.Step = Config.STEP_LOADING_MISSION;
		LaunchLoadingMission();
	}
	
	
	
	
	
	public void LoadingRefuel(){
		allControl.SetActive(false);
        Config.showGUI = false;
		Config.Step = Config.STEP_LOADING_FUEL;
		playerMove.Reset(false);
		myWrite.ecrireLimit(true,"Need gas !");
		// Shows the "Need gas !" message for 1.8 seconds before the loading box opens in mode 1.
		this.Invoke("LoadingFuelStart",1.8f);
	}
	
	void LoadingFuelStart(){
		myWrite.ecrireLimit(false,"");
		myLoadingMissionGui.showLoadingMission(true,1);
	}
	public void onClickLoadingRefuelEnd(){
		myLoadingMissionGui.showLoadingMission(false,1);
		Config.Step = Config.STEP_NORMAL;
		// Ending a refuel resets MissionStep to 0, whatever it was before.
		Config.MissionStep = 0;
		allControl.SetActive(true);
        Config.showGUI = true;
	}



    void ActiveAllMissions(bool yes)
    {
        if (yes)
        {
            // Saved stars are reloaded each time the markers come back, so results written during
            // a mission appear in tabStar.
            SetStarTab();
            foreach (StartMission unit in allMission)
            {
                unit.gameObject.SetActive(true);
            }
        }
        else
        {
            foreach (StartMission unit in allMission)
            {
                unit.gameObject.SetActive(false);
            }

        }
        starsMain.ActiveAllStars(yes);
    }




    void SetupMission(bool setup)
    {
        if (setup)
        {
            old_speed = myCarControl.maxSpeed;
            old_CamAngleY = myCam.AngleDefault;

            if (currentMissionStart.HideObject_M != null)
            {
                foreach (GameObject unit in currentMissionStart.HideObject_M)
                {
                    unit.SetActive(false);
                }
            }

            // A Speed_M of 0 keeps the current max speed. The matching test on restore writes
            // old_speed back only when it was actually replaced.
            if (currentMissionStart.Speed_M != 0)
            {
                myCarControl.maxSpeed = currentMissionStart.Speed_M;
            }

            

            // The camera angle is applied on every launch, even when CamAngleY is 0.
            myCam.SetAngle(currentMissionStart.CamAngleY);
        }
        else
        {
            if (currentMissionStart.HideObject_M != null)
            {
                foreach (GameObject unit in currentMissionStart.HideObject_M)
                {
                    unit.SetActive(true);
                }
            }

            if (currentMissionStart.Speed_M != 0)
            {
                myCarControl.maxSpeed = old_speed;
            }

            myCam.SetAngle(old_CamAngleY);
        }
        
    }
	
}
