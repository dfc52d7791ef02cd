using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty engine with its own save folder.
public abstract class EngineTest : IDisposable
{
	protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected EngineTest()
	{
		Engine.Reset();
		Engine.persistentDataPath = saveFolder;
		ControlsManager.canControl = ControlsManager.canGrab = true;
		ControlsManager.forcedLane = 0;
		StartingGameInfoManager.isInfiniteMode = false;
	}

	public void Dispose()
	{
		Engine.Reset();
		if(Directory.Exists(saveFolder))
		{
			Directory.Delete(saveFolder, true);
		}
	}

	// The game started again on the same save folder.
	protected void Restart()
	{
		Engine.Reset();
		Engine.persistentDataPath = saveFolder;
		StartManagers();
	}

	protected static void Frames(int count, float deltaTime = 1f / 30f)
	{
		for(int i = 0; i < count; i++)
		{
			Engine.Frame(deltaTime);
		}
	}

	// The game's start as the preloader scene runs it.
	protected static void StartManagers()
	{
		GameObject preloader = Scenes.Make("preloader", null, false);
		preloader.AddComponent<CreateUniversalManagersScript>().localizationFiles = new[] { new TextAsset("en_US", File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Localization", "en_US.txt"))) };
		preloader.GetComponent<CreateUniversalManagersScript>().enabled = false;
		preloader.SetActive(true);
	}

	// Runs frames until the condition holds, failing after the limit.
	protected static void FramesUntil(Func<bool> condition, int limit = 600)
	{
		for(int i = 0; i < limit && !condition(); i++)
		{
			Engine.Frame(1f / 30f);
		}
		Assert.True(condition(), "condition not reached in " + limit + " frames");
	}
}
