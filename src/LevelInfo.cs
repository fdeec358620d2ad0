/*
 * Holds one level's Inspector settings: the NOOFDIGING count the controller's result checks read,
 * the timer length, marker objects whose poses the controller copies, and the objective text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LevelInfo : MonoBehaviour
{
	public int NOOFDIGING;

	public bool JustDiging;

	public float LevelTime;

	public GameObject ExcavatorInfo;

	public GameObject TruckInfo;

	public GameObject DirtAreaInfo;

	public GameObject ExitPointInfo;

	public Text LevelObjectiveText;

	public GameObject AnimPosition;

	public GameObject Dummy;

	public GameObject Destination;

	public GamePlayController gPController;

	/// <summary>
	/// Defaults of 2 and 300 seconds apply unless the Inspector overrides them.
	/// </summary>
	public LevelInfo()
	{
		NOOFDIGING = 2;
		LevelTime = 300f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Receives GamePlayController's message after the first mode switch.
	/// </summary>
	public virtual void enableJoystickControlHelp()
	{
		gPController.ShowHelpForExGearBox();
	}
}
