/*
 * Splash delay: Start launches a coroutine that waits seven seconds of scaled time and then loads
 * scene index 1.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class Loading : MonoBehaviour
{
	public virtual void Start()
	{
		StartCoroutine_Auto(wait());
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator wait()
	{
		yield return new WaitForSeconds(7f);
		Application.LoadLevel(1);
	}

	public virtual void Main()
	{
	}
}
