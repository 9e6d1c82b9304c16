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

	private Animator Anim;

	public virtual void Start()
	{
		initialPosition = transform.position;
		Anim = (Animator)gameObject.GetComponent(typeof(Animator));
	}

	public virtual void Update()
	{
		if (Input.touchCount == 1)
		{
			Vector3 vector = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 vector2 = new Vector2(vector.x, vector.y);
			if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && collider2D == Physics2D.OverlapPoint(vector2))
			{
				if (AppController.isMusic)
				{
					AppController.ClickSound();
				}
				offset = new Vector2(transform.position.x - vector2.x, transform.position.y - vector2.y);
				detected = true;
				Anim.speed = 0;
			}
			if (detected)
			{
				transform.position = new Vector3(vector2.x + offset.x, vector2.y + offset.y, transform.position.z);
			}
			if ((Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) && detected)
			{
				Anim.speed = 1;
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
