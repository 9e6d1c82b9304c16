/*
 * Game-wide flags and numbers live in static fields, so they outlast level loads. Awake keeps its
 * object across loads and attaches the click AudioSource there, so ClickSound needs an
 * AppController to have woken first. The get methods convert sprite pixels to screen pixels
 * through Camera.main.
 */
using System;
using UnityEngine;
[Serializable]
public class AppController : MonoBehaviour
{
	[NonSerialized]
	public static bool isMusic = true;

	[NonSerialized]
	public static bool isSound = true;

	[NonSerialized]
	public static bool isEating;

	[NonSerialized]
	public static bool isCuttingDone;

	[NonSerialized]
	public static bool ScrollerEnable;

	[NonSerialized]
	public static bool EnableNextItem;

	[NonSerialized]
	public static int flavorNumber = -1;

	[NonSerialized]
	public static int ShapeNumber;

	public AudioClip ClickClip;

	[NonSerialized]
	private static AudioSource ClickSource;

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
		ClickSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		ClickSource.clip = ClickClip;
	}

	public static void ClickSound()
	{
		ClickSource.Play();
	}

	// The eaten sprite is made at 100 pixels a unit; Camera.main shows 2 * orthographicSize units up and aspect times that across.
	public static float getMWidth(float w)
	{
		return w / 100f * Screen.width / (2f * Camera.main.orthographicSize * Camera.main.aspect);
	}

	public static float getMHeight(float h)
	{
		return h / 100f * Screen.height / (2f * Camera.main.orthographicSize);
	}

	/// <summary>
	/// This undoes getMWidth. With size 5, aspect 0.5625 and 720 wide, 72 screen pixels give 72 *
	/// 100 * 10 * 0.5625 / 720 = 56.25.
	/// </summary>
	public static float getRWidth(float x)
	{
		return x * 100f * 2f * Camera.main.orthographicSize * Camera.main.aspect / Screen.width;
	}

	public virtual void Main()
	{
	}
}
