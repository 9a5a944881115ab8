using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each test starts from an empty scene and an empty save in its own folder.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		Engine.LoadScene();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "scene-test-" + Guid.NewGuid());
		Application.platform = RuntimePlatform.LinuxPlayer;
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
	}

	public void Dispose()
	{
		Engine.LoadScene();
		if (Directory.Exists(Application.persistentDataPath))
			Directory.Delete(Application.persistentDataPath, true);
	}

	// Adds a component to an inactive object, lets the caller set its inspector fields, then
	// activates it, as a scene load does.
	protected static T Load<T>(string name, Action<T> setFields = null, Transform parent = null) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		gameObject.SetActive(false);
		T component = gameObject.AddComponent<T>();
		setFields?.Invoke(component);
		gameObject.SetActive(true);
		return component;
	}

	protected static GameSettings LoadSettings(DevelopMode mode)
	{
		return Load<GameSettings>("GameSettings", settings => settings.DevelopMode = mode);
	}

	protected static SheetData LoadSheet(string workSheetName)
	{
		SheetData sheet = Load<SheetData>(workSheetName, s => s.workSheetName = workSheetName);
		sheet.LoadFileContent();
		return sheet;
	}
}
