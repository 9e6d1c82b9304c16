/*
 * Single-use toggle: a touch beginning on this collider plays a click, activates fridgeOff and
 * deactivates this object. The object then gets no Update calls until something reactivates it.
 */
using System;
using UnityEngine;
[Serializable]
public class Refrigrator : MonoBehaviour
{
	private bool detected;

	public GameObject fridgeOff;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.touchCount == 1)
		{
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 mousePos = new Vector2(worldPoint.x, worldPoint.y);
			// The latch is set on any touch start and cleared when the touch ends, so one touch
			// triggers once.
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected)
			{
				if (collider2D == Physics2D.OverlapPoint(mousePos))
				{
					if (AppController.isMusic)
					{
						AppController.ClickSound();
					}
					fridgeOff.SetActive(true);
					gameObject.SetActive(false);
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
