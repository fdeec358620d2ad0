/*
 * Plays level 1 from a fresh install as a scripted player. It wipes the saved ints, loads the main
 * menu, clicks through the selection screen into level 1, digs two loads into the truck and then
 * tips them at the exit. Each action is a direct call to a script's handler or a direct change to
 * a transform or slider. Engine.Run between the actions lets the frame loop load the pending scene
 * and run Awake, Start, Update and any due invokes before the next check is printed.
 */
using System;
using UnityEngine;

/// <summary>
/// The game's start: does the engine's part (scenes, frames) and a player's (clicks, triggers), and
/// plays level 1 from a fresh install. The game's own log is printed as it goes.
/// </summary>
public static class Program
{
	static void Step(string what) => Console.WriteLine("\n== " + what);

	/// <summary>
	/// Looks the object up by name in the current scene and returns its first component of type T.
	/// If no object has that name, Engine.Find gives null and this call throws, so the scene has to
	/// be loaded by a Run first.
	/// </summary>
	static T Find<T>(string name) where T : Component => Engine.Find(name).GetComponent<T>();

	public static void Main()
	{
		Scenes.Register();
		Play();
		// Read after Play returns, so this shows whatever the run left in PlayerPrefs. GetInt
		// gives 0 for a key that was never set.
		Step($"Saved progress: levelNo {PlayerPrefs.GetInt("levelNo")}, levelLockFrom {PlayerPrefs.GetInt("levelLockFrom")}");
	}

	/// <summary>Plays level 1 through to "Well Done" on a fresh install.</summary>
	public static void Play()
	{
		PlayerPrefs.DeleteAll();
		Step("First launch: main menu");
		// LoadLevel only records the name. The main menu is built during the first frame of the
		// Run below, and the Find calls that follow depend on it being there.
		Application.LoadLevel("MainMenu");
		Engine.Run(1f);
		Console.WriteLine("FirstTime " + PlayerPrefs.GetInt("FirstTime") + ", ShowHelp " + PlayerPrefs.GetInt("ShowHelp"));
		Step("Play");
		Find<MainMenuUI>("MainMenuUI").PlayClick();
		Engine.Run(1f);
		var selection = Find<SelectionUI>("SelectionUI");
		Step("Level 2 is locked");
		selection.LevelBPressed(1);
		Console.WriteLine("lock dialog shown: " + selection.LockDialog.activeSelf);
		selection.OkUnlockDialog();
		Console.WriteLine("lock dialog shown after OK: " + selection.LockDialog.activeSelf);
		Step("Level 1");
		selection.LevelBPressed(0);
		Engine.Run(5f);
		var gp = Find<GamePlayController>("GamePlayController");
		Console.WriteLine("objective: " + gp.ObjectiveText.text + "; race help shown: " + gp.helpController.RaceHelp.activeSelf);
		gp.helpController.RaceButton();
		Engine.Run(3f);
		Console.WriteLine("objective dialog shown: " + gp.Dialog.activeSelf);
		Step("Switch to control mode");
		gp.ExcavatorMAndDriveMSwitch();
		Engine.Run(2f);
		Console.WriteLine("mode button: " + gp.ExcavatorModeSwitch.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text.Replace("\n", " ")
			+ "; excavator controls help shown: " + gp.helpController.ExGearBoxHelp.activeSelf);
		gp.helpController.ExGearBoxButton();
		var bucket = Engine.Find("Bucket");
		var digging = bucket.GetComponent<DirtCollisionDetection>();
		// Each pass scoops at the dirt area and then empties over the truck. The frame loop has no
		// physics, so contact is made by calling the bucket's trigger handler directly with the
		// other object's collider, and frames run after each call.
		for (var load = 1; load <= 2; load++)
		{
			Step("Scoop " + load + " into the truck");
			bucket.transform.localEulerAngles = new Vector3(70f, 0f, 0f);
			digging.OnTriggerStay(gp.DirtArea.GetComponent<Collider>());
			Engine.Run(0.5f);
			bucket.transform.localEulerAngles = new Vector3(5f, 0f, 0f);
			digging.OnTriggerStay(gp.DirtTruck.GetComponent<Collider>());
			Engine.Run(1.5f);
			Console.WriteLine("loads left: " + gp.currentlevelStatus.NOOFDIGING + "; message: " + (gp.GameCompleteText.activeSelf ? gp.GameCompleteText.GetComponent<UnityEngine.UI.Text>().text : "none"));
			Engine.Run(2.5f);
		}
		Console.WriteLine("excavator active: " + gp.Excavator.activeSelf + "; arrow points at: " + gp.ArrowHandler.Target.name);
		Step("Drive the truck to the exit, switch to control mode and raise the tipper");
		// The truck is moved straight onto the exit point instead of being driven there. The
		// exit's trigger is then called by hand after the tipper slider has been raised to 0.7.
		gp.DirtTruck.transform.position = gp.ExitPoint.transform.position;
		gp.ExcavatorMAndDriveMSwitch();
		gp.ExcavatorTruckSlider.value = 0.7f;
		Engine.Run(1f);
		gp.helpController.TruckGearBoxButton();
		gp.ExitPoint.GetComponent<ExitPointCollsion>().OnTriggerStay(gp.DirtTruck.GetComponent<Collider>());
		Engine.Run(1.5f);
		Console.WriteLine("message: " + gp.GameCompleteText.GetComponent<UnityEngine.UI.Text>().text);
		Engine.Run(1.5f);
		Console.WriteLine("result panel shown: " + gp.GameCompleteController.activeSelf);
	}
}
