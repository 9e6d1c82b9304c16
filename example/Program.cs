// Plays the Unity player's part for one short game: each level's objects are placed as its scene holds them,
// then tapped with simulated touches. The scripts and the stand-in in stubs/ do the rest.
using System;
using System.Linq;
using UnityEngine;
using static UnityEngine.Player;

// Each placed object gets a collider with the stub's default 1 by 1 unit box around (x, y), so a
// Tap within half a unit of that point hits it.
static GameObject Place(string name, float x, float y)
{
	GameObject obj = new GameObject(name);
	obj.transform.position = new Vector3(x, y, 0f);
	obj.AddComponent(typeof(BoxCollider2D));
	obj.AddComponent(typeof(SpriteRenderer));
	return obj;
}

// Each level gets a fresh Main Camera with bgMultiRes, because LoadLevel destroys every object
// that was not kept, including the last camera, and Tap needs Camera.main.
static void NewLevel() => Add<bgMultiRes>(new GameObject("Main Camera")).gameObject.AddComponent(typeof(Camera));

static Texture2D Blank(int size, float alpha)
{
	Texture2D texture = new Texture2D(size, size, TextureFormat.ARGB32, false);
	texture.SetPixels(Enumerable.Repeat(new Color(1f, 1f, 1f, alpha), size * size).ToArray());
	return texture;
}

NewLevel();
Add<AppController>(new GameObject("AppController"));
Add<Loading>(new GameObject("Loading"));
int seconds = 0;
// The loop leaves seconds equal to the number of one-second frames run. The tests show that the
// eighth frame loads level 1, so this prints 7.
for (; Application.loadedLevel == 0; seconds++)
{
	Frame(1f);
}
Console.WriteLine($"loading: level {Application.loadedLevel} after {seconds - 1} s");

NewLevel();
Add<MainMenuSound>(new GameObject("MainMenuSound"));
Add<MainMenu>(Place("Play", 0, 0), b => b.lvlNumber = 2);
Console.WriteLine($"menu: music playing {MainMenuSound.SoundSource.isPlaying}");
Tap(0, 0);
Console.WriteLine($"menu: Play tapped, level {Application.loadedLevel}, music playing {MainMenuSound.SoundSource.isPlaying}");

NewLevel();
GameObject next = Place("btnNext", 0, -3);
// The Next button starts hidden; picking a flavour shows it.
Add<BtnNext>(next, b => b.lvlNum = 3).gameObject.SetActive(false);
for (int i = 0; i < 3; i++)
{
	int flavor = i;
	Add<FlavorPicker>(Place("flavor" + i, i - 1, 2), p => { p.btnType = flavor; p.btnNext = next; });
}
// Tap(1, 2) hits flavor2, so flavour 2 is picked.
Tap(1, 2);
Tap(0, -3);
NewLevel();
// These objects are made again because the load destroyed the pickers' level.
GameObject[] flavors = Enumerable.Range(0, 3).Select(i => new GameObject("flavor" + i)).ToArray();
Add<FlavorDisplay>(new GameObject("FlavorDisplay"), d => d.flavors = flavors);
// A frame runs FlavorDisplay's Start, which leaves only the picked flavour active.
Frame(0.1f);
Console.WriteLine($"flavour: picked {AppController.flavorNumber}, level {Application.loadedLevel} shows {flavors.Single(f => f.activeInHierarchy).name}");

Add<EndButtons>(Place("Eat", 0, 3), b => b.btnType = 1);
GameObject pop = Place("icePop", 0, 0);
pop.AddComponent(typeof(AudioSource));
((SpriteRenderer)pop.GetComponent(typeof(SpriteRenderer))).sprite = Sprite.Create(Blank(100, 1f), new Rect(0f, 0f, 100f, 100f), new Vector2(0.5f, 0.5f), 100f);
// A transparent 20 by 20 texture serves as the shape of a bite.
Add<SpriteMasker>(pop, m => m.dummyTexture = Blank(20, 0f));
// The Eat button is tapped first, because bites only take effect while eating.
Tap(0, 3);
Tap(0.1f, 0.2f);
Texture2D eaten = ((SpriteRenderer)pop.GetComponent(typeof(SpriteRenderer))).sprite.texture;
Console.WriteLine($"eating: one bite took {eaten.GetPixels(0, 0, 100, 100).Count(c => c.a == 0f)} of 10000 pixels");

Add<BackToMain>(Place("Home", 2, 4), b => b.btnType = 1);
Tap(2, 4);
Console.WriteLine($"home: level {Application.loadedLevel}, flavour {AppController.flavorNumber}");
