/*
 * Swipe-down trigger: its parent Animator is paused at Start. A touch that begins on this collider
 * and then moves below its starting point resumes the animation and hides the swipe hint object.
 * For ObjType 1 it also plays a sound.
 */
using System;
using UnityEngine;
[Serializable]
public class SwipeHandle : MonoBehaviour
{
	private bool detected;

	private Vector2 offset;

	public GameObject swipe;

	public int ObjType;

	private Animator anim;

	public virtual void Start()
	{
		anim = (Animator)GetComponentInParent(typeof(Animator));
		anim.speed = 0;
	}

	public virtual void Update()
	{
		if (Input.touchCount == 1)
		{
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 mousePos = new Vector2(worldPoint.x, worldPoint.y);
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && collider2D == Physics2D.OverlapPoint(mousePos))
			{
				if (AppController.isMusic)
				{
					AppController.ClickSound();
				}
				offset = new Vector2(transform.position.x - mousePos.x, transform.position.y - mousePos.y);
				detected = true;
			}
			// transform.position.y - offset.y equals the touch's starting y. For example, an
			// object at y 2 touched at 1.5 gives an offset of 0.5, so any finger y below 1.5
			// fires.
			if (detected && !(mousePos.y >= transform.position.y - offset.y))
			{
				if (AppController.isMusic && ObjType == 1)
				{
					audio.Play();
				}
				anim.speed = 1;
				swipe.SetActive(false);
				detected = false;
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
