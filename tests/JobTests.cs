/*
 * Tests for the level's scripts, each wiring the scripts of one job on fresh GameObjects the way a
 * scene would. Each test drives its scene by sending messages, setting Input and running frames
 * through Engine, then checks what the player would meet: GUI.color, Screen,
 * Application.loadedLevels, textures, texts, volumes and positions. Engine and the UnityEngine
 * statics are shared state, so every test starts from Engine.Reset in the constructor and parallel
 * runs are turned off. Times follow the frames run: Engine.Run(3, 0.5f) is six frames and ends
 * with Time.time 3 s later.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of ../shared/JOBS.md, each through its scripts as a scene joins them.
/// </summary>
public class JobTests {

	/// <summary>
	/// xUnit makes a new instance for every test, so each one starts with an empty scene, a 800x600
	/// screen and no input, levels or quit request.
	/// </summary>
	public JobTests(){
		Engine.Reset();
	}

	/// <summary>
	/// The centre of the 800x600 screen moved 110 points down in GUI points from the top left,
	/// where the send button is.
	/// </summary>
	static readonly Vector3 sendButton = new Vector3(400, 410, 0);

	/// <summary>
	/// AddComponent runs the script's Main at once, so a script's own setup has happened before the
	/// test wires its fields.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// Rotations are float quaternion products, so vectors are compared to three decimal places.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual){
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	[Fact]
	public void TextureMenuButtonSwapsTexturesAndLoadsOnRelease(){
		menu button = Add<GUITexture>("button").gameObject.AddComponent<menu>();
		button.normaleTex = new Texture2D();
		button.sopraTex = new Texture2D();
		button.premutoTex = new Texture2D();
		button.livello = "livello";
		// The texture follows the pointer: over, pressed, then normal on exit; the release still
		// loads the level after the exit.
		button.SendMessage("OnMouseEnter");
		Assert.Same(button.sopraTex, button.guiTexture.texture);
		button.SendMessage("OnMouseDown");
		Assert.Same(button.premutoTex, button.guiTexture.texture);
		button.SendMessage("OnMouseExit");
		Assert.Same(button.normaleTex, button.guiTexture.texture);
		button.SendMessage("OnMouseUp");
		Assert.Equal(new[] { "livello" }, Application.loadedLevels);
	}

	[Fact]
	public void FadingMenuButtonColoursItsLabelThenFadesAndLoadsLater(){
		Add<Camera>("main").gameObject.AddComponent<fadeCamera>();
		fadeaudio music = Add<AudioSource>("music").gameObject.AddComponent<fadeaudio>();
		music.suono = music.audio;
		LevelButton button = Add<GUIText>("play").gameObject.AddComponent<LevelButton>();
		button.livello = "livello";
		button.suono = music.audio;
		button.colorON = Color.yellow;
		// Six frames of 0.5 s fade the screen in completely, so alpha is 0 before the button is
		// touched.
		Engine.Run(3, 0.5f);
		Assert.Equal(0, GUI.color.a);
		Assert.Equal(button.colorSTART, button.guiText.material.color);
		button.SendMessage("OnMouseEnter");
		Assert.Equal(Color.yellow, button.guiText.material.color);
		button.SendMessage("OnMouseExit");
		Assert.Equal(button.colorEXIT, button.guiText.material.color);
		button.SendMessage("OnMouseDown");
		Assert.Equal(button.colorDOWN, button.guiText.material.color);

		button.SendMessage("OnMouseUp");
		// One second after the release the screen is a third of the way to black and the music at
		// half volume; the level loads only in the frame that ends 4.5 s after the release.
		Engine.Run(1, 0.5f);
		Assert.Equal(1 / 3f, GUI.color.a, 3);
		Assert.Equal(0.5f, music.audio.volume, 3);
		Engine.Run(3.5f, 0.5f);
		Assert.Empty(Application.loadedLevels);
		Engine.Run(0.5f, 0.5f);
		Assert.Equal(new[] { "livello" }, Application.loadedLevels);
	}

	[Fact]
	public void TitleScreenHidesTheCursorJumpLoadsAndEscapeQuits(){
		JumpToLevel title = Add<JumpToLevel>("title");
		title.livello = "livello";
		Engine.Frame(0.1f);
		Assert.False(Screen.showCursor);
		Assert.Empty(Application.loadedLevels);
		Input.keys.Add("space");
		// The space key is read as the Jump button; escape is added while space is still held.
		Engine.Frame(0.1f);
		Assert.Equal(new[] { "livello" }, Application.loadedLevels);
		Assert.False(Application.quitRequested);
		Input.keys.Add("escape");
		Engine.Frame(0.1f);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void CursorScriptsHideOnceShowOrHideEveryFrameAndEscapeQuits(){
		CursorLocker locker = Add<CursorLocker>("locker");
		Engine.Frame(0.1f);
		// One frame hides the cursor and quits nothing while no key is held.
		Assert.False(Screen.showCursor || Application.quitRequested);
		Screen.showCursor = true;
		Input.keys.Add("escape");
		Engine.Frame(0.1f);
		Assert.True(Screen.showCursor && Application.quitRequested);
		// Destroy takes the object out of Engine.objects, so the locker gets no more Update calls;
		// escape stays held for the scripts that follow.
		Object.Destroy(locker.gameObject);
		CursorUnlocker unlocker = Add<CursorUnlocker>("unlocker");
		Screen.showCursor = Application.quitRequested = false;
		Engine.Frame(0.1f);
		Assert.True(Screen.showCursor && Application.quitRequested);
		Object.Destroy(unlocker.gameObject);
		Add<quit>("quit");
		Application.quitRequested = false;
		Engine.Frame(0.1f);
		Assert.True(!Screen.showCursor && Application.quitRequested);
	}

	[Fact]
	public void ScreenFadesInFromBlackFadesOutLaterAndStaysInRange(){
		fadeCamera fader = Add<Camera>("main").gameObject.AddComponent<fadeCamera>();
		fader.gameObject.AddComponent<DelayedFadeOut>();
		Engine.Frame(0.5f);
		// Fading in takes 3 s, so one 0.5 s frame leaves alpha at 1 - 0.5/3, about 0.833.
		Assert.Equal(1 - 0.5f / 3, GUI.color.a, 3);
		Engine.Run(9, 0.5f);
		Assert.Equal(0, GUI.color.a);
		Engine.Run(1, 0.5f);
		// After ten seconds the fade out starts: one 0.5 s frame of it gives alpha 0.5/3; four
		// more seconds would pass 1, yet alpha stays at 1.
		Assert.Equal(0.5f / 3, GUI.color.a, 3);
		Engine.Run(4, 0.5f);
		Assert.Equal(1, GUI.color.a);
		fader.SendMessage("fadeIn");
		Engine.Frame(0.5f);
		Assert.Equal(1 - 0.5f / 3, GUI.color.a, 3);
		fader.SendMessage("fine");
		// fine removes fadeCamera from the main camera.
		Assert.Null(Camera.main.GetComponent("fadeCamera"));
	}

	[Fact]
	public void MusicFadesToSilenceOnItsOwnOrOnEachFadeAudio(){
		fade alone = Add<AudioSource>("music").gameObject.AddComponent<fade>();
		alone.suono = alone.audio;
		fadeaudio onCall = Add<AudioSource>("other").gameObject.AddComponent<fadeaudio>();
		onCall.suono = onCall.audio;
		Engine.Run(1, 0.5f);
		// The script that fades by itself loses 0.5 volume a second, while the other keeps full
		// volume until it is called.
		Assert.Equal(0.5f, alone.audio.volume, 3);
		Assert.Equal(1, onCall.audio.volume);
		onCall.SendMessage("FadeAudio");
		// Each FadeAudio call lowers the volume by 0.25 at once, in the same call.
		Assert.Equal(0.75f, onCall.audio.volume, 3);
		Engine.Run(2, 0.5f);
		// Two more seconds would take the volume below zero; AudioSource.volume clamps it to 0.
		Assert.Equal(0, alone.audio.volume);
	}

	[Fact]
	public void DoorOpensOnlyWithAllPagesButAlwaysFadesTheMusic(){
		contatore counter = Add<GUIText>("hud").gameObject.AddComponent<contatore>();
		Assert.Equal("0/5", counter.guiText.text);
		fogli page = Add<fogli>("page");
		page.contatore = counter.guiText;
		nextleveldoor door = Add<nextleveldoor>("door");
		door.contatore = counter.gameObject;
		door.suono = Add<AudioSource>("music");
		Animation assange = Add<Animation>("assange");
		door.assange = assange.gameObject;
		door.assange.AddComponent<finale>();
		door.luceMappa = Add<Light>("light");
		Animation lamp = door.luceMappa.gameObject.AddComponent<Animation>();
		lamp.clip = "luce";
		door.luceMappa.gameObject.AddComponent<AnimationPlayer>();
		Collider player = Add<Collider>("player");
		// The same page counts again on each entry, so four entries give "4/5".
		for (int i = 0; i < 4; i++)
			page.SendMessage("OnTriggerEnter", player);
		Assert.Equal("4/5", counter.guiText.text);
		door.SendMessage("OnTriggerEnter", player);
		// With four pages the door shows nothing for 11 s, yet the music is silenced.
		Engine.Run(11, 0.5f);
		Assert.Null(assange.playing ?? lamp.playing);
		Assert.Equal(0, door.suono.volume);

		page.SendMessage("OnTriggerEnter", player);
		door.SendMessage("OnTriggerEnter", player);
		// The fifth page opens the door at once: assange plays "cielo" in the same call.
		Assert.Equal("cielo", assange.playing);
		Engine.Run(9.5f, 0.5f);
		Assert.Null(lamp.playing);
		Engine.Run(0.5f, 0.5f);
		// The map light starts 10 s after the door opens, and the level loads 25 s after it, in a
		// frame of its own.
		Assert.Equal("luce", lamp.playing);
		Engine.Run(14.5f, 0.5f);
		Assert.Empty(Application.loadedLevels);
		Engine.Run(0.5f, 0.5f);
		Assert.Equal(new[] { "livello" }, Application.loadedLevels);
	}

	[Fact]
	public void TimeLimitCountsDownThenFadesAndLoadsGameoverOnce(){
		tempo clock = Add<GUIText>("clock").gameObject.AddComponent<tempo>();
		clock.tempoLimite = 3;
		clock.sceneCamera = Add<Camera>("camera");
		clock.sceneCamera.gameObject.AddComponent<fadeCamera>();
		clock.suono = Add<AudioSource>("music");
		// Seven frames of 0.2 s with a 3 s limit show "2" seconds left.
		Engine.Run(1.4f, 0.2f);
		Assert.Equal("2", clock.guiText.text);
		Engine.Run(2, 0.2f);
		float dark = GUI.color.a;
		Engine.Run(1, 0.2f);
		// From 3.4 s to 4.4 s the screen darkens by about a third while the music is part way
		// down.
		Assert.InRange(GUI.color.a - dark, 0.3f, 0.4f);
		Assert.InRange(clock.suono.volume, 0.2f, 0.8f);
		Engine.Run(3.4f, 0.2f);
		Assert.Empty(Application.loadedLevels);
		Engine.Run(10, 0.2f);
		// Nothing loads by 7.8 s; by 17.8 s "gameover" is loaded exactly once.
		Assert.Equal(new[] { "gameover" }, Application.loadedLevels);
	}

	[Fact]
	public void MessageScreenOpensTheBoxWritesTheMessageAndLoadsGameover(){
		schermo screen = Add<schermo>("screen");
		screen.blackScreen = Add<GUITexture>("black");
		screen.blackScreen.enabled = false;
		MouseLook body = Add<MouseLook>("player");
		screen.personaggio = body.gameObject;
		screen.playerCamera = Add<Camera>("camera");
		MouseLook eye = screen.playerCamera.gameObject.AddComponent<MouseLook>();
		GUItext box = Add<GUItext>("scritta");
		screen.scritta = box.gameObject;
		string file = Path.GetTempFileName();
		box.gameObject.AddComponent<write_txt>().fileName = file;
		box.message = Add<GUITexture>("message");
		box.message.enabled = false;
		box.messageHandler = Add<GameOverDelay>("handler").gameObject;
		Screen.showCursor = false;

		screen.SendMessage("OnTriggerEnter", Add<Collider>("body"));
		// Entering the trigger shows the cursor, the black screen and the box, and switches off
		// both MouseLook scripts.
		Assert.True(Screen.showCursor && screen.blackScreen.enabled && box.showMessage);
		Assert.False(body.enabled || eye.enabled);
		Input.typed = "ciao mondo" + new string('!', 200);
		// The 210 typed characters are cut to 128: the 10 of "ciao mondo" and 118 of the
		// exclamation marks.
		Engine.Frame(0.1f);
		Input.mousePosition = sendButton;
		Input.click = true;
		// The click comes a frame after the typing, as Input.click is cleared at the end of each
		// frame.
		Engine.Frame(0.1f);
		Assert.Equal(new[] { "ciao mondo" + new string('!', 118) }, File.ReadAllLines(file));
		Assert.True(box.message.enabled);
		Assert.False(box.showMessage);
		Engine.Run(2.8f);
		Assert.Empty(Application.loadedLevels);
		Engine.Run(0.4f);
		// With 0.1 s frames "gameover" loads between 2.8 s and 3.2 s after the click.
		Assert.Equal(new[] { "gameover" }, Application.loadedLevels);

		screen.SendMessage("OnTriggerExit");
		// Leaving the trigger undoes every change made on entering.
		Assert.False(Screen.showCursor || screen.blackScreen.enabled || box.showMessage);
		Assert.True(body.enabled && eye.enabled);
		File.Delete(file);
	}

	[Fact]
	public void MessageInputShowsThePictureAndLoadsGameoverWithoutWriting(){
		MessageInput box = Add<MessageInput>("scritta");
		// GetRandomFileName only makes a name, while GetTempFileName creates the file, so
		// File.Exists can tell whether anything was written.
		string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		box.gameObject.AddComponent<write_txt>().fileName = file;
		box.message = Add<GUITexture>("message");
		box.message.enabled = false;
		box.messageHandler = Add<GameOverDelay>("handler").gameObject;
		box.showMessage = true;
		Input.typed = "ciao";
		Input.mousePosition = sendButton;
		Input.click = true;
		// Typing and the click come in the first frame, with showMessage set directly instead of
		// by a trigger.
		Engine.Run(3.2f);
		Assert.True(box.message.enabled);
		Assert.Equal(new[] { "gameover" }, Application.loadedLevels);
		Assert.False(File.Exists(file));
	}

	[Fact]
	public void RandomPosterShowsEachOfItsPosters(){
		Texture2D[] posters = { new Texture2D(), new Texture2D() };
		HashSet<Texture> shown = new HashSet<Texture>();
		// Each wall picks its poster in its first frame; forty walls gather the distinct textures
		// shown.
		for (int i = 0; i < 40; i++){
			posterandom wall = Add<GUITexture>("wall").gameObject.AddComponent<posterandom>();
			wall.Poster = posters;
			Engine.Frame(0.1f);
			shown.Add(wall.guiTexture.texture);
		}
		Assert.Equal(2, shown.Count);
	}

	[Fact]
	public void IntroFadesOutAndLoadsOnceAndExitLoadsOnAnyEntry(){
		Add<Camera>("main").gameObject.AddComponent<fadeCamera>();
		Add<newganme>("text").tempoScritta = 2;
		Engine.Run(4, 0.5f);
		// With tempoScritta 2, after 4 s alpha is 2/3, a third a second from the end of the text
		// time.
		Assert.Equal(2 / 3f, GUI.color.a, 3);
		Engine.Run(3, 0.5f);
		Assert.Empty(Application.loadedLevels);
		Engine.Run(5, 0.5f);
		// Nothing loads by 7 s; by 12 s "intro" is loaded once.
		Assert.Equal(new[] { "intro" }, Application.loadedLevels);
		exit gate = Add<exit>("exit");
		gate.livello = "livello";
		// The exit loads its level on entry by any collider, not just the player.
		gate.SendMessage("OnTriggerEnter", Add<Collider>("anything"));
		Assert.Equal(new[] { "intro", "livello" }, Application.loadedLevels);
	}

	[Fact]
	public void CarouselShowsTheRoundedStepModuloTheCount(){
		PosterCarousel wall = Add<GUITexture>("wall").gameObject.AddComponent<PosterCarousel>();
		wall.Posters = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
		Engine.Run(5, 0.5f);
		// After 5 s the third of three posters shows, and after 6 s the first again.
		Assert.Same(wall.Posters[2], wall.guiTexture.texture);
		Engine.Run(1, 0.5f);
		Assert.Same(wall.Posters[0], wall.guiTexture.texture);
	}

	[Fact]
	public void CameraFliesForwardAndRotaterSpinsOnItsOwnOrByTheAxes(){
		CameraFlyScript fly = Add<CameraFlyScript>("camera");
		// Turning 90 degrees about up points the camera's forward along +x, so after 1 s it is at
		// (2, 0, 0).
		fly.transform.RotateAround(new Vector3(), Vector3.up, 90);
		rotater spinner = Add<rotater>("spinner");
		spinner.xSpeed = 90;
		spinner.ySpeed = spinner.zSpeed = 0;
		rotater manual = Add<rotater>("manual");
		manual.manual = true;
		manual.xSpeed = 90;
		Engine.Run(1, 0.5f);
		Near(new Vector3(2, 0, 0), fly.transform.position);
		Near(Vector3.right, spinner.transform.rotation * Vector3.forward);
		// A manual rotater does not turn until an axis is held; holding right for 1 s turns its
		// forward to +x.
		Near(Vector3.forward, manual.transform.rotation * Vector3.forward);
		Input.keys.Add("right");
		Engine.Run(1, 0.5f);
		Near(Vector3.right, manual.transform.rotation * Vector3.forward);
	}

	[Fact]
	public void ExplosionSpawnsItsParticlesAndLowParticlesBurst(){
		explosione bomb = Add<explosione>("bomb");
		bomb.transform.position = new Vector3(1, 2, 3);
		bomb.particle = Add<ParticleEmitter>("sparks").gameObject;
		bomb.questo = bomb.gameObject;
		bomb.SendMessage("OnTriggerEnter", Add<Collider>("player"));
		// Entering the trigger destroys the bomb itself, so it tests false, and clones the sparks
		// at the bomb's position.
		Assert.False((bool)bomb);
		Assert.Equal(bomb.transform.position, Engine.objects.Single(o => o.name == "sparks(Clone)").transform.position);

		findcollideparticles burst = Add<ParticleEmitter>("emitter").gameObject.AddComponent<findcollideparticles>();
		burst.explosionObject = Add<Light>("flash").transform;
		burst.particleEmitter.particles = new[] { new Particle { energy = 10, position = Vector3.up }, new Particle { energy = 11 } };
		Engine.Frame(0.1f);
		// The particle with energy 10 is dropped and the one with 11 kept, and the flash is cloned
		// at the dropped particle's position.
		Assert.Equal(11, Assert.Single(burst.particleEmitter.particles).energy);
		Assert.Equal(Vector3.up, Engine.objects.Single(o => o.name == "flash(Clone)").transform.position);
		burst.explosionObject = null;
		burst.particleEmitter.particles = new[] { new Particle { energy = 1 } };
		Engine.Frame(0.1f);
		Assert.Empty(burst.particleEmitter.particles);
		// With no explosionObject the low particle is still dropped, but no second flash appears.
		Assert.Single(Engine.objects, o => o.name == "flash(Clone)");
	}
}
