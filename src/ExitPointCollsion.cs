/*
 * Unloads the dirt truck when a truck collider stays in this trigger while the controller's truck
 * slider is above 0.6. It then deactivates itself, so the unload fires once per activation.
 */
using System;
using UnityEngine;

	[Serializable]
	public class ExitPointCollsion : MonoBehaviour
	{
		public GamePlayController gPController;

		public virtual void Start()
		{
		}

		public virtual void Update()
		{
		}

		public virtual void OnTriggerEnter(Collider other)
		{
			Debug.Log("OnTriggerEnter ...");
		}

		public virtual void OnTriggerStay(Collider other)
		{
			if (other.tag == "truck" || other.tag == "truckFront")
			{
				if (gPController.ExcavatorTruckSlider.value > 0.6f)
				{
					gPController.dirtTruckUnload();
					gameObject.SetActive(false);
				}
			}
			Debug.Log("OnTriggerStay ...");
			Debug.Log("OnTriggerStay ...");
		}

		public virtual void OnTriggerExit(Collider other)
		{
			Debug.Log("OnTriggerExit ...");
		}
	}
