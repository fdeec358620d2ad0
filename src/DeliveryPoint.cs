/*
 * Component with empty Start and Update that holds no state.
 */
using System;
using UnityEngine;

	[Serializable]
	public class DeliveryPoint : MonoBehaviour
	{
		public virtual void Start()
		{
		}

		public virtual void Update()
		{
		}
	}
