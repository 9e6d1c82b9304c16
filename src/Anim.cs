/*
 * Small helper whose public methods toggle scene objects and audio. Play and Stop drive this
 * object's AudioSource, with Play gated by the music flag. NextButton, FlavorPouringStart and
 * MainMenu activate referenced objects, and BlenderAnimsEnd clears AppController.EnableNextItem.
 */
using System;
using UnityEngine;
[Serializable]
public class Anim : MonoBehaviour
{
	public GameObject btnNext;

	public GameObject flavor;

	public virtual void Play()
	{
		if (AppController.isMusic)
		{
			audio.Play();
		}
	}

	public virtual void Stop()
	{
		if (audio.isPlaying)
		{
			audio.Stop();
		}
	}

	public virtual void NextButton()
	{
		btnNext.SetActive(true);
	}

	public virtual void BlenderAnimsEnd()
	{
		AppController.EnableNextItem = false;
	}

	public virtual void FlavorPouringStart()
	{
		flavor.SetActive(true);
	}

	public virtual void MainMenu()
	{
		flavor.SetActive(true);
	}

	public virtual void Main()
	{
	}
}
