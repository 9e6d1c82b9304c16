/*
 * Menu music source. Each Awake turns both AppController flags on and creates a looping
 * AudioSource stored in a static field. MainMenu can then call StopSound and PlaySound without
 * holding a reference.
 */
using System;
using UnityEngine;
[Serializable]
public class MainMenuSound : MonoBehaviour
{
	public AudioClip SoundClip;

	[NonSerialized]
	public static AudioSource SoundSource;

	public virtual void Awake()
	{
		AppController.isMusic = true;
		AppController.isSound = true;
		SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		SoundSource.loop = true;
		SoundSource.clip = SoundClip;
		if (AppController.isSound)
		{
			SoundSource.Play();
		}
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Acts on whichever instance woke last.
	/// </summary>
	public static void StopSound()
	{
		SoundSource.Stop();
	}

	public static void PlaySound()
	{
		SoundSource.Play();
	}

	public virtual void Main()
	{
	}
}
