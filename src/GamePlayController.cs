/*
 * Runs one level: Start reads the saved level index, activates the matching entry of Levels, moves
 * vehicles, dirt area and exit point to that level's markers, then resets cameras and panels. UI
 * buttons and timed Invoke calls drive the rest: switching between drive and controller modes, the
 * excavator load animation, handing control to the dump truck, and unloading. Update polls the
 * level timer, and in controller mode maps ExcavatorTruckSlider to the truck bed angle and watches
 * for spilled dirt. GameComplete, GameOver and TimesUp each show a message, open a result panel a
 * few seconds later and nearly freeze time; the Click handlers restore time and load a scene.
 * Progress lives in PlayerPrefs under levelNo, levelLockFrom and several one-time help flags.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class GamePlayController : MonoBehaviour
{
	public GameObject helpBTN;

	public GameObject closeBTN;

	public GameObject[] arrows;

	public GameObject camPivot;

	public GameObject ExcavatorBody;

	public GameObject blackout;

	public GameObject DumTruckBody;

	/// <summary>
	/// Seconds added each frame while the excavator's DirLoad animation flag is set; LoadDirt and
	/// UnloadDumbTruck reset it to 0.
	/// </summary>
	public float time;

	public GameObject LoadDirButton;

	public GameObject Loader;

	public GameObject Unloader;

	public GameObject ExHandDirt;

	public GameObject DirtArea;

	public GameObject TruckDirt;

	public GameObject TruckUnloadDirt;

	/// <summary>
	/// While true, Update points the arrow at the level's Dummy marker every frame; DummySetter
	/// sets it, DestinationSetter and DeactiveDummy clear it.
	/// </summary>
	public bool Dumm;

	/// <summary>
	/// While true, Update points the arrow at the level's Destination every frame; no method in
	/// this class clears it.
	/// </summary>
	public bool Desti;

	public GameObject ExcavatorHand;

	public float MaxExcavatorHandAngle;

	public float MinExcavatorHandAngle;

	public Slider ExcavatorHandSlider;

	public Transform ExcavatorHandLIVER;

	/// <summary>
	/// For levels 3 and up, Start replaces ExCamera1-3 with the tow-truck cameras, so CameraClick
	/// cycles those instead.
	/// </summary>
	public GameObject ExCamera1;

	public GameObject ExCamera2;

	public GameObject ExCamera3;

	public GameObject TruckCamera1;

	public GameObject TruckCamera2;

	public GameObject TruckCamera3;

	public GameObject controllBTN;

	public GameObject driveBTN;

	public GameObject ExcavatorArm;

	public float MinExcavatorArmAngle;

	public float MaxExcavatorArmAngle;

	public Slider ExcavatorArmSlider;

	public Transform ExcavatorArmLIVER;

	public GameObject Loading;

	public GameObject ExcavatorFullArm;

	public float MinExcavatorFullArm;

	public float MaxExcavatorFullArmAngle;

	public Slider ExcavatorFullArmSlider;

	public Transform ExcavatorFullArmLIVER;

	public GameObject ExcavatorGearBox;

	public GameObject TruckGearBox;

	public GameObject DriveGearBox;

	public GameObject joystickControls;

	public GameObject ExcavatorBase;

	public float MinExcavatorBaseAngle;

	public float MaxExcavatorBaseAngle;

	public Slider ExcavatorBaseSlider;

	public Transform ExcavatorBaseLIVER;

	public GameObject ExcavatorTruck;

	public float MinExcavatorTruckAngle;

	public float MaxExcavatorTruckAngle;

	public Slider ExcavatorTruckSlider;

	public Transform ExcavatorTruckLIVER;

	public GameObject Excavator;

	public GameObject DirtTruck;

	public GameObject ExitPoint;

	public GameObject ExcavatorModeSwitch;

	/// <summary>
	/// True means the vehicles drive; false is controller mode, where Update holds the excavator
	/// still and the sliders move the bed.
	/// </summary>
	public bool isDriveModeEnabled;

	public bool onlyOnce;

	public GameObject GameCompleteText;

	/// <summary>
	/// Set by ResetEvcavator once control passes to the dump truck; it selects the truck gearbox
	/// and truck cameras over the excavator ones.
	/// </summary>
	public bool isTruckDriveModeEnabled;

	public GameObject[] Levels;

	public Camera MainCamera;

	[HideInInspector]
	public GameObject currentlevelInfo;

	public GameObject helpControllerObject;

	public GameObject Arrow;

	public GameObject PauseController;

	public GameObject GameCompleteController;

	public GameObject GameOverController;

	public GameObject TimesUpController;

	public GameObject ObjectiveController;

	public GameObject Dialog;

	public Text ObjectiveText;

	/// <summary>
	/// Set by GameOver and TimesUp; it keeps Update from calling TimesUp again on later frames.
	/// </summary>
	public bool isGameOver;

	public LevelInfo currentlevelStatus;

	public HelpController helpController;

	public ArrowController ArrowHandler;

	public CarMain MainCarSScript;

	public Timer GameTime;

	public SoundController GameSounds;

	public GameObject newTruck;

	public GameObject ADInterstitial;

	public SmoothFollow mSmoothFollow;

	public GameObject swithBTN;

	public GameObject towTruckCamra1;

	public GameObject towTruckCamra2;

	public GameObject towTruckCamra3;

	public GameObject cam;

	/// <summary>
	/// Lets the spill check in Update schedule GameOver only once per scene.
	/// </summary>
	public bool isCalledOnce;

	public bool myNewFlag;

	/// <summary>
	/// Once true, dirtTruckUnload and JustDigging schedule neither completion nor the failure
	/// messages.
	/// </summary>
	public bool isCompleted;

	/// <summary>
	/// Position in CameraClick's 0-3 cycle, shared by excavator and truck modes; 0 means all cycled
	/// cameras are hidden.
	/// </summary>
	public int cameraCount;

	/// <summary>
	/// Moved 0.2 per call by abc/xyz and their numbered twins, between -45 and about 45.
	/// </summary>
	public float valueofangletoRight;

	/// <summary>
	/// Moved 0.2 per call by abc1 and xyz1.
	/// </summary>
	public float valueofangletoLeft;

	/// <summary>
	/// Field defaults; values serialized in the Inspector replace them. Drive mode starts on, so
	/// the first switch press enters controller mode, and the right angle starts at its lower
	/// bound.
	/// </summary>
	public GamePlayController()
	{
		isDriveModeEnabled = true;
		this.myNewFlag = true;
		valueofangletoRight = -45f;
	}

	public virtual void Start()
	{
		Debug.LogError("Level Lock from " + PlayerPrefs.GetInt("levelLockFrom"));
		Debug.LogError("Level No " + PlayerPrefs.GetInt("levelNo"));
		// The scene depends on this index being saved before it loads; NextClick writes it.
		GameConstants.LevelNo = PlayerPrefs.GetInt("levelNo");
		Loading.SetActive(false);
		// InitLevels runs first so the level's markers, timer and objective are in place before
		// DefualtValues aims the arrow and schedules the objective.
		InitLevels();
		if (GameConstants.LevelNo >= 3)
		{
			mSmoothFollow.target = newTruck.transform;
			swithBTN.SetActive(false);
			cam.SetActive(false);
			// Swapped in before DefualtValues runs, so these tow-truck cameras are the ones it
			// hides.
			ExCamera1 = towTruckCamra1;
			ExCamera2 = towTruckCamra2;
			ExCamera3 = towTruckCamra3;
		}
		DefualtValues();
	}

	public virtual void DefualtValues()
	{
		// The arrow first leads to the dig site.
		ArrowHandler.Target = DirtArea.transform;
		cameraCount = 0;
		isGameOver = false;
		ExCamera1.SetActive(false);
		ExCamera2.SetActive(false);
		ExCamera3.SetActive(false);
		TruckCamera1.SetActive(false);
		TruckCamera2.SetActive(false);
		TruckCamera3.SetActive(false);
		GameCompleteText.SetActive(false);
		TruckGearBox.SetActive(false);
		ControllerHandler(false);
		ExHandDirt.SetActive(false);
		TruckDirt.SetActive(false);
		TruckUnloadDirt.SetActive(false);
		Loader.SetActive(true);
		Unloader.SetActive(false);
		PauseController.SetActive(false);
		GameCompleteController.SetActive(false);
		GameOverController.SetActive(false);
		TimesUpController.SetActive(false);
		ObjectiveController.SetActive(false);
		// ShowHelp stays 0 until some level ends in any result, so the first play shows the help
		// overlay and race help instead of the objective.
		if (PlayerPrefs.GetInt("ShowHelp") == 0)
		{
			helpControllerObject.SetActive(true);
			Invoke("ShowHelpForRace", 4f);
		}
		else
		{
			Invoke("ShowObjective", 2f);
		}
	}

	/// <summary>
	/// Same 2-second delay as the non-help path in DefualtValues.
	/// </summary>
	public virtual void FirstTimeShowObjective()
	{
		Invoke("ShowObjective", 2f);
	}

	public virtual void ShowObjective()
	{
		closeBTN.SetActive(true);
		helpBTN.SetActive(false);
		ObjectiveController.SetActive(true);
		Dialog.SetActive(true);
		// Hides the dialog after 4 seconds unless ShowObjectiveOut runs sooner.
		Invoke("ShowObjectiveOut", 4f);
	}

	public virtual void ExitSmoot()
	{
		// Leaves the follow camera with no target until controlShiftOnTruck, AnimHandler or Start
		// sets one.
		mSmoothFollow.target = null;
	}

	public virtual void ShowObjectiveOut()
	{
		helpBTN.SetActive(true);
		closeBTN.SetActive(false);
		Dialog.SetActive(false);
		// If this was called directly before the 4-second timer fired, the pending timed call is
		// dropped.
		CancelInvoke("ShowObjectiveOut");
	}

	public virtual void ShowHelpForRace()
	{
		helpController.RaceHelp.SetActive(true);
	}

	public virtual void ShowHelpForExcavatorModeSwitch()
	{
		helpController.ExcavatorModeSwitchHelp.SetActive(true);
	}

	public virtual void ShowHelpForExGearBox()
	{
		// Shown at most once across sessions, tracked by its own preference key.
		if (PlayerPrefs.GetInt("ShowHelpForExGearBox") == 0)
		{
			helpController.ExGearBoxHelp.SetActive(true);
			PlayerPrefs.SetInt("ShowHelpForExGearBox", 1);
		}
	}

	public virtual void ShowHelpForTruckGearBox()
	{
		helpController.TruckGearBoxHelp.SetActive(true);
	}

	public virtual void ShowHelpForAboutDirt()
	{
		helpController.AboutDirtHelp.SetActive(true);
	}

	/// <summary>
	/// Activates only the entry of Levels whose index equals LevelNo and hides every other one; if
	/// LevelNo is outside the array, all levels are hidden and currentlevelStatus stays unset.
	/// </summary>
	public virtual void InitLevels()
	{
		int i = 0;
		while (i < Levels.Length)
		{
			if (i == GameConstants.LevelNo)
			{
				// Levels 3 and up place newTruck instead of the excavator and dump truck.
				if (GameConstants.LevelNo >= 3)
				{
					Levels[i].SetActive(true);
					currentlevelInfo = Levels[i];
					currentlevelStatus = currentlevelInfo.GetComponent<LevelInfo>();
					GameTime.SetTime = currentlevelStatus.LevelTime;
					newTruck.transform.position = currentlevelStatus.TruckInfo.transform.position;
					newTruck.transform.rotation = currentlevelStatus.TruckInfo.transform.rotation;
					DirtArea.transform.position = currentlevelStatus.DirtAreaInfo.transform.position;
					DirtArea.transform.rotation = currentlevelStatus.DirtAreaInfo.transform.rotation;
					ExitPoint.transform.position = currentlevelStatus.ExitPointInfo.transform.position;
					ExitPoint.transform.rotation = currentlevelStatus.ExitPointInfo.transform.rotation;
				}
				else
				{
					Levels[i].SetActive(true);
					currentlevelInfo = Levels[i];
					currentlevelStatus = currentlevelInfo.GetComponent<LevelInfo>();
					GameTime.SetTime = currentlevelStatus.LevelTime;
					Excavator.transform.position = currentlevelStatus.ExcavatorInfo.transform.position;
					Excavator.transform.rotation = currentlevelStatus.ExcavatorInfo.transform.rotation;
					DirtTruck.transform.position = currentlevelStatus.TruckInfo.transform.position;
					DirtTruck.transform.rotation = currentlevelStatus.TruckInfo.transform.rotation;
					DirtArea.transform.position = currentlevelStatus.DirtAreaInfo.transform.position;
					DirtArea.transform.rotation = currentlevelStatus.DirtAreaInfo.transform.rotation;
					ExitPoint.transform.position = currentlevelStatus.ExitPointInfo.transform.position;
					ExitPoint.transform.rotation = currentlevelStatus.ExitPointInfo.transform.rotation;
					ObjectiveText.text = currentlevelStatus.LevelObjectiveText.text;
				}
				// Runs after both branches, so levels 3 and up also get their objective text.
				ObjectiveText.text = currentlevelStatus.LevelObjectiveText.text;
			}
			else
			{
				Levels[i].SetActive(false);
			}
			i++;
		}
	}

	/// <summary>
	/// Mode-switch button handler: toggles drive and controller mode, plays the switch sound and
	/// dismisses the switch help.
	/// </summary>
	public virtual void ExcavatorMAndDriveMSwitch()
	{
		GameSounds.SwitchButtonAudioSource.Play();
		helpController.ExcavatorModeSwitchHelp.SetActive(false);
		isDriveModeEnabled = !isDriveModeEnabled;
		if (isDriveModeEnabled)
		{
			controllBTN.SetActive(true);
			driveBTN.SetActive(false);
			DirtTruck.rigidbody.freezeRotation = false;
			Excavator.rigidbody.freezeRotation = false;
			ExcavatorModeSwitch.transform.GetChild(0).GetComponent<Text>().text = "Lock\n&\nController Mode";
			ControllerHandler(false);
		}
		else
		{
			controllBTN.SetActive(false);
			driveBTN.SetActive(true);
			DirtTruck.rigidbody.freezeRotation = true;
			Excavator.rigidbody.freezeRotation = true;
			ExcavatorModeSwitch.transform.GetChild(0).GetComponent<Text>().text = "Drive Mode";
			ControllerHandler(true);
		}
		// The help hook runs only on the first switch in this scene, and the JoyStickHelp
		// preference limits it to once overall; after 1 second it reaches
		// LevelInfo.enableJoystickControlHelp by message.
		if (myNewFlag)
		{
			myNewFlag = false;
			if (PlayerPrefs.GetInt("JoyStickHelp", 0) == 0)
			{
				PlayerPrefs.SetInt("JoyStickHelp", 1);
				Invoke("JoystickControlHelpStart", 1f);
			}
		}
	}

	public virtual void JoystickControlHelpStart()
	{
		// LevelNo must index a valid entry of Levels; SendMessage reaches the components on that
		// level object.
		Levels[GameConstants.LevelNo].SendMessage("enableJoystickControlHelp");
	}

	/// <summary>
	/// true shows the control panel for the active vehicle and hides the drive gearbox; false does
	/// the reverse.
	/// </summary>
	public virtual void ControllerHandler(bool isEnabling)
	{
		DriveGearBox.SetActive(!isEnabling);
		// Every call in truck mode, even with false, sets DumpSandHelp, so the truck gearbox help
		// is scheduled only on the first such call.
		if (isTruckDriveModeEnabled)
		{
			TruckGearBox.SetActive(isEnabling);
			if (PlayerPrefs.GetInt("DumpSandHelp", 0) == 0)
			{
				PlayerPrefs.SetInt("DumpSandHelp", 1);
				Invoke("ShowHelpForTruckGearBox", 1f);
			}
		}
		else
		{
			joystickControls.SetActive(isEnabling);
		}
	}

	public virtual void LoadDirt()
	{
		// Ignored while the load animation is running, so repeated taps do not restart the
		// 10-second timer.
		if (!ExcavatorBody.GetComponent<Animator>().GetBool("DirLoad"))
		{
			ExcavatorBody.GetComponent<Animator>().SetBool("DirLoad", true);
			Invoke("DoneDirLoad", 10f);
			time = 0f;
		}
	}

	public virtual void UnloadDumbTruck()
	{
		if (!DumTruckBody.GetComponent<Animator>().GetBool("EmptyTruck"))
		{
			DumTruckBody.GetComponent<Animator>().SetBool("EmptyTruck", true);
			// After 12 seconds DumbDumbTruckUnload clears the flag and hides the Unloader.
			Invoke("DumbDumbTruckUnload", 12f);
			time = 0f;
		}
	}

	public virtual void DumbDumbTruckUnload()
	{
		DumTruckBody.GetComponent<Animator>().SetBool("EmptyTruck", false);
		Unloader.SetActive(false);
	}

	/// <summary>
	/// Ends a load: the load button goes away, car 0 is selected through MainCarSScript, and the
	/// Unloader replaces the Loader.
	/// </summary>
	public virtual void DoneDirLoad()
	{
		ExcavatorBody.GetComponent<Animator>().SetBool("DirLoad", false);
		LoadDirButton.SetActive(false);
		MainCarSScript.SwitchCar(0);
		Loader.SetActive(false);
		Unloader.SetActive(true);
	}

	public virtual void controlShiftOnTruck()
	{
		// The blackout covers the 1-second gap before ResetEvcavator swaps vehicles; arm sliders
		// go back to 1 and every cycled camera is hidden, leaving the follow camera on DirtTruck.
		blackout.SetActive(true);
		ExcavatorArmSlider.value = 1f;
		ExcavatorFullArmSlider.value = 1f;
		cameraCount = 0;
		ExCamera1.SetActive(false);
		ExCamera2.SetActive(false);
		ExCamera3.SetActive(false);
		TruckCamera1.SetActive(false);
		TruckCamera2.SetActive(false);
		TruckCamera3.SetActive(false);
		mSmoothFollow.target = DirtTruck.transform;
		Debug.Log("this function is called");
		Invoke("ResetEvcavator", 1f);
	}

	public virtual void ResetEvcavator()
	{
		Excavator.SetActive(false);
		Destroy(camPivot);
		int i = 0;
		while (i < arrows.Length)
		{
			arrows[i].SetActive(false);
			i++;
		}
		// Forcing false lets ExcavatorMAndDriveMSwitchSnd flip it to true, so the truck starts in
		// drive mode; that call runs before isTruckDriveModeEnabled is set, so it hides the
		// joystick panel rather than the truck gearbox.
		isDriveModeEnabled = false;
		ExcavatorMAndDriveMSwitchSnd();
		ControllerHandler(false);
		MainCarSScript.SwitchCar(0);
		isTruckDriveModeEnabled = true;
		// From here the arrow leads to the exit point.
		ArrowHandler.Target = ExitPoint.transform;
		// Needs an object tagged abc in the scene; the main camera jumps to its position.
		MainCamera.transform.position = GameObject.FindGameObjectWithTag("abc").transform.position;
		blackout.SetActive(false);
		controllBTN.SetActive(true);
		driveBTN.SetActive(false);
	}

	/// <summary>
	/// Same toggle as ExcavatorMAndDriveMSwitch without the sound, button swaps or help hook; both
	/// branches leave rotation unfrozen.
	/// </summary>
	public virtual void ExcavatorMAndDriveMSwitchSnd()
	{
		isDriveModeEnabled = !isDriveModeEnabled;
		if (isDriveModeEnabled)
		{
			DirtTruck.rigidbody.freezeRotation = false;
			Excavator.rigidbody.freezeRotation = false;
			ExcavatorModeSwitch.transform.GetChild(0).GetComponent<Text>().text = "Lock\n&\nController Mode";
			ControllerHandler(false);
		}
		else
		{
			DirtTruck.rigidbody.freezeRotation = false;
			Excavator.rigidbody.freezeRotation = false;
			ExcavatorModeSwitch.transform.GetChild(0).GetComponent<Text>().text = "Drive Mode";
			ControllerHandler(true);
		}
	}

	public virtual void dirtTruckUnload()
	{
		TruckDirt.SetActive(false);
		TruckUnloadDirt.SetActive(true);
		Debug.Log("dirtTruckUnload");
		// Success needs no digs left, no earlier result and the bed tipped past 0.6. Otherwise,
		// e.g. with NOOFDIGING at 1, GameInComplete, TaskTextEnd and GameOver chain to fail the
		// level about 1 + 4 + 2 = 7 seconds later.
		if (currentlevelStatus.NOOFDIGING <= 0 && !isCompleted && ExcavatorTruckSlider.value > 0.6f)
		{
			isCompleted = true;
			Invoke("GameComplete", 1f);
		}
		else if (!isCompleted)
		{
			Invoke("GameInComplete", 1f);
		}
	}

	public virtual void JustDigging()
	{
		Debug.Log("JustDigging");
		// For dig-only levels; unlike dirtTruckUnload, a miss here only shows the remaining count
		// and never leads to GameOver.
		if (currentlevelStatus.NOOFDIGING <= 0 && !isCompleted && currentlevelStatus.JustDiging)
		{
			isCompleted = true;
			Invoke("GameComplete", 1f);
		}
		else if (!isCompleted)
		{
			Invoke("JustDiggingGameInComplete", 1f);
		}
	}

	public virtual void JustDiggingGameInComplete()
	{
		GameCompleteText.SetActive(true);
		// When the count is 0 the text keeps whatever it last showed.
		if (currentlevelStatus.NOOFDIGING != 0)
		{
			GameCompleteText.GetComponent<Text>().text = " Load " + currentlevelStatus.NOOFDIGING.ToString() + " More Time";
		}
		Invoke("JustDiggingTaskTextEnd", 4f);
	}

	public virtual void JustDiggingTaskTextEnd()
	{
		GameCompleteText.SetActive(false);
	}

	public virtual void GameInComplete()
	{
		GameCompleteText.SetActive(true);
		if (currentlevelStatus.NOOFDIGING != 0)
		{
			GameCompleteText.GetComponent<Text>().text = " Load " + currentlevelStatus.NOOFDIGING.ToString() + " More Time";
		}
		Invoke("TaskTextEnd", 4f);
	}

	public virtual void TaskTextEnd()
	{
		GameCompleteText.SetActive(false);
		// Failure follows 2 seconds after the message hides.
		Invoke("GameOver", 2f);
	}

	public virtual void GameComplete()
	{
		Debug.Log("GameCompleted");
		// Set here too, so a direct call also blocks later result checks.
		isCompleted = true;
		// Any finished level, pass or fail, turns off the first-play help for later runs.
		if (PlayerPrefs.GetInt("ShowHelp") == 0)
		{
			PlayerPrefs.SetInt("ShowHelp", 1);
		}
		GameCompleteText.GetComponent<Text>().text = "Well Done";
		GameCompleteText.SetActive(true);
		Invoke("GameCompletedDone", 1f);
		// SendMessage calls a method by name on the components of ADInterstitial.
		ADInterstitial.SendMessage("ShowGameCompleteScreenAddNonStatic");
	}

	public virtual void GameCompletedDone()
	{
		GameCompleteText.SetActive(false);
		GameCompleteController.SetActive(true);
		int lockFrom = PlayerPrefs.GetInt("levelLockFrom");
		Debug.LogError("What is game constants  " + GameConstants.LevelNo);
		// Unlocks only when the cleared level is the newest unlocked one: LevelNo 2 with
		// levelLockFrom 3 makes it 4; the value stops at 10.
		if (GameConstants.LevelNo + 1 == lockFrom)
		{
			Debug.LogError("Level lock from is in game complete done .... " + lockFrom);
			lockFrom++;
			if (lockFrom > 10)
			{
				lockFrom = 10;
			}
			PlayerPrefs.SetInt("levelLockFrom", lockFrom);
			GameConstants.LevelLockFrom = PlayerPrefs.GetInt("levelLockFrom");
		}
		// A near-zero time scale stalls physics and scaled-time Invokes behind the result panel;
		// the Click handlers set it back to 1.
		Time.timeScale = 1E-05f;
		Debug.Log("LevelLockFrom " + GameConstants.LevelLockFrom);
	}

	public virtual void GameOver()
	{
		if (PlayerPrefs.GetInt("ShowHelp") == 0)
		{
			PlayerPrefs.SetInt("ShowHelp", 1);
		}
		isGameOver = true;
		GameCompleteText.GetComponent<Text>().text = "Level Failed";
		GameCompleteText.SetActive(true);
		Invoke("GameOverDone", 3f);
		ADInterstitial.SendMessage("ShowGameFaillScreenAddNonStatic");
	}

	public virtual void GameOverDone()
	{
		GameCompleteText.SetActive(false);
		GameOverController.SetActive(true);
		Time.timeScale = 1E-05f;
	}

	/// <summary>
	/// Called by Update when the level timer reaches 0; setting isGameOver keeps it from running
	/// again next frame.
	/// </summary>
	public virtual void TimesUp()
	{
		if (PlayerPrefs.GetInt("ShowHelp") == 0)
		{
			PlayerPrefs.SetInt("ShowHelp", 1);
		}
		isGameOver = true;
		GameCompleteText.GetComponent<Text>().text = "Time's Up";
		GameCompleteText.SetActive(true);
		Invoke("TimesUpDone", 3f);
		ADInterstitial.SendMessage("ShowGameFaillScreenAddNonStatic");
	}

	public virtual void TimesUpDone()
	{
		Debug.Log("Time's Up");
		GameCompleteText.SetActive(false);
		TimesUpController.SetActive(true);
		Time.timeScale = 1E-05f;
	}

	/// <summary>
	/// Each press advances cameraCount 0 to 3 and back: truck mode shows TruckCamera1, then 2, then
	/// 3, then none; excavator mode shows ExCamera1, then 3, then 2, then none.
	/// </summary>
	public virtual void CameraClick()
	{
		GameSounds.ButtonAudioSource.Play();
		if (isTruckDriveModeEnabled)
		{
			if (cameraCount == 0)
			{
				cameraCount++;
				TruckCamera1.SetActive(true);
				TruckCamera2.SetActive(false);
				TruckCamera3.SetActive(false);
			}
			else if (cameraCount == 1)
			{
				cameraCount++;
				TruckCamera1.SetActive(false);
				TruckCamera2.SetActive(true);
				TruckCamera3.SetActive(false);
			}
			else if (cameraCount == 2)
			{
				cameraCount++;
				TruckCamera1.SetActive(false);
				TruckCamera2.SetActive(false);
				TruckCamera3.SetActive(true);
			}
			else if (cameraCount == 3)
			{
				cameraCount = 0;
				TruckCamera1.SetActive(false);
				TruckCamera2.SetActive(false);
				TruckCamera3.SetActive(false);
			}
		}
		else if (cameraCount == 0)
		{
			cameraCount++;
			Debug.Log("0");
			ExCamera2.SetActive(false);
			ExCamera3.SetActive(false);
			ExCamera1.SetActive(true);
		}
		else if (cameraCount == 1)
		{
			cameraCount++;
			Debug.Log("1");
			ExCamera1.SetActive(false);
			ExCamera2.SetActive(false);
			ExCamera3.SetActive(true);
		}
		else if (cameraCount == 2)
		{
			cameraCount++;
			ExCamera1.SetActive(false);
			Debug.Log("2");
			ExCamera2.SetActive(true);
			ExCamera3.SetActive(false);
		}
		else if (cameraCount == 3)
		{
			cameraCount = 0;
			Debug.Log("3");
			ExCamera1.SetActive(false);
			ExCamera2.SetActive(false);
			ExCamera3.SetActive(false);
		}
	}

	/// <summary>
	/// Checked before stepping: from the starting -45, about 450 calls reach 45, and a value just
	/// under 45 can step slightly past it.
	/// </summary>
	public virtual void abc()
	{
		if (valueofangletoRight < 45f)
		{
			valueofangletoRight += 0.2f;
		}
	}

	/// <summary>
	/// Mirror of abc, stepping down toward -45.
	/// </summary>
	public virtual void xyz()
	{
		if (valueofangletoRight > -45f)
		{
			valueofangletoRight -= 0.2f;
		}
	}

	/// <summary>
	/// The left angle moves by 0.2 per call between 0 and 90.
	/// </summary>
	public virtual void abc1()
	{
		if (valueofangletoLeft < 90f)
		{
			valueofangletoLeft += 0.2f;
		}
	}

	/// <summary>
	/// Mirror of abc1, stepping down toward 0.
	/// </summary>
	public virtual void xyz1()
	{
		if (valueofangletoLeft > 0f)
		{
			valueofangletoLeft -= 0.2f;
		}
	}

	/// <summary>
	/// abc, abc2 and abc3 all move the same right angle; each xyz twin undoes its partner.
	/// </summary>
	public virtual void abc2()
	{
		if (valueofangletoRight < 45f)
		{
			valueofangletoRight += 0.2f;
		}
	}

	public virtual void xyz2()
	{
		if (valueofangletoRight > -45f)
		{
			valueofangletoRight -= 0.2f;
		}
	}

	public virtual void abc3()
	{
		if (valueofangletoRight < 45f)
		{
			valueofangletoRight += 0.2f;
		}
	}

	public virtual void xyz3()
	{
		if (valueofangletoRight > -45f)
		{
			valueofangletoRight -= 0.2f;
		}
	}

	/// <summary>
	/// Arrow retargeting runs first; Dummy is applied after Dest, so it wins when both flags are
	/// set.
	/// </summary>
	public virtual void Update()
	{
		if (Desti)
		{
			Dest();
		}
		if (Dumm)
		{
			Dummy();
		}
		// Once isGameOver is set, the else branch runs again even with the timer at 0.
		if (GameTime.SetTime <= 0f && !isGameOver)
		{
			TimesUp();
		}
		else
		{
			if (!isDriveModeEnabled)
			{
				// Controller mode holds the excavator in place every frame.
				Excavator.rigidbody.velocity = Vector3.zero;
				ExcavatorTruck.transform.eulerAngles = new Vector3(ExcavatorTruckSlider.value * MaxExcavatorTruckAngle, ExcavatorTruck.transform.eulerAngles.y, ExcavatorTruck.transform.eulerAngles.z);
				// Mirrors the lever: slider 0 gives y scale 1, 0.5 gives 0, 1 gives -1.
				float leverScale = (ExcavatorTruckSlider.value * 2f - 1f) * -1f;
				Vector3 localScale = ExcavatorTruckLIVER.localScale;
				localScale.y = leverScale;
				ExcavatorTruckLIVER.localScale = localScale;
				// A preference value of 1 while dirt is in the bucket counts as dropped dirt: the
				// bucket empties and the warning shows.
				int handDropped = PlayerPrefs.GetInt("HasHandDropedDown");
				if (handDropped == 1 && ExHandDirt.activeSelf)
				{
					Debug.LogError("Hand Dropped GP");
					ExHandDirt.SetActive(false);
					WasteDirt();
				}
				// Tipping the bed past 0.8 while it still holds dirt spills it and fails the level
				// 1 second later, once per scene.
				if (ExcavatorTruckSlider.value > 0.8f && TruckDirt.activeSelf && !isCalledOnce)
				{
					Debug.Log("Wasting 2");
					TruckDirt.SetActive(false);
					TruckUnloadDirt.SetActive(true);
					isCalledOnce = true;
					Invoke("GameOver", 1f);
				}
			}
			if (ExcavatorBody.GetComponent<Animator>().GetBool("DirLoad"))
			{
				time += Time.deltaTime;
			}
		}
	}

	public virtual void WasteDirt()
	{
		GameCompleteText.SetActive(true);
		// Shows the level's remaining NOOFDIGING count.
		GameCompleteText.GetComponent<Text>().text = "You Throwed Away Rocks!! \n" + "Still Need To Load " + currentlevelStatus.NOOFDIGING.ToString() + " Time";
		Invoke("WasteDirtTextEnd", 4f);
	}

	public virtual void WasteDirtTextEnd()
	{
		GameCompleteText.SetActive(false);
	}

	public virtual void PauseClick()
	{
		GameSounds.ButtonAudioSource.Play();
		// Near-zero scale, undone by ResumeClick.
		Time.timeScale = 1E-05f;
		PauseController.SetActive(true);
	}

	public virtual void ResumeClick()
	{
		GameSounds.ButtonAudioSource.Play();
		Time.timeScale = 1f;
		PauseController.SetActive(false);
	}

	public virtual void RestartClick()
	{
		GameSounds.ButtonAudioSource.Play();
		// Time is reset before loading, since pause or result screens leave it near zero.
		Time.timeScale = 1f;
		Debug.Log("Restart Level Num " + GameConstants.LevelNo);
		Loading.SetActive(true);
		Application.LoadLevel("GamePlay");
	}

	public virtual void NextClick()
	{
		GameSounds.ButtonAudioSource.Play();
		Time.timeScale = 1f;
		// Stays at 9 after the last level; saving it lets Start in the reloaded scene pick up the
		// new index.
		GameConstants.LevelNo++;
		if (GameConstants.LevelNo > 9)
		{
			GameConstants.LevelNo = 9;
		}
		PlayerPrefs.SetInt("levelNo", GameConstants.LevelNo);
		GameConstants.LevelNo = PlayerPrefs.GetInt("levelNo");
		Debug.Log("Next Level Num " + GameConstants.LevelNo);
		Loading.SetActive(true);
		Application.LoadLevel("GamePlay");
	}

	/// <summary>
	/// Clears Dumm, so from now on the arrow tracks the level's Destination each frame.
	/// </summary>
	public virtual void DestinationSetter()
	{
		Debug.Log("Destination has been set");
		Dumm = false;
		Desti = true;
	}

	public virtual void DeactiveDummy()
	{
		Dumm = false;
	}

	public virtual void Dest()
	{
		ArrowHandler.Target = currentlevelStatus.Destination.transform;
	}

	public virtual void DummySetter()
	{
		Debug.Log("Dummy has been set");
		Dumm = true;
	}

	public virtual void Dummy()
	{
		ArrowHandler.Target = currentlevelStatus.Dummy.transform;
	}

	/// <summary>
	/// Places newTruck at the level's AnimPosition at rest, turns MainCamera on and makes the
	/// follow camera track the truck.
	/// </summary>
	public virtual void AnimHandler()
	{
		InitTruck();
		MainCamera.active = true;
		mSmoothFollow.target = newTruck.transform;
	}

	public virtual void InitTruck()
	{
		newTruck.SetActive(true);
		newTruck.transform.position = currentlevelStatus.AnimPosition.transform.position;
		newTruck.transform.rotation = currentlevelStatus.AnimPosition.transform.rotation;
		// The truck carries no earlier motion into its new pose.
		newTruck.rigidbody.velocity = Vector3.zero;
	}

	/// <summary>
	/// Returns whatever the arrow currently points at.
	/// </summary>
	public virtual Transform ReturnArrow()
	{
		Debug.Log("Arrow has been sent");
		return ArrowHandler.Target;
	}

	public virtual void HomeClick()
	{
		// Restores time scale before the main menu loads, as the other scene-loading handlers do.
		GameSounds.ButtonAudioSource.Play();
		Time.timeScale = 1f;
		Debug.Log("Level Num " + GameConstants.LevelNo);
		Debug.Log("Level Lock From " + GameConstants.LevelLockFrom);
		ADInterstitial.SendMessage("ShowBackToMainMenuScreenAddNonStatic");
		Loading.SetActive(true);
		Application.LoadLevel("MainMenu");
	}
}
