/*
 * The scene helpers are each loaded through SceneTest.Load, driven by direct calls or Engine
 * frames, and checked by position, sound and saved state. Flier builds child objects carrying a
 * TweenPosition between offScreen and a set place, so the PanelControl and Notification tests can
 * tell shown from hidden by position alone. Tests that cross a scene load depend on DoNotDestroy
 * keeping its object and on LoadScene removing everything else.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The scene helpers and UI pieces: PanelControl with its UIElementControls, Notification,
/// ConstrainSimple, BakeTexturesAtRuntime, DoNotDestroy, DeletePlayerPref and FrameRateLimit.
/// </summary>
public class SceneHelperTests : SceneTest
{
	/// <summary>
	/// Every Flier starts here and tweens from here, so a hidden element sits exactly at this
	/// point.
	/// </summary>
	static readonly Vector3 offScreen = new Vector3(0f, -500f, 0f);

	// A child that flies between offScreen and its place with its tween, starting off screen.
	static T Flier<T>(string name, Transform parent, Vector3 place) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		// The parent is set before the position, so the flier starts off screen in world space.
		gameObject.transform.parent = parent;
		gameObject.transform.position = offScreen;
		TweenPosition tween = gameObject.AddComponent<TweenPosition>();
		tween.from = offScreen;
		tween.to = place;
		// T is added after the tween, so it is already on the object when T is added.
		return gameObject.AddComponent<T>();
	}

	[Fact]
	public void PanelShowsAndHidesItsElementsWithTheFlySoundOnlyOnAChange()
	{
		AudioClip fly = new AudioClip();
		PanelControl panel = Load<PanelControl>("Panel", p =>
		{
			p.flySound = fly;
			p.elements = new[] { Flier<UIElementControl>("Title", p.transform, new Vector3(0f, 100f, 0f)), Flier<UIElementControl>("Play", p.transform, new Vector3(0f, -100f, 0f)) };
		});
		// Turned off right after loading so the panel starts hidden; no AudioSource exists until
		// the first Show.
		panel.gameObject.SetActive(false);
		Assert.False(panel.Showed);
		Assert.Null(panel.audio);

		panel.Show();
		Assert.True(panel.gameObject.activeSelf);
		Assert.Equal(new Vector3(0f, 100f, 0f), panel.elements[0].transform.position);
		Assert.Equal(new Vector3(0f, -100f, 0f), panel.elements[1].transform.position);
		// The first Show created the AudioSource that plays the fly clip.
		AudioSource source = panel.audio;
		Assert.Same(fly, source.clip);
		Assert.True(source.isPlaying);
		Assert.True(panel.Showed);
		source.Stop();
		// Already shown, so this Show changes nothing and the stopped sound stays silent.
		panel.Show();
		Assert.False(source.isPlaying);

		panel.Hide();
		Assert.Equal(offScreen, panel.elements[0].transform.position);
		Assert.Equal(offScreen, panel.elements[1].transform.position);
		// Hide reuses the AudioSource made by Show.
		Assert.Same(source, panel.audio);
		Assert.True(source.isPlaying);
		source.Stop();
		panel.Hide();
		Assert.False(source.isPlaying);

		// Turned off elsewhere while shown: Showed resyncs, so Show acts again.
		panel.Show();
		panel.gameObject.SetActive(false);
		// Showed reads the object's active state, not a remembered flag.
		Assert.False(panel.Showed);
		source.Stop();
		panel.Show();
		Assert.True(panel.gameObject.activeSelf);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void NotificationShowsTheTextUntilItsTimeIgnoringCallsMeanwhile()
	{
		UILabel label = null;
		Notification notification = Load<Notification>("Notification", n =>
		{
			label = Flier<UILabel>("Label", n.transform, Vector3.zero);
			// DoNotDestroy keeps this notification through the scene load below.
			n.gameObject.AddComponent<DoNotDestroy>();
		});
		// A level's own notification, made later, leaves with its level; Instance is then the kept one.
		Load<Notification>("LevelNotification");
		Engine.LoadScene();
		// The level's notification was removed by the load, leaving the kept one as Instance.
		Assert.Same(notification, Notification.Instance);

		notification.Notify("Saved", 2f);
		Assert.Equal("Saved", label.text);
		Assert.Equal(Vector3.zero, label.transform.position);
		Engine.Step(1f);
		// Within the 2 s of "Saved", this call is ignored.
		notification.Notify("Other", 5f);
		Assert.Equal("Saved", label.text);
		Assert.Equal(Vector3.zero, label.transform.position);

		// 1 s plus 1.5 s passes the 2 s, so the label has flown back off screen.
		Engine.Step(1.5f);
		Assert.Equal(offScreen, label.transform.position);
		notification.Notify("Again", 1f);
		Assert.Equal("Again", label.text);
		Assert.Equal(Vector3.zero, label.transform.position);
	}

	[Fact]
	public void ConstrainFollowsAMovedTargetWithTheHeightLockedOrKept()
	{
		Transform target = new GameObject("Player").transform;
		target.position = new Vector3(1f, 2f, 3f);
		ConstrainSimple locked = Load<ConstrainSimple>("Shadow", c => c.target = target);
		ConstrainSimple free = Load<ConstrainSimple>("Marker", c => { c.target = target; c.lockY = false; });
		locked.transform.position = free.transform.position = new Vector3(0f, 5f, 0f);

		Engine.Step(0.02f);
		// The target has not moved since the follower was placed, so it stays put.
		Assert.Equal(new Vector3(0f, 5f, 0f), locked.transform.position);

		target.position = new Vector3(4f, 1f, 6f);
		Engine.Step(0.02f);
		// The locked follower takes the target's x and z and a height of 1.015 from the target's
		// 1, while the free one keeps its own 5.
		Assert.Equal(new Vector3(4f, 1.015f, 6f), locked.transform.position);
		Assert.Equal(new Vector3(4f, 5f, 6f), free.transform.position);

		// A still target leaves the follower where it was put.
		locked.transform.position = Vector3.zero;
		Engine.Step(0.02f);
		Assert.Equal(Vector3.zero, locked.transform.position);
	}

	[Fact]
	public void BakeButtonBuildsTheAtlasesAndCombinedMeshAndShowsTheTime()
	{
		List<GameObject> parts = new List<GameObject> { new GameObject("Wall"), new GameObject("Crate") };
		GameObject bakers = new GameObject("Bakers");
		MB3_MeshBaker meshBaker = bakers.AddComponent<MB3_MeshBaker>();
		MB3_TextureBaker textureBaker = bakers.AddComponent<MB3_TextureBaker>();
		textureBaker.objsToMesh = parts;
		Load<BakeTexturesAtRuntime>("Baker", b => b.target = bakers);
		Engine.Step(0.02f);
		Assert.Equal(new[] { "Time to bake textures: 0" }, GUILayout.labels);

		GUILayout.Press("Combine textures & build combined mesh");
		Engine.Step(0.02f);
		Engine.Step(0.02f);

		MB2_TextureBakeResults results = textureBaker.textureBakeResults;
		Assert.Equal("Diffuse", results.resultMaterial.shader.name);
		Assert.Equal(parts, results.bakedObjects);
		Assert.Same(results, meshBaker.textureBakeResults);
		Assert.Equal(parts, meshBaker.combinedObjects);
		string label = Assert.Single(GUILayout.labels);
		Assert.StartsWith("Time to bake textures: ", label);
		// Offset 23 is the length of "Time to bake textures: ", so only the number is parsed.
		Assert.InRange(float.Parse(label.Substring(23)), 0f, 1f);
	}

	[Fact]
	public void DoNotDestroyKeepsItsObjectThroughASceneLoad()
	{
		DoNotDestroy kept = Load<DoNotDestroy>("Music");
		GameObject other = new GameObject("Menu");

		Engine.LoadScene();
		// A Unity object reads as false once destroyed; the result is taken before the kept object
		// is destroyed so it does not outlive this test.
		bool survived = kept.gameObject;
		Object.Destroy(kept.gameObject);

		Assert.True(survived);
		Assert.False(other);
	}

	[Fact]
	public void DeletePlayerPrefErasesSavedSettingsAtStart()
	{
		PlayerPrefs.SetInt("MusicOn", 0);
		PlayerPrefs.SetString("Language", "French");
		Load<DeletePlayerPref>("Reset");
		// Loading alone erases nothing; the prefs go on the first frame.
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn", 1));

		Engine.Step(0.02f);

		Assert.Equal(1, PlayerPrefs.GetInt("MusicOn", 1));
		// An erased string reads as empty.
		Assert.Equal("", PlayerPrefs.GetString("Language"));
	}

	[Fact]
	public void FrameRateLimitSetsThePlatformDefaultRate()
	{
		Application.targetFrameRate = 30;
		Load<FrameRateLimit>("FrameRate");
		// The rate is set during Load, with no frame stepped.
		Assert.Equal(-1, Application.targetFrameRate);
	}
}
