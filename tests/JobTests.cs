using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of ../shared/JOBS.md, each through its scripts as a scene joins them.
/// </summary>
public class JobTests {

	public JobTests(){
		Engine.Reset();
	}

	static readonly Vector3 sendButton = new Vector3(400, 410, 0);

	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	[Fact]
	public void TimeLimitCountsDownThenFadesAndLoadsGameoverOnce(){
		tempo clock = Add<GUIText>("clock").gameObject.AddComponent<tempo>();
		clock.tempoLimite = 3;
		clock.sceneCamera = Add<Camera>("camera");
		clock.sceneCamera.gameObject.AddComponent<fadeCamera>();
		clock.suono = Add<AudioSource>("music");
		Engine.Run(1.4f, 0.2f);
		Assert.Equal("2", clock.guiText.text);
		Engine.Run(2, 0.2f);
		float dark = GUI.color.a;
		Engine.Run(1, 0.2f);
		Assert.InRange(GUI.color.a - dark, 0.3f, 0.4f);
		Assert.InRange(clock.suono.volume, 0.2f, 0.8f);
		Engine.Run(3.4f, 0.2f);
		Assert.Empty(Application.loadedLevels);
		Engine.Run(10, 0.2f);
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
		Assert.True(Screen.showCursor && screen.blackScreen.enabled && box.showMessage);
		Assert.False(body.enabled || eye.enabled);
		Input.typed = "ciao mondo" + new string('!', 200);
		Engine.Frame(0.1f);
		Input.mousePosition = sendButton;
		Input.click = true;
		Engine.Frame(0.1f);
		Assert.Equal(new[] { "ciao mondo" + new string('!', 118) }, File.ReadAllLines(file));
		Assert.True(box.message.enabled);
		Assert.False(box.showMessage);
		Engine.Run(2.8f);
		Assert.Empty(Application.loadedLevels);
		Engine.Run(0.4f);
		Assert.Equal(new[] { "gameover" }, Application.loadedLevels);

		screen.SendMessage("OnTriggerExit");
		Assert.False(Screen.showCursor || screen.blackScreen.enabled || box.showMessage);
		Assert.True(body.enabled && eye.enabled);
		File.Delete(file);
	}

	[Fact]
	public void MessageInputShowsThePictureAndLoadsGameoverWithoutWriting(){
		MessageInput box = Add<MessageInput>("scritta");
		string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		box.gameObject.AddComponent<write_txt>().fileName = file;
		box.message = Add<GUITexture>("message");
		box.message.enabled = false;
		box.messageHandler = Add<GameOverDelay>("handler").gameObject;
		box.showMessage = true;
		Input.typed = "ciao";
		Input.mousePosition = sendButton;
		Input.click = true;
		Engine.Run(3.2f);
		Assert.True(box.message.enabled);
		Assert.Equal(new[] { "gameover" }, Application.loadedLevels);
		Assert.False(File.Exists(file));
	}

	[Fact]
	public void RandomPosterShowsEachOfItsPosters(){
		Texture2D[] posters = { new Texture2D(), new Texture2D() };
		HashSet<Texture> shown = new HashSet<Texture>();
		for (int i = 0; i < 40; i++){
			posterandom wall = Add<GUITexture>("wall").gameObject.AddComponent<posterandom>();
			wall.Poster = posters;
			Engine.Frame(0.1f);
			shown.Add(wall.guiTexture.texture);
		}
		Assert.Equal(2, shown.Count);
	}
}
