/*
 * Tap-to-return button for btnType 1. On a single touch that begins over its own collider, it
 * shuts down the persistent gameplay music, resets shared AppController progress flags and loads
 * scene index 1.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class BackToMain : MonoBehaviour
{
	public int btnType;

	private bool detected;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.touchCount == 1)
		{
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 mousePos = new Vector2(worldPoint.x, worldPoint.y);
			// detected latches on any touch start, so holding a finger down fires at most once. It
			// is cleared when the touch ends or is canceled.
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected)
			{
				if (collider2D == Physics2D.OverlapPoint(mousePos))
				{
					if (btnType == 1)
					{
						if (AppController.isSound)
						{
							AppController.ClickSound();
						}
						// Resetting AudioBegin before destroying the object lets a later
						// GamePlaySound Awake start the music again.
						GameObject gamePlaySound = GameObject.Find("GamePlaySound");
						if (gamePlaySound)
						{
							GamePlaySound.AudioBegin = false;
							UnityEngine.Object.Destroy(gamePlaySound);
						}
						AppController.isEating = false;
						AppController.isCuttingDone = false;
						AppController.ScrollerEnable = false;
						AppController.EnableNextItem = false;
						AppController.flavorNumber = -1;
						Application.LoadLevel(1);
					}
				}
				detected = true;
			}
			if (Input.GetTouch(0).phase != TouchPhase.Ended && Input.GetTouch(0).phase != TouchPhase.Canceled)
			{
				return;
			}
			if (detected)
			{
				detected = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
