using System;
using UnityEngine;
[Serializable]
public class StopGamePlay : MonoBehaviour
{
	public virtual void Awake()
	{
		GameObject gameObject = GameObject.Find("GamePlaySound");
		if ((bool)gameObject)
		{
			GamePlaySound.AudioBegin = false;
			UnityEngine.Object.Destroy(gameObject);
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
