/*
 * On waking, finds the persistent GamePlaySound object by name, clears its AudioBegin flag and
 * destroys it, so gameplay music stops in this scene.
 */
using System;
using UnityEngine;
[Serializable]
public class StopGamePlay : MonoBehaviour
{
	public virtual void Awake()
	{
		GameObject gamePlaySound = GameObject.Find("GamePlaySound");
		if (gamePlaySound)
		{
			GamePlaySound.AudioBegin = false;
			UnityEngine.Object.Destroy(gamePlaySound);
		}
	}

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
