using UnityEngine;
using Xunit;

// The engine stand-in holds static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Fresh installs and scenes built by the example's builders.</summary>
static class Game
{
	public static void Install()
	{
		Scenes.Register();
		Engine.Reset();
		PlayerPrefs.DeleteAll();
	}

	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	public static T Find<T>(string name) where T : Component => Engine.Find(name).GetComponent<T>();

	public static Collider Collider(string name) => Engine.Find(name).GetComponent<Collider>();

	/// <summary>Opens a level (0-based) with the race help already seen unless showHelp is 0.</summary>
	public static GamePlayController Level(int levelNo, int showHelp = 1, int lockFrom = 1)
	{
		Install();
		PlayerPrefs.SetInt("levelNo", levelNo);
		PlayerPrefs.SetInt("ShowHelp", showHelp);
		PlayerPrefs.SetInt("levelLockFrom", lockFrom);
		Load("GamePlay");
		return Find<GamePlayController>("GamePlayController");
	}

	public static string Message(GamePlayController gp) =>
		gp.GameCompleteText.activeSelf ? gp.GameCompleteText.GetComponent<UnityEngine.UI.Text>().text : null;

	/// <summary>One scoop from the dirt pile and one unload over the truck, as the bucket's trigger would.</summary>
	public static void ScoopIntoTruck(GamePlayController gp)
	{
		var bucket = Engine.Find("Bucket");
		var digging = bucket.GetComponent<DirtCollisionDetection>();
		bucket.transform.localEulerAngles = new Vector3(70f, 0f, 0f);
		digging.OnTriggerStay(gp.DirtArea.GetComponent<Collider>());
		bucket.transform.localEulerAngles = new Vector3(350f, 0f, 0f);
		digging.OnTriggerStay(gp.DirtTruck.GetComponent<Collider>());
	}
}
