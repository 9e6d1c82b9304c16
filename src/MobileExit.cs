/*
 * Persistent double-press exit: Escape, which Unity maps to the Android back key, quits only when
 * pressed again within about a second.
 */
using System;
using UnityEngine;
[Serializable]
public class MobileExit : MonoBehaviour
{
	public float ButtonCooler;

	public int ButtonCount;

	public MobileExit()
	{
		ButtonCooler = 1f;
	}

	public virtual void Start()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// A first press sets the cooler to 1 and the count to 1. The cooler counts down by
			// deltaTime, and once it reaches zero the count resets.
			if (ButtonCooler > 0f && ButtonCount == 1)
			{
				Debug.Log("Exit");
				UnityEngine.Application.Quit();
			}
			else
			{
				ButtonCooler = 1f;
				ButtonCount++;
			}
		}
		if (ButtonCooler > 0f)
		{
			ButtonCooler -= 1f * Time.deltaTime;
		}
		else
		{
			ButtonCount = 0;
		}
	}

	public virtual void Main()
	{
	}
}
