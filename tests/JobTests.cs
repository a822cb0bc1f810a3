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
}
