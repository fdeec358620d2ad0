/*
 * Shows a dialogue once the player's body has stayed inside this trigger at low speed.
 * OnTriggerStay adds time while the player car's forward speed is below 1. Update collects once
 * that time passes two seconds. Leaving the trigger hides the dialogue and re-arms the point.
 */
using System;
using UnityEngine;

	[Serializable]
	public class DestinationPoint : MonoBehaviour
	{
		public DestinationPointType type;

		public CarControl car;

		public GameObject Dialogue;

		public float ZeroSpeedTime;

		public bool Reached;

		public virtual void Start()
		{
			GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
			car = playerObj.GetComponent<CarControl>();
			ZeroSpeedTime = 0;
		}

		public virtual void Update()
		{
			if (Reached)
			{
				return;
			}
			// This needs more than 2 seconds of continuous low speed. A forward speed of 1 or more
			// resets the timer in OnTriggerStay.
			if (ZeroSpeedTime > 2)
			{
				CollectDestinationPoint();
			}
		}

		public virtual void CollectDestinationPoint()
		{
			Debug.Log("Reached");
			Dialogue.SetActive(true);
			Reached = true;
		}

		public virtual void OnTriggerEnter(Collider other)
		{
			Debug.Log("Colliding With Player" + other.gameObject.name);
			if (other.gameObject.tag == "PlayerBodyMain")
			{
				ZeroSpeedTime = 0;
				Debug.Log("Colliding With Player");
			}
		}

		public virtual bool OnTriggerStay(Collider other)
		{
			if (Reached)
			{
				return false;
			}
			if (other.gameObject.tag == "PlayerBodyMain")
			{
				if (car.forwardSpeed < 1)
				{
					ZeroSpeedTime += Time.deltaTime;
				}
				else
				{
					ZeroSpeedTime = 0;
				}
				Debug.Log("Colliding With Player");
			}
			return false;
		}

		public virtual void OnTriggerExit(Collider other)
		{
			if (other.gameObject.tag == "PlayerBodyMain")
			{
				Reached = false;
				ZeroSpeedTime = 0;
				Dialogue.SetActive(false);
			}
		}
	}
