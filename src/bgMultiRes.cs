/*
 * Forces the main camera's aspect to 0.5625, a 9:16 portrait ratio, at Start.
 */
using System;
using UnityEngine;
[Serializable]
public class bgMultiRes : MonoBehaviour
{
	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		Camera.main.aspect = 0.5625f;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
