/*
 * Flavor choice button: tapping stores its btnType in AppController.flavorNumber and reveals
 * btnNext. FlavorDisplay later uses that number as an array index.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class FlavorPicker : MonoBehaviour
{
	private bool detected;

	public int btnType;

	public GameObject btnNext;

	public virtual void Update()
	{
		if (Input.touchCount == 1)
		{
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 mousePos = new Vector2(worldPoint.x, worldPoint.y);
			// The latch is set only when this collider is hit, and it is released when the touch
			// ends or is canceled.
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && collider2D == Physics2D.OverlapPoint(mousePos))
			{
				if (AppController.isMusic)
				{
					AppController.ClickSound();
				}
				AppController.flavorNumber = btnType;
				btnNext.SetActive(true);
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
