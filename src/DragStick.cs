/*
 * Drag-and-drop piece. A touch starting on its collider pauses its Animator and makes the piece
 * follow the finger. On release the animation resumes, and if its renderer bounds overlap
 * ObjectToCollide, Stick and btnNext appear and this object hides. Either way it snaps back to its
 * start position.
 */
using System;
using UnityEngine;
[Serializable]
public class DragStick : MonoBehaviour
{
	private bool detected;

	private Vector2 offset;

	public GameObject ObjectToCollide;

	public GameObject btnNext;

	public GameObject Stick;

	private Vector3 initialPosition;

	private Animator anim;

	public virtual void Start()
	{
		initialPosition = transform.position;
		anim = (Animator)gameObject.GetComponent(typeof(Animator));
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
				// The offset keeps the grab point under the finger. For example, an object at (1,
				// 2) touched at (0.5, 2.5) gives an offset of (0.5, -0.5), so the object does not
				// jump to the touch.
				offset = new Vector2(transform.position.x - mousePos.x, transform.position.y - mousePos.y);
				detected = true;
				anim.speed = 0;
			}
			if (detected)
			{
				transform.position = new Vector3(mousePos.x + offset.x, mousePos.y + offset.y, transform.position.z);
			}
			if ((Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) && detected)
			{
				anim.speed = 1;
				// Bounds are axis-aligned boxes, so an overlap of the boxes, not of visible
				// pixels, counts as a drop.
				if (gameObject.renderer.bounds.Intersects(ObjectToCollide.renderer.bounds))
				{
					Stick.SetActive(true);
					btnNext.SetActive(true);
					gameObject.SetActive(false);
				}
				transform.position = initialPosition;
				detected = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
