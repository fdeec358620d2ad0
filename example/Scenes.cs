/*
 * Builds, for each scene name given to Application.LoadLevel, the objects that scene would hold,
 * together with their scripts and the references their public fields expect. Engine.Frame runs a
 * builder after it destroys the previous scene. Every object therefore starts fresh, including the
 * sound and ad objects, which each builder creates again. Program reaches objects by their names
 * ("MainMenuUI", "SelectionUI", "GamePlayController", "Bucket"), so those names must stay as they
 * are. In GamePlay, most of the wiring sets fields on the single GamePlayController and points
 * other scripts back at it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds what the game's three scenes hold, as the engine would load them: the objects, their
/// scripts and the references the scripts' public fields need. No scene files and no art.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Each name maps to a builder. A name that is not registered makes Engine.Frame's dictionary
	/// lookup throw when that level loads.
	/// </summary>
	public static void Register()
	{
		Engine.Register("MainMenu", MainMenu);
		Engine.Register("SelectionScene", SelectionScene);
		Engine.Register("GamePlay", GamePlay);
	}

	/// <summary>
	/// The GameObject constructor adds the object to the current scene, so creation order is the
	/// scene's order, which FindGameObjectWithTag and Engine.Find search first to last. The parent
	/// test uses the implicit bool, so a destroyed parent counts as no parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Deactivated before any script on it has awoken, so no OnDisable is sent. The frame loop and
	/// the tag search skip the object until it is activated.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent = null)
	{
		var go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	static SoundController Sounds()
	{
		var sounds = Obj("Sounds").AddComponent<SoundController>();
		sounds.ButtonAudioClip = new AudioClip { name = "button" };
		sounds.SwitchButtonAudioClip = new AudioClip { name = "switch" };
		return sounds;
	}

	/// <summary>
	/// All three ad scripts sit on one object, so a SendMessage to it reaches every one of them
	/// that has the method. An error is logged only when none of them has it.
	/// </summary>
	static GameObject AdObject()
	{
		var ad = Obj("ADInterstitial");
		ad.AddComponent<AdInitializerJS>();
		ad.AddComponent<AdCallingTestJS>();
		ad.AddComponent<AdNetworkPlugin>();
		return ad;
	}

	static void MainMenu()
	{
		Obj("MainMenuUI").AddComponent<MainMenuUI>().GameSounds = Sounds();
		AdObject();
	}

	static void SelectionScene()
	{
		var ui = Obj("SelectionUI").AddComponent<SelectionUI>();
		ui.GameSounds = Sounds();
		ui.ADInterstitial = AdObject();
		ui.Loading = Obj("Loading");
		ui.LockDialog = Obj("LockDialog");
		// Child 0 of each level button is its lock overlay, child 1 its highlight.
		ui.Levels = Enumerable.Range(1, 10).Select(n =>
		{
			var button = Obj("LevelButton" + n);
			Obj("Lock", button);
			Obj("Highlight", button);
			return button;
		}).ToArray();
	}

	/// <summary>Camera 1 rides a mount on the vehicle, 2 looks at it, 3 looks at it from behind.</summary>
	static GameObject[] Cameras(string prefix, GameObject vehicle)
	{
		// The returned array is in the order fixed-mount, look-at, look-from-behind, and the tuple
		// assignments in GamePlay rely on that order. The mount is a child of the vehicle, so it
		// is deactivated and destroyed with it.
		var fixTo = Obj(prefix + "Camera1");
		fixTo.AddComponent<Camera>();
		fixTo.AddComponent<CamFixTo>().Pos = Obj(prefix + "CameraMount", vehicle).transform;
		var lookAt = Obj(prefix + "Camera2");
		lookAt.AddComponent<Camera>();
		lookAt.AddComponent<CamSmoothLookAt>().target = vehicle.transform;
		var fromPos = Obj(prefix + "Camera3");
		fromPos.AddComponent<Camera>();
		var look = fromPos.AddComponent<CamSmoothLookAtFromPos>();
		look.pos = vehicle.transform;
		look.target = vehicle.transform;
		return new[] { fixTo, lookAt, fromPos };
	}

	static GameObject Vehicle(string name, string tag, Vector3 position)
	{
		// Each vehicle gets its own Rigidbody, Collider and CarControl, and the tag passed in
		// tells the vehicles apart.
		var vehicle = Obj(name, null, tag);
		vehicle.transform.position = position;
		vehicle.AddComponent<Rigidbody>();
		vehicle.AddComponent<Collider>();
		vehicle.AddComponent<CarControl>();
		return vehicle;
	}

	static void GamePlay()
	{
		var gp = Obj("GamePlayController").AddComponent<GamePlayController>();
		gp.GameSounds = Sounds();
		gp.ADInterstitial = AdObject();

		var excavator = Vehicle("Excavator", "Player", Vector3.zero);
		Obj("ExcavatorBodyMain", excavator, "PlayerBodyMain").AddComponent<Collider>();
		// Three pivots carry the CameraPivot tag. The tag search returns the first active one in
		// creation order, so this excavator pivot wins over the truck's, and the tow truck's is
		// skipped while that truck is inactive.
		gp.camPivot = Obj("ExcavatorCameraPivot", excavator, "CameraPivot");
		gp.ExcavatorBody = Obj("ExcavatorBody", excavator);
		gp.ExcavatorBody.AddComponent<Animator>();
		var bucket = Obj("Bucket", excavator);
		bucket.AddComponent<Collider>();
		bucket.AddComponent<DirtCollisionDetection>().gPController = gp;
		gp.ExHandDirt = Obj("HandDirt", bucket);
		gp.Excavator = excavator;

		var truck = Vehicle("DumpTruck", "truck", new Vector3(10f, 0f, 0f));
		Obj("BackSideGlow", truck);
		Obj("TruckFront", truck, "truckFront").AddComponent<Collider>();
		Obj("TruckCameraPivot", truck, "CameraPivot");
		gp.DumTruckBody = Obj("DumpTruckBody", truck);
		gp.DumTruckBody.AddComponent<Animator>();
		gp.ExcavatorTruck = Obj("Tipper", truck);
		gp.TruckDirt = Obj("TruckDirt", gp.ExcavatorTruck);
		gp.TruckUnloadDirt = Obj("TruckUnloadDirt", truck);
		gp.DirtTruck = truck;
		// Disabled before the first frame. Awake still runs because the object is active, but
		// Start and Update are skipped until the script is enabled again.
		truck.GetComponent<CarControl>().enabled = false;

		var towTruck = Vehicle("TowTruck", "TowTruckBody", new Vector3(-10f, 0f, 0f));
		var towPivot = Obj("TowTruckCameraPivot", towTruck, "CameraPivot");
		// Inactive from the start, so none of the tow truck's scripts awake until it is activated.
		towTruck.SetActive(false);
		gp.newTruck = towTruck;
		var parking = Obj("ParkingZone").AddComponent<ChangeCameraOnTrigger>();
		parking.DefaultPivot = towPivot;
		parking.ParkingCameraPivot = Hidden("ParkingCameraPivot");

		var cars = Obj("Cars").AddComponent<CarMain>();
		// Index 0 is the truck's CarControl and index 1 the excavator's.
		cars.cars = new[] { truck.GetComponent<CarControl>(), excavator.GetComponent<CarControl>() };
		gp.MainCarSScript = cars;
		// The left and right steering arrows both drive the excavator, with destination values of
		// -1 and +1.
		foreach (var (name, destination) in new[] { ("SteerLeft", -1f), ("SteerRight", 1f) })
		{
			var steer = Obj(name).AddComponent<ArrowControl>();
			steer.InputController = excavator;
			steer.DestinValue = destination;
		}

		var mainCamera = Obj("MainCamera");
		gp.MainCamera = mainCamera.AddComponent<Camera>();
		gp.mSmoothFollow = mainCamera.AddComponent<SmoothFollow>();
		mainCamera.AddComponent<FollowOrbitHandler>();
		mainCamera.AddComponent<DragMouseOrbit>();
		// Placed 6 up and 12 back from the truck's start at (10, 0, 0).
		Obj("TruckCameraSpot", null, "abc").transform.position = new Vector3(10f, 6f, -12f);
		var exCameras = Cameras("Ex", excavator);
		(gp.ExCamera1, gp.ExCamera2, gp.ExCamera3) = (exCameras[0], exCameras[1], exCameras[2]);
		var truckCameras = Cameras("Truck", truck);
		(gp.TruckCamera1, gp.TruckCamera2, gp.TruckCamera3) = (truckCameras[0], truckCameras[1], truckCameras[2]);
		var towCameras = Cameras("TowTruck", towTruck);
		(gp.towTruckCamra1, gp.towTruckCamra2, gp.towTruckCamra3) = (towCameras[0], towCameras[1], towCameras[2]);
		gp.cam = Obj("Camera");

		gp.DirtArea = Obj("DirtArea", null, "dirt");
		gp.DirtArea.AddComponent<Collider>();
		gp.ExitPoint = Obj("ExitPoint");
		gp.ExitPoint.AddComponent<Collider>();
		gp.ExitPoint.AddComponent<ExitPointCollsion>().gPController = gp;
		gp.ArrowHandler = Obj("Arrow").AddComponent<ArrowController>();
		gp.ArrowHandler.GamePlay = gp;
		gp.Arrow = gp.ArrowHandler.gameObject;
		gp.arrows = new[] { Obj("DirtArrow") };
		var destinationPoint = Obj("DestinationPoint").AddComponent<DestinationPoint>();
		destinationPoint.gameObject.AddComponent<Collider>();
		destinationPoint.Dialogue = Hidden("DestinationDialogue");
		Obj("ModeSwitchHelpTrigger").AddComponent<HelpColider>().gpController = gp;
		Obj("ModeSwitchHelpTrigger1").AddComponent<HelpColider1>().gpController = gp;

		// Each name must match a public field of GamePlayController. For a name that does not,
		// GetField returns null and SetValue throws. Each field gets a plain, active object with
		// the same name.
		foreach (var name in new[] { "helpBTN", "closeBTN", "blackout", "LoadDirButton", "Loader", "Unloader", "controllBTN", "driveBTN", "Loading", "TruckGearBox", "DriveGearBox", "joystickControls", "PauseController", "GameCompleteController", "GameOverController", "TimesUpController", "ObjectiveController", "Dialog", "GameCompleteText" })
			typeof(GamePlayController).GetField(name).SetValue(gp, Obj(name));
		// Added after the loop because Program reads this object's Text component for the
		// completion message.
		gp.GameCompleteText.AddComponent<Text>();
		gp.ObjectiveText = Obj("ObjectiveText").AddComponent<Text>();
		// Both fields point to one button. Program reads the Text on its child 0 and turns the
		// newlines in it into spaces.
		gp.ExcavatorModeSwitch = gp.swithBTN = Obj("ModeSwitchButton");
		Obj("Label", gp.ExcavatorModeSwitch).AddComponent<Text>().text = "Lock\n&\nController Mode";
		gp.ExcavatorTruckSlider = Obj("TipperSlider").AddComponent<Slider>();
		gp.ExcavatorArmSlider = Obj("ArmSlider").AddComponent<Slider>();
		gp.ExcavatorFullArmSlider = Obj("FullArmSlider").AddComponent<Slider>();
		gp.ExcavatorTruckLIVER = Obj("TipperLever").transform;
		gp.MaxExcavatorTruckAngle = 45f;

		gp.GameTime = Obj("Timer").AddComponent<Timer>();
		gp.GameTime.displayText = Obj("TimerText").AddComponent<Text>();
		gp.GameTime.timeText = Obj("ClockText").AddComponent<Text>();

		gp.helpController = Obj("HelpController").AddComponent<HelpController>();
		gp.helpControllerObject = gp.helpController.gameObject;
		gp.helpController.gPController = gp;
		// The help panels are children of the help controller's object. Deactivating that object
		// hides all of them in the hierarchy, even though each one stays activeSelf.
		gp.helpController.RaceHelp = Obj("RaceHelp", gp.helpControllerObject);
		gp.helpController.ExcavatorModeSwitchHelp = Obj("ExcavatorModeSwitchHelp", gp.helpControllerObject);
		gp.helpController.ExGearBoxHelp = Obj("ExGearBoxHelp", gp.helpControllerObject);
		gp.helpController.TruckGearBoxHelp = Obj("TruckGearBoxHelp", gp.helpControllerObject);
		gp.helpController.AboutDirtHelp = Obj("AboutDirtHelp", gp.helpControllerObject);

		// Levels 1 and 2 load the dump truck, level 3 is dig-only, levels 4 to 10 use the tow truck.
		gp.Levels = Enumerable.Range(0, 10).Select(i =>
		{
			var level = Obj("Level" + (i + 1));
			var info = level.AddComponent<LevelInfo>();
			info.gPController = gp;
			info.JustDiging = i == 2;
			var origin = new Vector3(i * 100f, 0f, 0f);
			GameObject Marker(string name, Vector3 offset)
			{
				var marker = Obj(name, level);
				marker.transform.position = origin + offset;
				return marker;
			}
			info.ExcavatorInfo = Marker("ExcavatorInfo", Vector3.zero);
			info.TruckInfo = Marker("TruckInfo", new Vector3(10f, 0f, 0f));
			info.DirtAreaInfo = Marker("DirtAreaInfo", new Vector3(0f, 0f, 8f));
			info.ExitPointInfo = Marker("ExitPointInfo", new Vector3(10f, 0f, 80f));
			info.AnimPosition = Marker("AnimPosition", new Vector3(-10f, 0f, 0f));
			info.Dummy = Marker("Dummy", new Vector3(-10f, 0f, 40f));
			info.Destination = Marker("Destination", new Vector3(-10f, 0f, 80f));
			info.LevelObjectiveText = Obj("Objective", level).AddComponent<Text>();
			// i < 2 covers levels 1 and 2, and i == 2 is level 3, the one flagged JustDiging
			// above.
			info.LevelObjectiveText.text = i < 2 ? "Dig 2 loads of dirt into the dump truck and tip them at the exit."
				: i == 2 ? "Dig 2 loads of dirt into the dump truck." : "Tow the car to its destination.";
			return level;
		}).ToArray();
	}
}
