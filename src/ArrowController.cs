/*
 * Each frame turns this object toward Target at its own height, so it only yaws; with no Target it
 * stays still.
 */
using System;
using UnityEngine;

[Serializable]
public class ArrowController : MonoBehaviour
{
	public Transform Target;

	public Transform SelectedVehicle;

	public GamePlayController GamePlay;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Target != null)
		{
			Vector3 position = Target.position;
			transform.LookAt(new Vector3(position.x, transform.position.y, position.z));
		}
	}
}
