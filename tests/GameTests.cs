/*
 * The tests drive the game's scripts through the stub player and check the static flags, objects
 * and audio state they leave behind. All game state is static and shared, so tests run one at a
 * time. The constructor clears whatever the last test left and builds a camera and an
 * AppController. Helpers place hit-testable buttons whose fields are set before Awake. They also
 * make blank sprites at 100 pixels a unit, so 100 pixels is one world unit.
 */
using System;
using System.Linq;
using UnityEngine;
using static UnityEngine.Player;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the objects a scene would hold, taps with simulated touches and runs frames.
public class GameTests
{
	/// <summary>
	/// This is the AppController object. Its AudioSource is the click sound that Clicked reads.
	/// </summary>
	private readonly GameObject app;

	/// <summary>
	/// Reset destroys the last test's objects, but static fields persist within the process, so
	/// each one is set back to its starting value here. Screen is restored because one test widens
	/// it.
	/// </summary>
	public GameTests()
	{
		Reset();
		Screen.width = 720;
		Screen.height = 1280;
		AppController.isMusic = AppController.isSound = true;
		AppController.isEating = AppController.isCuttingDone = AppController.ScrollerEnable = AppController.EnableNextItem = false;
		AppController.flavorNumber = -1;
		AppController.ShapeNumber = 0;
		GamePlaySound.AudioBegin = false;
		// A camera at the origin with size 5 and aspect 0.5625 lets TouchAt map world points to
		// screen points. For example, (0, 2) maps to (360, 896).
		Obj("Main Camera", 0, 0).AddComponent(typeof(Camera));
		app = Add<AppController>(new GameObject("AppController")).gameObject;
	}

