/*
 * Moves dirt from a scooping object into a truck in two trigger phases and counts the remaining
 * loads. Tilting into dirt fills the hand and arms a drop. Tilting over the truck empties the hand
 * into the truck dirt and decrements the level's dig count. It then schedules a control shift, a
 * digging-only callback or a message showing the loads left.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

	[Serializable]
	public class DirtCollisionDetection : MonoBehaviour
	{
		public GamePlayController gPController;

		public bool isDirtDroped;

		public GameObject truckBackSideGlow;

		public int num;

		public DirtCollisionDetection()
		{
			// Starting as already dropped blocks any unload into the truck before the first scoop.
			isDirtDroped = true;
			num = 2;
		}

		public virtual void Start()
		{
			truckBackSideGlow = GameObject.FindGameObjectWithTag("truck").transform.GetChild(0).gameObject;
			truckBackSideGlow.SetActive(false);
		}

		public virtual void Update()
		{
		}

		public virtual void OnTriggerEnter(Collider other)
		{
		}

		public virtual void OnTriggerStay(Collider other)
		{
			if (other.tag == "dirt")
			{
				// A local X angle between 55 and 90 degrees counts as a scoop. Requiring the hand
				// dirt to be hidden stops a new scoop on every physics step while loaded.
				if (gameObject.transform.localEulerAngles.x > 55 && gameObject.transform.localEulerAngles.x < 90 && !gPController.ExHandDirt.activeSelf)
				{
					num--;
					truckBackSideGlow.SetActive(true);
					isDirtDroped = false;
					gPController.ExHandDirt.SetActive(true);
					// Each scoop shrinks the pile, so a 1.2, 1.4, 1.2 scale becomes 1, 1, 1.
					other.transform.localScale = new Vector3(other.transform.localScale.x / 1.2f, other.transform.localScale.y / 1.4f, other.transform.localScale.z / 1.2f);
				}
			}
			if (other.tag == "truck")
			{
				if (isDirtDroped)
				{
					return;
				}
				// Only angles below 10 or above 280 degrees pass. That range wraps through 0, so
				// unloading needs the object near its zero angle.
				if (gameObject.transform.localEulerAngles.x >= 10 && gameObject.transform.localEulerAngles.x <= 280)
				{
					return;
				}
				if (gPController.ExHandDirt.activeSelf)
				{
					isDirtDroped = true;
					if (!gPController.TruckDirt.activeSelf)
					{
						gPController.TruckDirt.SetActive(true);
					}
					else
					{
						gPController.TruckDirt.transform.localScale = new Vector3(gPController.TruckDirt.transform.localScale.x * 1.3f, gPController.TruckDirt.transform.localScale.y * 1.3f, gPController.TruckDirt.transform.localScale.z * 1.3f);
					}
					gPController.ExHandDirt.SetActive(false);
					truckBackSideGlow.SetActive(false);
					gPController.currentlevelStatus.NOOFDIGING = gPController.currentlevelStatus.NOOFDIGING - 1;
					// Completion needs the count at or below zero and a level that is not in
					// digging-only mode.
					if (gPController.currentlevelStatus.NOOFDIGING <= 0 && !gPController.currentlevelStatus.JustDiging)
					{
						Invoke("ControlShift", 2f);
					}
					else
					{
						if (gPController.currentlevelStatus.JustDiging)
						{
							gPController.JustDigging();
						}
						else
						{
							Invoke("InComplete", 1f);
						}
					}
				}
			}
		}

		public virtual void OnTriggerExit(Collider other)
		{
		}

		public virtual void InComplete()
		{
			gPController.GameCompleteText.SetActive(true);
			if (gPController.currentlevelStatus.NOOFDIGING != 0)
			{
				gPController.GameCompleteText.GetComponent<Text>().text = " Load " + gPController.currentlevelStatus.NOOFDIGING.ToString() + " More Time";
			}
			Invoke("TaskTextEnd", 3f);
		}

		public virtual void TaskTextEnd()
		{
			gPController.GameCompleteText.SetActive(false);
		}

		public virtual void ControlShift()
		{
			gPController.controlShiftOnTruck();
		}

		public virtual void HelpDirt()
		{
			gPController.ShowHelpForAboutDirt();
		}
	}
