// Stand-in for the vehicle package the game drives with (CarControl and CarMain), which cannot be
// had: only the members the scripts use. No driving physics.
using System;
using UnityEngine;

/// <summary>Keeps the steering input it is given and works out its forward speed each frame.</summary>
[Serializable]
public class CarControl : MonoBehaviour
{
	public float horizontalInput;

	public float forwardSpeed;

	public virtual void SetHorizontalInput(float value)
	{
		horizontalInput = value;
	}

	public virtual void Update()
	{
		forwardSpeed = Vector3.Dot(rigidbody.velocity, transform.forward);
	}
}

/// <summary>Holds the cars; only the switched-to car's CarControl is enabled.</summary>
[Serializable]
public class CarMain : MonoBehaviour
{
	public CarControl[] cars;

	public virtual void SwitchCar(int index)
	{
		for (var i = 0; i < cars.Length; i++)
		{
			cars[i].enabled = i == index;
		}
	}
}
