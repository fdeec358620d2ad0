using System;
using Boo.Lang.Runtime;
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

		public virtual void Main()
		{
		}
	}
