using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The parts of the game that talk to servers, run over loopback against the web stand-ins: the
/// developer data refresh (BtnRefreshData, RefreshGoogleData) and the ad banner (LORRIFENPlugin).
/// The plugin keeps its download in statics for the whole process, so each test resets them by
/// reflection, as a new start of the game has them.
/// </summary>
public class OnlineTests : SceneTest, IDisposable
{
	readonly IWebProxy proxy = HttpClient.DefaultProxy;
	readonly TextWriter stdout = Console.Out, stderr = Console.Error;
	readonly StringWriter log = new StringWriter(), errors = new StringWriter();
	string CachedAd => Path.Combine(Application.persistentDataPath, "lorrifen.png");

	public OnlineTests()
	{
		ResetPlugin();
		GA.Events.Clear();
		AD.Instance.Requests.Clear();
		Application.openedURLs.Clear();
		Console.SetOut(log);
		Console.SetError(errors);
	}

	void IDisposable.Dispose()
	{
		HttpClient.DefaultProxy = proxy;
		Console.SetOut(stdout);
		Console.SetError(stderr);
		Dispose();
	}

	static void ResetPlugin()
	{
		foreach (FieldInfo field in typeof(LORRIFENPlugin).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
	}

	// Steps frames until done, waiting a little between them for the downloads.
	static void StepUntil(Func<bool> done)
	{
		for (Stopwatch watch = Stopwatch.StartNew(); ; Thread.Sleep(5))
		{
			Engine.Step(0.02f);
			if (done())
				return;
			Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
		}
	}

	// The stand-ins, also set as the proxy as a run sets http_proxy: the ad plugin's fixed address
	// needs it, and loopback addresses bypass it.
	static WebServer Serve(params string[] settings)
	{
		WebServer server = new WebServer(settings);
		HttpClient.DefaultProxy = new WebProxy(server.Url(""));
		return server;
	}

	static LORRIFENPlugin StartPlugin()
	{
		return Load<LORRIFENPlugin>("LORRIFEN", plugin =>
		{
			plugin.adImage = Load<Image>("AdImage", null, plugin.transform);
			plugin.successPanel = Load<Transform>("SuccessPanel", null, plugin.transform);
			plugin.hiderPanel = Load<Transform>("HiderPanel", null, plugin.transform);
			plugin.successPanel.gameObject.SetActive(false);
			plugin.hiderPanel.gameObject.SetActive(false);
		});
	}

	[Fact]
	public void DebugRefreshSavesEachServedSheetShowsProgressAndReloadsTheSheets()
	{
		// Served sheets: the game's, with another first weapon and without ZombieParameters, so a
		// sheet fails before the end.
		string served = Path.Combine(Application.persistentDataPath, "served");
		Directory.CreateDirectory(served);
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", "Data")))
			File.Copy(file, Path.Combine(served, Path.GetFileName(file)));
		File.Delete(Path.Combine(served, "ZombieParameters.json"));
		string weaponsFile = Path.Combine(served, "WeaponsParameters.json");
		File.WriteAllText(weaponsFile, File.ReadAllText(weaponsFile).Replace("\"M4A1\"", "\"M16\""));
		using WebServer server = Serve("--DataFolder=" + served);
		LoadSettings(DevelopMode.Debug);
		SheetData weapons = LoadSheet("WeaponsParameters");
		Load<RefreshGoogleData>("RefreshData", refresh =>
		{
			refresh.webServiceUrl = server.Url("exec");
			refresh.sheetDatas = new[] { weapons };
		});
		BtnRefreshData button = Load<BtnRefreshData>("BtnRefreshData");
		Engine.Step(0.02f);
		Assert.Equal("M4A1", weapons.GetStringValue(0, "Name"));

		// The OnClick message, delivered inside the next frame as NGUI does, so that frame shows "1/8".
		button.Invoke("OnClick", 0f);
		List<string> shown = new List<string>();
		StepUntil(() =>
		{
			string labels = string.Join("|", GUILayout.labels);
			if (labels != "" && !shown.Contains(labels))
				shown.Add(labels);
			return labels == "";
		});

		Assert.Equal(Enumerable.Range(1, 8).Select(i => "Downloading... " + i + "/8|" + (i > 2 ? "404 Not Found" : "")), shown);
		foreach (string sheet in new[] { "SceneLevelParameters", "PlayerLevelParameters", "WeaponsParameters", "GrenadeParameters", "ShieldParameters", "PropsParameters", "PropsParameters02" })
			Assert.Equal(File.ReadAllText(Path.Combine(served, sheet + ".json")), File.ReadAllText(Path.Combine(Application.persistentDataPath, sheet + ".json")));
		Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "ZombieParameters.json")));
		Assert.Equal("WWW failed: 404 Not Found", errors.ToString().Trim().ReplaceLineEndings("\n"));
		Assert.Equal("M16", weapons.GetStringValue(0, "Name"));
	}

	[Fact]
	public void ReleaseBuildRemovesTheRefreshButtonAndItsDownloader()
	{
		LoadSettings(DevelopMode.Release);
		RefreshGoogleData refresh = Load<RefreshGoogleData>("RefreshData");
		BtnRefreshData button = Load<BtnRefreshData>("BtnRefreshData");
		Engine.Step(0.02f);

		Assert.True(refresh.gameObject == null);
		Assert.True(button.gameObject == null);
	}

	[Fact]
	public void AdBannerDownloadsCachesShowsPausesAndOpensItsLink()
	{
		using WebServer server = Serve();
		LORRIFENPlugin plugin = StartPlugin();
		// Shown and closed before the ad has downloaded: nothing was paused, so the sound stays on.
		plugin.DoShow();
		Engine.Step(0.02f);
		plugin.DoClose();
		Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
		StepUntil(plugin.LoadSuccessful);
		Engine.Step(0.02f);

		byte[] ad = File.ReadAllBytes(Path.Combine(server.Folder, "ads", "ad.png"));
		Assert.Equal(ad, plugin.adImage.sprite.texture.EncodeToPNG());
		Assert.Equal(ad, File.ReadAllBytes(CachedAd));
		Assert.Equal("http://data.adserver.example/ad.png", PlayerPrefs.GetString("ldadurl"));
		Assert.Equal((8, 4), (PlayerPrefs.GetInt("ldadw"), PlayerPrefs.GetInt("ldadh")));
		Assert.True(plugin.successPanel.gameObject.activeSelf);
		GameObject hider = plugin.hiderPanel.gameObject;
		Assert.False(hider.activeSelf);

		Time.timeScale = 0.5f;
		AudioListener.volume = 0.8f;
		plugin.DoShow(0.5f);
		Engine.Step(0.3f);
		Assert.False(hider.activeSelf);
		Engine.Step(0.3f);
		Assert.True(hider.activeSelf);
		Engine.Step(0.02f);
		Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));

		plugin.DoClick();
		Assert.Equal(new[] { "http://www.example.com/" }, Application.openedURLs);
		Assert.False(hider.activeSelf);
		Assert.Equal((0.5f, 0.8f), (Time.timeScale, AudioListener.volume));
		Assert.Equal(new[] { "LORRIFENStart:RequestAD", "LORRIFENStart:LoadedAD", "LORRIFENStart:ShowAD", "LORRIFENStart:ClickAD" }, GA.Events);
	}

	// A later start of the game: a new scene with the plugin's statics as a new process has them.
	static LORRIFENPlugin Restart()
	{
		Engine.LoadScene();
		ResetPlugin();
		LORRIFENPlugin plugin = StartPlugin();
		StepUntil(plugin.LoadSuccessful);
		return plugin;
	}

	[Fact]
	public void LaterStartShowsTheCachedFileForTheSameAdAddressAndDownloadsANewOne()
	{
		using WebServer server = Serve();
		StepUntil(StartPlugin().LoadSuccessful);
		// Another picture in the cache file: a download would put the served ad back.
		byte[] other = File.ReadAllBytes(Path.Combine(server.Folder, "ads", "invalid.png"));
		File.WriteAllBytes(CachedAd, other);

		LORRIFENPlugin plugin = Restart();

		Assert.Equal(other, plugin.adImage.sprite.texture.EncodeToPNG());
		Assert.Equal(other, File.ReadAllBytes(CachedAd));

		// The cache was saved for another address: the served ad is downloaded again.
		PlayerPrefs.SetString("ldadurl", "http://data.adserver.example/old.png");
		Restart();
		Assert.Equal(File.ReadAllBytes(Path.Combine(server.Folder, "ads", "ad.png")), File.ReadAllBytes(CachedAd));
	}

	[Fact]
	public void AdImageEqualToTheInvalidImageIsRefused()
	{
		using WebServer server = Serve("--AdImage=invalid.png");
		LORRIFENPlugin plugin = StartPlugin();
		StepUntil(() => log.ToString().Contains("Invalid image file detected") || plugin.LoadSuccessful());
		Engine.Step(0.02f);

		Assert.Null(plugin.adImage.sprite);
		Assert.False(plugin.LoadSuccessful());
		Assert.False(File.Exists(CachedAd));
		Assert.False(plugin.successPanel.gameObject.activeSelf);
		Assert.Equal(new[] { "LORRIFENStart:RequestAD" }, GA.Events);
	}

	[Fact]
	public void DisabledAdHidesAShownPanelAndAsksForAFullScreenAd()
	{
		using WebServer server = Serve("--AdEnabled=false");
		LORRIFENPlugin plugin = StartPlugin();
		plugin.DoShow();
		Engine.Step(0.02f);
		Assert.True(plugin.hiderPanel.gameObject.activeSelf);
		StepUntil(() => AD.Instance.Requests.Count > 0);
		Engine.Step(0.02f);

		Assert.Equal(new[] { "ShowFirstFullScreenAD" }, AD.Instance.Requests);
		Assert.False(plugin.hiderPanel.gameObject.activeSelf);
		Assert.Null(plugin.adImage.sprite);
		Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
		Assert.Equal(new[] { "LORRIFENStart:RequestAD" }, GA.Events);
	}
}
