using System;
using UnityEngine;

/// <summary>
/// Camera orbit switched on and off by FollowOrbitHandler's messages. While on, a mouse or finger
/// drag turns the camera around the CameraPivot at its current distance, looking at it.
/// </summary>
[Serializable]
public class DragMouseOrbit : MonoBehaviour
{
	public float xSpeed;

	public float ySpeed;

	private Vector3 lastMousePosition;

	public DragMouseOrbit()
	{
		// Degrees turned per pixel dragged.
		xSpeed = 0.25f;
		ySpeed = 0.25f;
	}

	public virtual void EnableDragMouseOrbit()
	{
		enabled = true;
	}

	public virtual void DisableDragMouseOrbit()
	{
		enabled = false;
	}

	public virtual void OnEnable()
	{
		// A drag counts from where the pointer is when the orbit is switched on.
		lastMousePosition = Input.mousePosition;
	}

	public virtual void LateUpdate()
	{
		GameObject pivot = GameObject.FindGameObjectWithTag("CameraPivot");
		if (!pivot)
		{
			return;
		}
		Vector3 drag = Input.GetMouseButton(0) ? Input.mousePosition - lastMousePosition : Vector3.zero;
		lastMousePosition = Input.mousePosition;
		float distance = (transform.position - pivot.transform.position).magnitude;
		Quaternion rotation = Quaternion.Euler(transform.eulerAngles.x - drag.y * ySpeed, transform.eulerAngles.y + drag.x * xSpeed, 0);
		transform.position = pivot.transform.position - rotation * Vector3.forward * distance;
		transform.LookAt(pivot.transform);
	}
}
