/*
 * Covers the level flow of GamePlayController: start placement, help and objective timing, mode
 * switches, digging into the truck, tipping at the exit, the timer, pause and navigation, and
 * progress kept in PlayerPrefs. Each test opens a level through Game.Level, which reinstalls and
 * sets levelNo, ShowHelp and levelLockFrom before loading. It then advances simulated time and
 * asserts on active flags, texts, transforms and stored keys. Game.Message gives the completion
 * text, or null while that text is hidden.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void LevelStart_PlacesVehiclesAtMarkersWithTimeAndObjective()
	{
		var gp = Game.Level(1);
		var info = gp.currentlevelStatus;
		// The level number selects an entry of Levels and deactivates the others. That entry's
		// marker objects give the positions of the excavator, truck, dirt area and exit.
		Assert.Same(gp.Levels[1], info.gameObject);
		Assert.False(gp.Levels[0].activeSelf);
		Assert.Equal(info.ExcavatorInfo.transform.position, gp.Excavator.transform.position);
		Assert.Equal(info.TruckInfo.transform.position, gp.DirtTruck.transform.position);
		Assert.Equal(info.DirtAreaInfo.transform.position, gp.DirtArea.transform.position);
		Assert.Equal(info.ExitPointInfo.transform.position, gp.ExitPoint.transform.position);
		// The level time starts at 300 s, allowing up to 0.1 s already counted down during the
		// loading frame.
		Assert.InRange(gp.GameTime.SetTime, 299.9f, 300f);
		Assert.Equal(info.LevelObjectiveText.text, gp.ObjectiveText.text);

		// The help was seen: the objective shows after 2 s and hides 4 s later.
		Engine.Run(1.9f);
		Assert.False(gp.ObjectiveController.activeSelf);
		Engine.Run(0.2f);
		// While the objective dialog shows, the help button is hidden; it comes back when the
		// dialog closes.
		Assert.True(gp.ObjectiveController.activeSelf && gp.Dialog.activeSelf && !gp.helpBTN.activeSelf);
		Engine.Run(4f);
		Assert.True(!gp.Dialog.activeSelf && gp.helpBTN.activeSelf);
	}

	[Fact]
	public void LevelStart_FirstPlayShowsRaceHelpAndDismissingItStartsObjective()
	{
		// With ShowHelp 0, the race help appears between 3.9 and 4.1 s and holds the objective
		// back. Dismissing it starts the same 2 s objective delay.
		var gp = Game.Level(0, showHelp: 0);
		Engine.Run(3.9f);
		Assert.False(gp.helpController.RaceHelp.activeSelf);
		Engine.Run(0.2f);
		Assert.True(gp.helpController.RaceHelp.activeSelf);
		Assert.False(gp.ObjectiveController.activeSelf);
		gp.helpController.RaceButton();
		Assert.False(gp.helpController.RaceHelp.activeSelf);
		Engine.Run(2.1f);
		Assert.True(gp.ObjectiveController.activeSelf);
	}

	[Fact]
	public void LevelStart_TowLevelsUseNewTruckAndTowCameras()
	{
		// Tow levels (index 3 here) place newTruck at the truck marker and reuse the tow cameras
		// as excavator cameras 1 and 3. They also hide the switch and camera buttons.
		var gp = Game.Level(3);
		Assert.Equal(gp.currentlevelStatus.TruckInfo.transform.position, gp.newTruck.transform.position);
		Assert.Same(gp.towTruckCamra1, gp.ExCamera1);
		Assert.Same(gp.towTruckCamra3, gp.ExCamera3);
		Assert.False(gp.swithBTN.activeSelf || gp.cam.activeSelf);
	}

	[Fact]
	public void ModeSwitch_ControlAndDriveModesWithJoystickHelpOncePerInstall()
	{
		var gp = Game.Level(0);
		// The first child text of the mode button shows the current mode name.
		var label = gp.ExcavatorModeSwitch.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();
		// The first switch enters drive mode: both rigidbodies freeze rotation, the joystick
		// replaces the gearbox, and the gearbox help appears after a delay.
		gp.ExcavatorMAndDriveMSwitch();
		Assert.True(gp.driveBTN.activeSelf && !gp.controllBTN.activeSelf);
		Assert.True(gp.Excavator.rigidbody.freezeRotation && gp.DirtTruck.rigidbody.freezeRotation);
		Assert.True(gp.joystickControls.activeSelf && !gp.DriveGearBox.activeSelf);
		Assert.Equal("Drive Mode", label.text);
		Engine.Run(1.1f);
		Assert.True(gp.helpController.ExGearBoxHelp.activeSelf);
		gp.helpController.ExGearBoxButton();

		// Switching back frees the excavator's rotation and brings back the gearbox.
		gp.ExcavatorMAndDriveMSwitch();
		Assert.True(gp.controllBTN.activeSelf && !gp.Excavator.rigidbody.freezeRotation);
		Assert.True(!gp.joystickControls.activeSelf && gp.DriveGearBox.activeSelf);
		Assert.Equal("Lock\n&\nController Mode", label.text);

		// Reloading without Game.Install keeps PlayerPrefs, so the dismissed gearbox help does not
		// return. It is shown once per install.
		Game.Load("GamePlay");
		Game.Find<GamePlayController>("GamePlayController").ExcavatorMAndDriveMSwitch();
		Engine.Run(1.1f);
		Assert.False(Game.Find<HelpController>("HelpController").ExGearBoxHelp.activeSelf);
	}

	[Fact]
	public void ModeSwitch_TruckControlModeShowsGearboxWithItsHelpOnce()
	{
		var gp = Game.Level(0);
		// With the truck drive flag set, ControllerHandler(true) shows only the truck gearbox. Its
		// help shows once, so turning control off and on again does not repeat it.
		gp.isTruckDriveModeEnabled = true;
		gp.ControllerHandler(true);
		Assert.True(gp.TruckGearBox.activeSelf && !gp.DriveGearBox.activeSelf && !gp.joystickControls.activeSelf);
		Engine.Run(1.1f);
		Assert.True(gp.helpController.TruckGearBoxHelp.activeSelf);
		gp.helpController.TruckGearBoxButton();
		gp.ControllerHandler(false);
		gp.ControllerHandler(true);
		Engine.Run(1.1f);
		Assert.False(gp.helpController.TruckGearBoxHelp.activeSelf);
	}

	[Fact]
	public void Digging_ScoopsAtScoopAngleWithEmptyBucketAndUnloadsNearLevelOverTruck()
	{
		var gp = Game.Level(0);
		var bucket = Engine.Find("Bucket");
		var digging = bucket.GetComponent<DirtCollisionDetection>();
		var dirt = gp.DirtArea.GetComponent<Collider>();
		var truck = gp.DirtTruck.GetComponent<Collider>();
		// At 40 degrees the bucket neither scoops nor unloads.
		bucket.transform.localEulerAngles = new Vector3(40f, 0f, 0f);
		digging.OnTriggerStay(dirt);
		digging.OnTriggerStay(truck);
		Assert.False(gp.ExHandDirt.activeSelf || gp.TruckDirt.activeSelf);

		// At 70 degrees it scoops, but the second stay in the dirt is ignored because the bucket
		// is already full. The pile is divided only once: x and z by 1.2 and y by 1.4.
		bucket.transform.localEulerAngles = new Vector3(70f, 0f, 0f);
		digging.OnTriggerStay(dirt);
		digging.OnTriggerStay(dirt);
		Assert.True(gp.ExHandDirt.activeSelf && digging.truckBackSideGlow.activeSelf);
		Assert.Equal(new Vector3(1f / 1.2f, 1f / 1.4f, 1f / 1.2f), gp.DirtArea.transform.localScale);
		// A full bucket held at the scoop angle does not unload over the truck.
		digging.OnTriggerStay(truck);
		Assert.False(gp.TruckDirt.activeSelf);

		// At 300 degrees (−60) the bucket unloads: truck dirt shows, hand dirt and the glow hide,
		// and NOOFDIGING drops to 1.
		bucket.transform.localEulerAngles = new Vector3(300f, 0f, 0f);
		digging.OnTriggerStay(truck);
		Assert.True(gp.TruckDirt.activeSelf && !gp.ExHandDirt.activeSelf && !digging.truckBackSideGlow.activeSelf);
		Assert.Equal(1, gp.currentlevelStatus.NOOFDIGING);
		// The remaining-loads message, with its leading space, appears after about a second and is
		// gone three seconds later.
		Engine.Run(1.1f);
		Assert.Equal(" Load 1 More Time", Game.Message(gp));
		Engine.Run(3f);
		Assert.Null(Game.Message(gp));
	}

	[Fact]
	public void Digging_LastLoadPassesControlToTheTruck()
	{
		var gp = Game.Level(0);
		// With NOOFDIGING at 1, a single scoop finishes loading. After a blackout, the excavator
		// is deactivated and control passes to the truck.
		gp.ExcavatorMAndDriveMSwitch();
		gp.currentlevelStatus.NOOFDIGING = 1;
		Game.ScoopIntoTruck(gp);
		Engine.Run(2.1f);
		Assert.True(gp.blackout.activeSelf);
		while (gp.Excavator.activeSelf) Engine.Frame();
		Assert.Equal(Engine.Find("TruckCameraSpot").transform.position, gp.MainCamera.transform.position);
		// camPivot uses Unity's object truth test, so a false value means it was destroyed or is
		// null.
		Assert.False(gp.camPivot || gp.arrows[0].activeSelf || gp.blackout.activeSelf);
		Assert.Same(gp.ExitPoint.transform, gp.ArrowHandler.Target);
		Assert.True(gp.isDriveModeEnabled && gp.isTruckDriveModeEnabled && gp.controllBTN.activeSelf);
		Assert.True(gp.DirtTruck.GetComponent<CarControl>().enabled && !gp.Excavator.GetComponent<CarControl>().enabled);
		// The follow target moves to the truck pivot one frame after the handover.
		Engine.Frame();
		Assert.Same(Engine.Find("TruckCameraPivot").transform, gp.mSmoothFollow.target);
	}

	[Fact]
	public void Digging_DigOnlyLevelCompletesThroughJustDigging()
	{
		// Level 2 is dig-only: two loads finish it without any driving. With lockFrom 3,
		// completing it raises the stored levelLockFrom to 4.
		var gp = Game.Level(2, lockFrom: 3);
		Game.ScoopIntoTruck(gp);
		Engine.Run(1.1f);
		Assert.Equal(" Load 1 More Time", Game.Message(gp));
		Game.ScoopIntoTruck(gp);
		Engine.Run(1.1f);
		Assert.Equal("Well Done", Game.Message(gp));
		Engine.Run(1f);
		Assert.True(gp.GameCompleteController.activeSelf && gp.Excavator.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("levelLockFrom"));
	}

	[Fact]
	public void Tipping_TipperFollowsSliderOnlyInControlMode()
	{
		var gp = Game.Level(0);
		// Outside control mode, the slider leaves the tipper flat. In control mode, 0.5 tilts it
		// to 22.5 degrees, and moving the slider from 0.5 to 1 takes the lever's y scale from 0 to
		// −1.
		gp.ExcavatorTruckSlider.value = 0.5f;
		Engine.Frame();
		Assert.Equal(0f, gp.ExcavatorTruck.transform.eulerAngles.x);
		gp.ExcavatorMAndDriveMSwitch();
		Engine.Frame();
		Assert.Equal(22.5f, gp.ExcavatorTruck.transform.eulerAngles.x, 2);
		Assert.Equal(0f, gp.ExcavatorTruckLIVER.localScale.y);
		gp.ExcavatorTruckSlider.value = 1f;
		Engine.Frame();
		Assert.Equal(-1f, gp.ExcavatorTruckLIVER.localScale.y);
	}

	[Fact]
	public void Tipping_AtExitPastPointSixWithAllLoadsWins()
	{
		// On the last level (index 9) with no loads left, a slider value of 0.6 at the exit does
		// not win but 0.7 does. The exit then hides itself, time scale drops to 1E-05, and
		// levelLockFrom stays 10.
		var gp = Game.Level(9, lockFrom: 10);
		var exit = gp.ExitPoint.GetComponent<ExitPointCollsion>();
		gp.currentlevelStatus.NOOFDIGING = 0;
		gp.ExcavatorTruckSlider.value = 0.6f;
		exit.OnTriggerStay(Game.Collider("TruckFront"));
		Engine.Run(1.1f);
		Assert.Null(Game.Message(gp));
		gp.ExcavatorTruckSlider.value = 0.7f;
		exit.OnTriggerStay(Game.Collider("TruckFront"));
		Assert.False(gp.ExitPoint.activeSelf);
		Engine.Run(1.1f);
		Assert.Equal("Well Done", Game.Message(gp));
		Engine.Run(1f);
		Assert.True(gp.GameCompleteController.activeSelf);
		Assert.Equal(1E-05f, Time.timeScale);
		Assert.Equal(10, PlayerPrefs.GetInt("levelLockFrom"));
	}

	[Fact]
	public void GameCompletedDone_UnlocksOnlyAfterTheLastOpenLevel()
	{
		// Finishing level 0 while level 3 is the first locked one leaves the key alone. Only
		// finishing level 2, the last open one, raises it to 4.
		var gp = Game.Level(0, lockFrom: 3);
		gp.GameCompletedDone();
		Assert.Equal(3, PlayerPrefs.GetInt("levelLockFrom"));
		GameConstants.LevelNo = 2;
		gp.GameCompletedDone();
		Assert.Equal(4, PlayerPrefs.GetInt("levelLockFrom"));
	}

	[Fact]
	public void Tipping_AtExitWithLoadsMissingFails()
	{
		// Tipping at the exit with two loads still missing first shows the remaining count. Level
		// Failed follows about six seconds later and the game-over screen three seconds after
		// that, with progress unchanged.
		var gp = Game.Level(0);
		gp.ExcavatorTruckSlider.value = 0.7f;
		gp.ExitPoint.GetComponent<ExitPointCollsion>().OnTriggerStay(gp.DirtTruck.GetComponent<Collider>());
		Engine.Run(1.1f);
		Assert.Equal(" Load 2 More Time", Game.Message(gp));
		Engine.Run(6f);
		Assert.Equal("Level Failed", Game.Message(gp));
		Engine.Run(3f);
		Assert.True(gp.GameOverController.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("levelLockFrom"));
	}

	[Fact]
	public void Tipping_PastPointEightBeforeTheExitFails()
	{
		// Tipping past 0.8 while carrying dirt before the exit spills it, fails the level and
		// requests the failure interstitial.
		var gp = Game.Level(0);
		gp.ExcavatorMAndDriveMSwitch();
		gp.TruckDirt.SetActive(true);
		gp.ExcavatorTruckSlider.value = 0.9f;
		Engine.Frame();
		Assert.True(!gp.TruckDirt.activeSelf && gp.TruckUnloadDirt.activeSelf);
		Engine.Run(1.1f);
		Assert.Equal("Level Failed", Game.Message(gp));
		Assert.Equal("ShowGameFaillScreenAddNonStatic", Game.Find<AdNetworkPlugin>("ADInterstitial").LastAd);
	}

	[Fact]
	public void Timer_CountsDownAndTimesUpOnce()
	{
		var gp = Game.Level(0);
		// 75.5 s shows as "01 : 15" because the fraction is dropped before splitting into minutes
		// and seconds; 65.5 gives "01 : 05", with seconds zero-padded.
		gp.GameTime.SetTime = 75.5f;
		Engine.Frame();
		Assert.Equal("01 : 15", gp.GameTime.displayText.text);
		gp.GameTime.SetTime = 65.5f;
		Engine.Frame();
		Assert.Equal("01 : 05", gp.GameTime.displayText.text);
		Assert.Matches(@"^\d+:\d+:\d+$", gp.GameTime.timeText.text);
		// Near zero the time runs out, and the log must hold "Time's Up" exactly once, so it is
		// not repeated on later frames.
		gp.GameTime.SetTime = 0.01f;
		Engine.Run(0.1f);
		Assert.Equal("Time's Up", Game.Message(gp));
		Engine.Run(3.1f);
		Assert.True(gp.TimesUpController.activeSelf);
		Assert.Single(Engine.Log, "Time's Up");
	}

	[Fact]
	public void PauseResumeAndRestart()
	{
		// Pause sets the time scale to 1E-05, not 0. Resume and restart both put it back to 1, and
		// restart reloads the scene at the same level number.
		var gp = Game.Level(4);
		gp.PauseClick();
		Assert.True(gp.PauseController.activeSelf);
		Assert.Equal(1E-05f, Time.timeScale);
		gp.ResumeClick();
		Assert.False(gp.PauseController.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		gp.PauseClick();
		gp.RestartClick();
		Assert.Equal(1f, Time.timeScale);
		Engine.Frame();
		Assert.NotSame(gp, Game.Find<GamePlayController>("GamePlayController"));
		Assert.Equal(4, GameConstants.LevelNo);
	}

	[Fact]
	public void NextStopsAtTheLastLevelAndHomeLoadsMainMenu()
	{
		// Next from level 8 stores 9; from level 9, the last, it does not advance.
		var gp = Game.Level(8);
		gp.NextClick();
		Engine.Frame();
		Assert.Equal(9, PlayerPrefs.GetInt("levelNo"));
		gp = Game.Find<GamePlayController>("GamePlayController");
		gp.NextClick();
		Assert.Equal(9, PlayerPrefs.GetInt("levelNo"));
		// Home requests the back-to-menu interstitial, and MainMenu loads on the next frame.
		gp.HomeClick();
		Assert.Equal("ShowBackToMainMenuScreenAddNonStatic", Game.Find<AdNetworkPlugin>("ADInterstitial").LastAd);
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LoadAndUnloadAnimationsIgnorePressesUntilDone()
	{
		// A second LoadDirt during the load is ignored, and the timer keeps counting from the
		// first press. DirLoad is held for 10 s, after which the loader hides and the truck's
		// CarControl is enabled; the unload holds EmptyTruck for 12 s.
		var gp = Game.Level(0);
		var loader = gp.ExcavatorBody.GetComponent<Animator>();
		gp.LoadDirt();
		Engine.Run(5f);
		gp.LoadDirt();
		Assert.InRange(gp.time, 4.9f, 5.1f);
		Engine.Run(4.9f);
		Assert.True(loader.GetBool("DirLoad"));
		Engine.Run(0.2f);
		Assert.False(loader.GetBool("DirLoad") || gp.LoadDirButton.activeSelf || gp.Loader.activeSelf);
		Assert.True(gp.Unloader.activeSelf && gp.DirtTruck.GetComponent<CarControl>().enabled);

		var unloader = gp.DumTruckBody.GetComponent<Animator>();
		gp.UnloadDumbTruck();
		Engine.Run(11.9f);
		Assert.True(unloader.GetBool("EmptyTruck"));
		Engine.Run(0.2f);
		Assert.False(unloader.GetBool("EmptyTruck") || gp.Unloader.activeSelf);
	}

	[Fact]
	public void AnimHandler_PutsTheStoppedTowTruckAtAnimPosition()
	{
		// AnimHandler reactivates the tow truck and the main camera, puts the stopped truck at
		// AnimPosition and makes the camera follow it.
		var gp = Game.Level(3);
		gp.newTruck.rigidbody.velocity = new Vector3(3f, 0f, 0f);
		gp.MainCamera.active = false;
		gp.AnimHandler();
		Assert.True(gp.newTruck.activeSelf && gp.MainCamera.active);
		Assert.Equal(gp.currentlevelStatus.AnimPosition.transform.position, gp.newTruck.transform.position);
		Assert.Equal(Vector3.zero, gp.newTruck.rigidbody.velocity);
		Assert.Same(gp.newTruck.transform, gp.mSmoothFollow.target);
	}
}
