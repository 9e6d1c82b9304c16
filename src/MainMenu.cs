/*
 * Menu button whose btnType picks the action. Type 0 stops the menu music and loads lvlNumber.
 * Types 1 and 2 toggle AppController.isSound and isMusic while swapping the sprite between
 * changeSprite and the original, acting only when lvlNumber is 0. Types 3 and 4 open store pages.
 * soundOn and musicOn are per-instance copies of the flags.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class MainMenu : MonoBehaviour
{
	public int btnType;

	public int lvlNumber;

	private bool detected;

	public Sprite changeSprite;

	private SpriteRenderer spriteChange;

	private Sprite defaultSprite;

	private bool soundOn;

	private bool musicOn;

	/// <summary>
	/// Both start true, matching MainMenuSound, which forces the shared flags on when it wakes.
	/// </summary>
	public MainMenu()
	{
		soundOn = true;
		musicOn = true;
	}

	public virtual void Awake()
	{
		spriteChange = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
	}

	/// <summary>
	/// The original sprite is read in Start, after Awake has cached the renderer, so the toggles
	/// can restore it later.
	/// </summary>
	public virtual void Start()
	{
		defaultSprite = spriteChange.sprite;
	}

	public virtual void Update()
	{
		if (Input.touchCount == 1)
		{
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 mousePos = new Vector2(worldPoint.x, worldPoint.y);
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected)
			{
				if (collider2D == Physics2D.OverlapPoint(mousePos))
				{
					if (btnType == 0)
					{
						if (AppController.isMusic)
						{
							AppController.ClickSound();
						}
						MainMenuSound.StopSound();
						Application.LoadLevel(lvlNumber);
					}
					else if (btnType == 1)
					{
						if (lvlNumber == 0)
						{
							if (soundOn)
							{
								if (AppController.isMusic)
								{
									AppController.ClickSound();
								}
								spriteChange.sprite = changeSprite;
								soundOn = false;
								AppController.isSound = false;
								MainMenuSound.StopSound();
							}
							else
							{
								if (AppController.isMusic)
								{
									AppController.ClickSound();
								}
								spriteChange.sprite = defaultSprite;
								soundOn = true;
								AppController.isSound = true;
								if (AppController.isSound)
								{
									MainMenuSound.PlaySound();
								}
							}
						}
					}
					else if (btnType == 2)
					{
						if (lvlNumber == 0)
						{
							// The click is checked before isMusic flips, so it sounds when music
							// is switched off but not when it is switched on.
							if (musicOn)
							{
								if (AppController.isMusic)
								{
									AppController.ClickSound();
								}
								spriteChange.sprite = changeSprite;
								musicOn = false;
								AppController.isMusic = false;
							}
							else
							{
								if (AppController.isMusic)
								{
									AppController.ClickSound();
								}
								spriteChange.sprite = defaultSprite;
								musicOn = true;
								AppController.isMusic = true;
							}
						}
					}
					else if (btnType == 3)
					{
						if (AppController.isMusic)
						{
							AppController.ClickSound();
						}
						// op_Addition concatenates the scheme prefix with the package id before
						// the address is opened.
						Application.OpenURL(RuntimeServices.op_Addition("market://details?id=", "com.PrileTro.IcePopMaker"));
					}
					else if (btnType == 4)
					{
						if (AppController.isMusic)
						{
							AppController.ClickSound();
						}
						Application.OpenURL(RuntimeServices.op_Addition("market://details?id=", "com.PrileTro"));
					}
				}
				detected = true;
			}
			// Releasing the touch clears the latch so the next tap is handled.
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
