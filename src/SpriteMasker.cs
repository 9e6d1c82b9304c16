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

	private Texture2D maskedSprite;

	private Color colorPixel;

	private bool detected;

	public virtual void Awake()
	{
		CreateDummySprite();
	}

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
		maskedSprite = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite.texture;
	}

	public virtual void Update()
	{
		if (AppController.isEating)
		{
			if (Input.touchCount == 1)
			{
				Vector3 vector = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 mousePos = new Vector2(vector.x, vector.y);
				if (Input.GetTouch(0).phase == TouchPhase.Began && !detected)
				{
					Collider2D[] array = Physics2D.OverlapPointAll(mousePos);
					for (int i = 0; i < array.Length; i++)
					{
						if (array[i] == collider2D)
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
				Vector3 vector2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Vector2 mousePos2 = new Vector2(vector2.x, vector2.y);
				if (!detected)
				{
					Collider2D[] array2 = Physics2D.OverlapPointAll(mousePos2);
					for (int j = 0; j < array2.Length; j++)
					{
						if (array2[j] == collider2D)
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

	public virtual void Eating(Vector2 touchPos)
	{
		Vector3 vector = Camera.main.WorldToScreenPoint(transform.position);
		Vector2 vector2 = new Vector2(vector.x, vector.y);
		Vector2 vector3 = new Vector2((float)(vector2.x - AppController.getMWidth(maskedSprite.width) / 2.0), (float)(vector2.y - AppController.getMHeight(maskedSprite.height) / 2.0));
		Vector2 vector4 = new Vector2((float)(touchPos.x - vector3.x), (float)(touchPos.y - vector3.y));
		for (int i = 0; i < dummyTexture.width; i++)
		{
			for (int j = 0; j < dummyTexture.height; j++)
			{
				Vector2 vector5 = new Vector2((float)(AppController.getRWidth(vector4.x) - dummyTexture.width / 2 + i), (float)(AppController.getRWidth(vector4.y) - dummyTexture.height / 2 + j));
				if (!(dummyTexture.GetPixel(i, j).a > 0f) && !(vector5.x >= (float)maskedSprite.width) && !(vector5.x <= 0f) && !(vector5.y >= (float)maskedSprite.height) && !(vector5.y <= 0f))
				{
					colorPixel = maskedSprite.GetPixel(Mathf.FloorToInt(vector5.x), Mathf.FloorToInt(vector5.y));
					colorPixel.a = 0f;
					maskedSprite.SetPixel(Mathf.FloorToInt(vector5.x), Mathf.FloorToInt(vector5.y), colorPixel);
				}
			}
		}
		maskedSprite.Apply();
	}

	public virtual void Main()
	{
	}
}
