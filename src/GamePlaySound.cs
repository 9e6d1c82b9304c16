/*
 * Starts looping gameplay music at volume 0.7 on an object kept across scene loads. It does so
 * only while the static AudioBegin flag is false and AppController.isSound is on. BackToMain and
 * StopGamePlay destroy the object and clear the flag.
 */
using System;
using UnityEngine;
[Serializable]
public class GamePlaySound : MonoBehaviour
{
	[NonSerialized]
	public static bool AudioBegin;

	public AudioClip SoundClip;

	private AudioSource SoundSource;

	public virtual void Awake()
	{
		if (AppController.isSound && !AudioBegin)
		{
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
			SoundSource.loop = true;
			SoundSource.clip = SoundClip;
			SoundSource.volume = 0.7f;
			SoundSource.Play();
			AudioBegin = true;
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