	/// <summary>
	/// With active false, the object stays hidden, and scripts added to it do not wake until a
	/// script shows it.
	/// </summary>
	private static GameObject Obj(string name, float x, float y, bool active = true)
	{
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, 0f);
		obj.SetActive(active);
		return obj;
	}

	/// <summary>
	/// The collider's 1 by 1 box means taps within 0.5 of (x, y) hit. The SpriteRenderer is there
	/// for scripts that swap the shown sprite. Add sets the fields before Awake, as a scene would.
	/// </summary>
	private static T Button<T>(float x, float y, Action<T> set = null) where T : Component
	{
		GameObject obj = Obj(typeof(T).Name, x, y);
		obj.AddComponent(typeof(BoxCollider2D));
		obj.AddComponent(typeof(SpriteRenderer));
		return Add(obj, set);
	}

	/// <summary>
	/// At 100 pixels a unit with a centred pivot, a 100 pixel sprite covers one unit around its
	/// object.
	/// </summary>
	private static Sprite Blank(int size, float alpha)
	{
		Texture2D texture = new Texture2D(size, size, TextureFormat.ARGB32, false);
		texture.SetPixels(Enumerable.Repeat(new Color(1f, 1f, 1f, alpha), size * size).ToArray());
		return Sprite.Create(texture, new Rect(0f, 0f, size, size), new Vector2(0.5f, 0.5f), 100f);
	}

	// A menu toggle at (0, 2) showing on, with off as its changeSprite.
	private static SpriteRenderer Toggle(int btnType, Sprite on, Sprite off)
	{
		MainMenu button = Button<MainMenu>(0, 2, b => { b.btnType = btnType; b.changeSprite = off; });
		SpriteRenderer shown = (SpriteRenderer)button.GetComponent(typeof(SpriteRenderer));
		shown.sprite = on;
		return shown;
	}

	/// <summary>
	/// In the stub a started sound plays until Stop, so this reports any click since the last Stop.
	/// </summary>
	private bool Clicked() => app.GetComponent(typeof(AudioSource)) is AudioSource click && click.isPlaying;

	[Fact]
	public void LoadingOpensTheMenuAfterSevenSeconds()
	{
		Add<Loading>(Obj("Loading", 0, 0));
		// The first seven one-second frames keep level 0, and the eighth loads the menu.
		for (int second = 0; second < 7; second++)
		{
			Frame(1f);
			Assert.Equal(0, Application.loadedLevel);
		}
		Frame(1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void BackgroundFixesTheCameraAspect()
	{
		// At 1080 by 1280 the screen's own aspect would be 0.84375. The assertion shows the
		// background sets 720 / 1280 = 0.5625 instead.
		Screen.width = 1080;
		Add<bgMultiRes>(Obj("bg", 0, 0));
		Frame(0.1f);
		Assert.Equal(0.5625f, Camera.main.aspect);
	}

	[Fact]
	public void MenuMusicLoopsAndStops()
	{
		AudioClip clip = new AudioClip();
		Add<MainMenuSound>(Obj("MenuSound", 0, 0), s => s.SoundClip = clip);
		Assert.True(MainMenuSound.SoundSource.isPlaying && MainMenuSound.SoundSource.loop);
		Assert.Same(clip, MainMenuSound.SoundSource.clip);
		MainMenuSound.StopSound();
		Assert.False(MainMenuSound.SoundSource.isPlaying);
		MainMenuSound.PlaySound();
		Assert.True(MainMenuSound.SoundSource.isPlaying);
	}

	[Fact]
	public void PlayClicksStopsTheMusicAndLoadsItsLevel()
	{
		Add<MainMenuSound>(Obj("MenuSound", 0, 0));
		Button<MainMenu>(0, 2, b => b.lvlNumber = 2);
		Tap(0, 2);
		Assert.True(Clicked());
		Assert.False(MainMenuSound.SoundSource.isPlaying);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TouchesOffTheButtonOrWithTwoFingersDoNothing()
	{
		Add<MainMenuSound>(Obj("MenuSound", 0, 0));
		Button<MainMenu>(0, 2, b => b.lvlNumber = 2);
		// Tapping at x = 1.5 misses the button, whose box spans -0.5 to 0.5.
		Tap(1.5f, 2);
		// Two fingers in one frame on the button are ignored, so the level stays 0 and the music
		// plays on.
		Frame(0.1f, TouchAt(0, 2, TouchPhase.Began), TouchAt(0, 2, TouchPhase.Began));
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(MainMenuSound.SoundSource.isPlaying);
	}

	[Fact]
	public void SoundButtonTogglesSoundAndMenuMusic()
	{
		Add<MainMenuSound>(Obj("MenuSound", 0, 0));
		Sprite on = Blank(1, 1f), off = Blank(1, 0f);
		SpriteRenderer shown = Toggle(1, on, off);
		Tap(0, 2);
		Assert.Same(off, shown.sprite);
		Assert.False(AppController.isSound || MainMenuSound.SoundSource.isPlaying);
		Tap(0, 2);
		Assert.Same(on, shown.sprite);
		Assert.True(AppController.isSound && MainMenuSound.SoundSource.isPlaying);
	}

	[Fact]
	public void MusicButtonTogglesTheClickSound()
	{
		Sprite on = Blank(1, 1f), off = Blank(1, 0f);
		SpriteRenderer shown = Toggle(2, on, off);
		Tap(0, 2);
		Assert.Same(off, shown.sprite);
		Assert.False(AppController.isMusic);
		((AudioSource)app.GetComponent(typeof(AudioSource))).Stop();
		Tap(0, 2);
		Assert.False(Clicked());
		Assert.Same(on, shown.sprite);
		Assert.True(AppController.isMusic);
	}

	[Fact]
	public void RateAndMoreGamesOpenTheStore()
	{
		Button<MainMenu>(-1, 2, b => b.btnType = 3);
		Button<MainMenu>(1, 2, b => b.btnType = 4);
		Tap(-1, 2);
		Assert.Equal("market://details?id=com.PrileTro.IcePopMaker", Application.openedURL);
		Tap(1, 2);
		Assert.Equal("market://details?id=com.PrileTro", Application.openedURL);
	}

	[Fact]
	public void GameMusicStartsOnceAndOnlyWithSound()
	{
		GameObject music = Obj("GamePlaySound", 0, 0);
		Add<GamePlaySound>(music);
		AudioSource source = (AudioSource)music.GetComponent(typeof(AudioSource));
		Assert.True(source.isPlaying && source.loop);
		Assert.Equal(0.7f, source.volume);
		// The music object survives the load, so GamePlaySound keeps it across levels.
		Application.LoadLevel(3);
		Assert.True(music);
		// A second GamePlaySound adds no AudioSource while AudioBegin is still set.
		GameObject again = Obj("GamePlaySound", 0, 0);
		Add<GamePlaySound>(again);
		Assert.Null(again.GetComponent(typeof(AudioSource)));
		// Even with AudioBegin cleared, turning sound off still adds no source.
		GamePlaySound.AudioBegin = false;
		AppController.isSound = false;
		Add<GamePlaySound>(again);
		Assert.Null(again.GetComponent(typeof(AudioSource)));
	}

	[Fact]
	public void PickedFlavourIsTheOneShownNext()
	{
		GameObject next = Obj("btnNext", 0, -3, false);
		for (int i = 0; i < 3; i++)
		{
			int type = i;
			Button<FlavorPicker>(i - 1, 2, b => { b.btnType = type; b.btnNext = next; });
		}
		// Tap(1, 2) hits the third picker, whose type is 2.
		Tap(1, 2);
		Assert.Equal(2, AppController.flavorNumber);
		Assert.True(next.activeInHierarchy);
		Application.LoadLevel(3);
		// Of five flavours, Start leaves only index 2, the picked one, active.
		GameObject[] flavors = Enumerable.Range(0, 5).Select(i => Obj("flavor" + i, 0, 0)).ToArray();
		Add<FlavorDisplay>(Obj("FlavorDisplay", 0, 0), d => d.flavors = flavors);
		Frame(0.1f);
		Assert.Equal(new[] { false, false, true, false, false }, flavors.Select(f => f.activeInHierarchy));
	}

	[Fact]
	public void PickedShapeIsTheOneShownNext()
	{
		GameObject next = Obj("btnNext", 0, -3, false);
		Button<SelectShape>(-1, 2, b => b.btnNext = next);
		Button<SelectShape>(1, 2, b => { b.btnType = 1; b.btnNext = next; });
		// The right-hand button has btnType 1, so ShapeNumber becomes 1 and shape1 alone shows.
		Tap(1, 2);
		Assert.Equal(1, AppController.ShapeNumber);
		Assert.True(next.activeInHierarchy);
		Application.LoadLevel(4);
		GameObject[] shapes = { Obj("shape0", 0, 0), Obj("shape1", 0, 0) };
		Add<SelectedShape>(Obj("SelectedShape", 0, 0), d => d.flavors = shapes);
		Frame(0.1f);
		Assert.Equal(new[] { false, true }, shapes.Select(f => f.activeInHierarchy));
	}

	[Fact]
	public void ScrollerButtonsOpenAndClose()
	{
		GameObject next = Obj("btnNext", 0, -3, false), scroller = Obj("scroller", 0, -2, false);
		Button<Btns>(-1, 2, b => { b.btnNext = next; b.respectiveScroller = scroller; });
		Button<Btns>(1, 2, b => { b.btnType = 1; b.respectiveScroller = scroller; });
		// Opening shows the scroller and Next, and the close button hides the scroller again.
		Tap(-1, 2);
		Assert.True(scroller.activeInHierarchy && next.activeInHierarchy);
		Tap(1, 2);
		Assert.False(scroller.activeInHierarchy);
	}

	[Fact]
	public void NextButtonLoadsOrMovesToEating()
	{
		GameObject topping = Obj("topping", 0, 0), eating = Obj("eating", 0, 0, false);
		Button<BtnNext>(-1, 2, b => b.lvlNum = 5);
		Button<BtnNext>(1, 2, b => { b.btnType = 1; b.topping = topping; b.eating = eating; });
		// Type 1 swaps topping for eating, and the default type loads lvlNum.
		Tap(1, 2);
		Assert.False(topping.activeInHierarchy);
		Assert.True(eating.activeInHierarchy);
		Tap(-1, 2);
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void StickDroppedOnTheMouldGoesIn()
	{
		// The mould's 100 pixel sprite is one unit square at (0, -3). The stick's 50 pixel sprite
		// is half a unit.
		GameObject next = Obj("btnNext", 0, -4, false), inMould = Obj("Stick", 0, -3, false), mould = Obj("mould", 0, -3);
		((SpriteRenderer)mould.AddComponent(typeof(SpriteRenderer))).sprite = Blank(100, 1f);
		DragStick stick = Button<DragStick>(0, 2, s => { s.ObjectToCollide = mould; s.btnNext = next; s.Stick = inMould; });
		((SpriteRenderer)stick.GetComponent(typeof(SpriteRenderer))).sprite = Blank(50, 1f);
		Animator animator = (Animator)stick.gameObject.AddComponent(typeof(Animator));
		// Grabbing the stick pauses its animation.
		Frame(0.1f, TouchAt(0.2f, 2, TouchPhase.Began));
		Assert.Equal(0f, animator.speed);
		// Grabbing 0.2 right of the stick's centre and moving to (1.2, 0) leaves it at (1, 0), so
		// the grab offset is kept.
		Frame(0.1f, TouchAt(1.2f, 0, TouchPhase.Moved));
		Assert.Equal(1f, stick.transform.position.x, 3);
		Assert.Equal(0f, stick.transform.position.y, 3);
		// Released away from the mould, the stick goes back to y = 2 and its animation resumes.
		Frame(0.1f, TouchAt(1.2f, 0, TouchPhase.Ended));
		Assert.Equal(2f, stick.transform.position.y);
		Assert.False(inMould.activeInHierarchy);
		Assert.Equal(1f, animator.speed);
		// This time the release falls over the mould. The stick hides, and the stick in the mould
		// and Next show.
		Frame(0.1f, TouchAt(0, 2, TouchPhase.Began));
		Frame(0.1f, TouchAt(0, -3, TouchPhase.Ended));
		Assert.True(inMould.activeInHierarchy && next.activeInHierarchy);
		Assert.False(stick.gameObject.activeInHierarchy);
	}

	[Fact]
	public void FridgeTapTurnsItOff()
	{
		GameObject fridgeOff = Obj("fridgeOff", 0, 0, false);
		// Tapping the fridge hides it and shows its off state.
		Refrigrator fridge = Button<Refrigrator>(0, 0, f => f.fridgeOff = fridgeOff);
		Tap(0, 0);
		Assert.True(fridgeOff.activeInHierarchy);
		Assert.False(fridge.gameObject.activeInHierarchy);
	}

	[Fact]
	public void SwipeDownResumesTheAnimation()
	{
		GameObject hint = Obj("swipe", 0, 3), parent = Obj("blender", 0, 0);
		Animator animator = (Animator)parent.AddComponent(typeof(Animator));
		// The handle sits under the blender, and the Animator lives on that parent.
		SwipeHandle handle = Button<SwipeHandle>(0, -3, s => { s.swipe = hint; s.ObjType = 1; });
		handle.transform.parent = parent.transform;
		AudioSource sound = (AudioSource)handle.gameObject.AddComponent(typeof(AudioSource));
		// Touching the handle pauses the parent's animation.
		Frame(0.1f, TouchAt(0, -3, TouchPhase.Began));
		Assert.Equal(0f, animator.speed);
		// Dragging one unit down resumes the animation, hides the swipe hint and plays the sound.
		Frame(0.1f, TouchAt(0, -4, TouchPhase.Moved));
		Assert.Equal(1f, animator.speed);
		Assert.False(hint.activeInHierarchy);
		Assert.True(sound.isPlaying);
		// After the sound is stopped, a further downward move does not start it again.
		sound.Stop();
		Frame(0.1f, TouchAt(0, -4.5f, TouchPhase.Moved));
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void AnimationEventsPlayAndShow()
	{
		GameObject next = Obj("btnNext", 0, 0, false), flavor = Obj("flavor", 0, 0, false);
		Anim anim = Add<Anim>(Obj("blender", 0, 0), a => { a.btnNext = next; a.flavor = flavor; });
		AudioSource sound = (AudioSource)anim.gameObject.AddComponent(typeof(AudioSource));
		// These event methods are called directly, as the animation would call them. Play starts
		// the sound only while isMusic is true.
		anim.Play();
		Assert.True(sound.isPlaying);
		anim.Stop();
		AppController.isMusic = false;
		anim.Play();
		Assert.False(sound.isPlaying);
		AppController.EnableNextItem = true;
		// The three events together clear EnableNextItem and show Next and the flavour.
		anim.BlenderAnimsEnd();
		anim.NextButton();
		anim.FlavorPouringStart();
		Assert.False(AppController.EnableNextItem);
		Assert.True(next.activeInHierarchy && flavor.activeInHierarchy);
	}

	/// <summary>
	/// The pop is one unit square at the origin, and the mask is 10 by 10 transparent pixels.
	/// </summary>
	[Fact]
	public void BitesTakeTheMaskShapeOnlyWhenEating()
	{
		GameObject pop = Obj("icePop", 0, 0);
		pop.AddComponent(typeof(BoxCollider2D));
		AudioSource crunch = (AudioSource)pop.AddComponent(typeof(AudioSource));
		((SpriteRenderer)pop.AddComponent(typeof(SpriteRenderer))).sprite = Blank(100, 1f);
		Add<SpriteMasker>(pop, m => m.dummyTexture = Blank(10, 0f).texture);
		Button<EndButtons>(0, 3, b => b.btnType = 1);
		Texture2D eaten = ((SpriteRenderer)pop.GetComponent(typeof(SpriteRenderer))).sprite.texture;
		Func<int> bitten = () => eaten.GetPixels(0, 0, 100, 100).Count(c => c.a == 0f);
		// A bite before the Eat button is tapped changes nothing.
		Tap(0.205f, 0.105f);
		Assert.Equal(0, bitten());
		Tap(0, 3);
		// The touch lies 70.5 and 60.5 pixels from the sprite's lower-left corner. The bite clears
		// 100 pixels, the size of the mask, including (70, 60), while the centre keeps its alpha
		// of 1.
		Tap(0.205f, 0.105f);
		Assert.Equal(100, bitten());
		Assert.Equal(0f, eaten.GetPixel(70, 60).a);
		Assert.Equal(1f, eaten.GetPixel(50, 50).a);
		Assert.True(crunch.isPlaying);
	}

	[Fact]
	public void BackToMainEndsTheGame()
	{
		GameObject music = Obj("GamePlaySound", 0, 0);
		Add<GamePlaySound>(music);
		AppController.isEating = AppController.isCuttingDone = AppController.ScrollerEnable = AppController.EnableNextItem = true;
		AppController.flavorNumber = 3;
		// BackToMain with type 1 destroys the game music and clears every flag. It puts
		// flavorNumber back to -1 and loads the menu.
		Button<BackToMain>(0, 2, b => b.btnType = 1);
		Tap(0, 2);
		Assert.False(music);
		Assert.False(GamePlaySound.AudioBegin || AppController.isEating || AppController.isCuttingDone || AppController.ScrollerEnable || AppController.EnableNextItem);
		Assert.Equal(-1, AppController.flavorNumber);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuLevelStopsTheGameMusic()
	{
		GameObject music = Obj("GamePlaySound", 0, 0);
		Add<GamePlaySound>(music);
		// Adding StopGamePlay alone, with no frame run, already destroys the music object and
		// clears AudioBegin.
		Add<StopGamePlay>(Obj("StopGamePlay", 0, 0));
		Assert.False(music);
		Assert.False(GamePlaySound.AudioBegin);
	}

	[Fact]
	public void ExitQuitsAndBackQuitsOnlyWhenPressedTwiceInASecond()
	{
		Button<Exit>(0, 2, b => b.btnType = 1);
		Tap(0, 2);
		Assert.True(Application.quit);
		// Reset also destroys the camera and AppController, so MobileExit runs without them.
		Reset();
		GameObject exit = Obj("MobileExit", 0, 0);
		exit.AddComponent(typeof(MobileExit));
		// A pressed key lasts one frame. The two Escapes here come 1.5 seconds apart, so the game
		// does not quit.
		Input.keysDown.Add(KeyCode.Escape);
		Frame(0.5f);
		Frame(0.5f);
		Frame(0.5f);
		Input.keysDown.Add(KeyCode.Escape);
		Frame(0.5f);
		Assert.False(Application.quit);
		// After the load, an Escape 0.5 seconds after the last one quits, and the MobileExit
		// object survives the load.
		Application.LoadLevel(2);
		Input.keysDown.Add(KeyCode.Escape);
		Frame(0.5f);
		Assert.True(Application.quit);
		Assert.True(exit);
	}
}
