/*
 * Lets a held button ramp a horizontal input toward a target value and forward it to another
 * object by message. While pressed, Update moves value by Time.deltaTime per second and sends it
 * as SetHorizontalInput each frame. Release zeroes the value and sends 0.
 */
using System;
using UnityEngine;

	[Serializable]
	public class ArrowControl : MonoBehaviour
	{
		public GameObject InputController;

		public float value;

		public float DestinValue;

		public bool Pressed;

		public virtual void Start()
		{
		}

		public virtual void ButtonPressed()
		{
			Pressed = true;
		}

		public virtual void ButtonReleased()
		{
			Pressed = false;
			value = 0;
			InputController.SendMessage("SetHorizontalInput", 0);
		}

		public virtual void Update()
		{
			if (Pressed)
			{
				// With DestinValue -1, after 0.5 s value is -0.5 and after 1 s it is clamped at
				// -1. With a DestinValue of 0, value stays put but is still sent each frame.
				if (DestinValue < 0)
				{
					value -= Time.deltaTime;
					if (value < DestinValue)
					{
						value = DestinValue;
					}
				}
				if (DestinValue > 0)
				{
					value += Time.deltaTime;
					if (value > DestinValue)
					{
						value = DestinValue;
					}
				}
				InputController.SendMessage("SetHorizontalInput", value);
			}
		}
	}
