/*
 * Lets the player bite away a sprite. Awake swaps the sprite for a writable copy of its texture.
 * While AppController.isEating is set, a touch or (off Android) a mouse click on this collider
 * stamps dummyTexture around the hit point and makes the covered pixels transparent.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class SpriteMasker : MonoBehaviour
{
	public Texture2D dummyTexture;

	private Sprite originalSprite;

	private Texture2D originalSpriteTexture;

	private Texture2D originalTextureDummy;

	private Texture2D maskedTexture;

	private Color colorPixel;

	private bool detected;

	public virtual void Awake()
	{
		CreateDummySprite();
	}

	/// <summary>
	/// Copying into a new ARGB32 texture lets Eating edit this renderer's pixels without touching
	/// the source texture, and GetPixels needs that source to be readable. The new sprite keeps the
	/// original rect, centres its pivot and uses 100 pixels per unit.
	/// </summary>
	public virtual void CreateDummySprite()
	{
		originalSprite = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite;
		originalSpriteTexture = originalSprite.texture;
		int width = originalSpriteTexture.width;
		int height = originalSpriteTexture.height;
		originalTextureDummy = new Texture2D(width, height, TextureFormat.ARGB32, false);
		Color[] pixels = originalSprite.texture.GetPixels(0, 0, width, height);
		originalTextureDummy.SetPixels(pixels);
		originalTextureDummy.Apply();
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = Sprite.Create(originalTextureDummy, originalSprite.rect, new Vector2(0.5f, 0.5f), 100f);
		maskedTexture = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite.texture;
	}

	public virtual void Update()
	{
		if (AppController.isEating)
		{
			if (Input.touchCount == 1)
			{
				Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 mousePos = new Vector2(worldPoint.x, worldPoint.y);
				if (Input.GetTouch(0).phase == TouchPhase.Began && !detected)
				{
					// OverlapPointAll is scanned so the hit still counts when another collider
					// lies on top at that point.
					Collider2D[] hits = Physics2D.OverlapPointAll(mousePos);
					for (int i = 0; i < hits.Length; i++)
					{
						if (hits[i] == collider2D)
						{
							Eating(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
							detected = true;
							break;
						}
					}
					if (collider2D == Physics2D.OverlapPoint(mousePos) && AppController.isMusic)
					{
						audio.Play();
					}
				}
				if ((Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) && detected)
				{
					detected = false;
				}
			}
			else
			{
				detected = false;
			}
			if (Input.GetMouseButtonDown(0) && Application.platform != RuntimePlatform.Android)
			{
				Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Vector2 mousePos = new Vector2(worldPoint.x, worldPoint.y);
				if (!detected)
				{
					Collider2D[] hits = Physics2D.OverlapPointAll(mousePos);
					for (int j = 0; j < hits.Length; j++)
					{
						if (hits[j] == collider2D)
						{
							Debug.Log(RuntimeServices.op_Addition("I found you", transform.name));
							Eating(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
							break;
						}
					}
					detected = true;
				}
			}
			else
			{
				detected = false;
			}
		}
	}

	/// <summary>
	/// Maps the screen point into texture pixels. The sprite's screen centre minus half its scaled
	/// size gives its lower-left corner. The offset from that corner is scaled back with getRWidth,
	/// and the brush is centred on the result. Example: with a 32x32 brush and a mapped point of
	/// (100, 80), x runs 84..115 and y runs 64..95.
	/// </summary>
	public virtual void Eating(Vector2 touchPos)
	{
		Vector3 centre = Camera.main.WorldToScreenPoint(transform.position);
		Vector2 corner = new Vector2(centre.x - AppController.getMWidth(maskedTexture.width) / 2f, centre.y - AppController.getMHeight(maskedTexture.height) / 2f);
		Vector2 touchInSprite = new Vector2(touchPos.x - corner.x, touchPos.y - corner.y);
		for (int i = 0; i < dummyTexture.width; i++)
		{
			for (int j = 0; j < dummyTexture.height; j++)
			{
				Vector2 pixel = new Vector2(AppController.getRWidth(touchInSprite.x) - dummyTexture.width / 2 + i, AppController.getRWidth(touchInSprite.y) - dummyTexture.height / 2 + j);
				// Only brush pixels with zero alpha erase. Targets on or past a texture edge (0 or
				// the full width or height) are skipped.
				if (!(dummyTexture.GetPixel(i, j).a > 0f) && !(pixel.x >= maskedTexture.width) && !(pixel.x <= 0f) && !(pixel.y >= maskedTexture.height) && !(pixel.y <= 0f))
				{
					colorPixel = maskedTexture.GetPixel(Mathf.FloorToInt(pixel.x), Mathf.FloorToInt(pixel.y));
					colorPixel.a = 0f;
					maskedTexture.SetPixel(Mathf.FloorToInt(pixel.x), Mathf.FloorToInt(pixel.y), colorPixel);
				}
			}
		}
		// A single Apply after the loop uploads all changed pixels at once.
		maskedTexture.Apply();
	}

	public virtual void Main()
	{
	}
}
