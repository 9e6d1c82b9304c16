/*
 * Tap button with two modes chosen by btnType: 0 loads the scene numbered lvlNum, and 1 hides the
 * topping object and shows the eating object in its place. It uses the same touch latch as the
 * other buttons, which resets when the touch ends.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class BtnNext : MonoBehaviour
{
	public int btnType;

	public int lvlNum;

	private bool detected;

	public GameObject topping;

	public GameObject eating;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.touchCount == 1)
		{
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 mousePos = new Vector2(worldPoint.x, worldPoint.y);
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected)
			{
				// OverlapPoint returns a single collider, so if an overlapping collider is
				// returned instead of this one, the tap misses.
				if (collider2D == Physics2D.OverlapPoint(mousePos))
				{
					if (btnType == 0)
					{
						if (AppController.isMusic)
						{
							AppController.ClickSound();
						}
						Application.LoadLevel(lvlNum);
					}
					if (btnType == 1)
					{
						if (AppController.isMusic)
						{
							AppController.ClickSound();
						}
						topping.SetActive(false);
						eating.SetActive(true);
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
