/*
 * The settings components are loaded after GameSettings in Release mode, read PlayerPrefs on their
 * first frame, and push the result into the UI and MasterAudio's static mute flags. Tests set the
 * prefs or flags first, then click with SendMessage("OnClick") or set a slider value and check
 * both the saved pref and the applied state. OpenLanguageMenu builds a grid of eleven language
 * items, each with a UILabel child, and keeps its UICenterOnChild in a field for the language
 * tests. The countdown test loads the data objects so the survival manager can read the selected
 * level's time.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The settings menu (music, sound, camera sensitivity, language), the start of the playlist and
/// the survival countdown.
/// </summary>
public class SettingsTests : SceneTest
{
	[Fact]
	public void MusicToggleSavesAndMutesAndThePlaylistStartsMutedAfterAFifthOfASecond()
	{
		// With no music setting saved yet, the playlist starts unmuted.
		MasterAudio.PlaylistsMuted = true;
		Load<DelayedStartPlaylist>("FirstPlaylist", p => p.gameObject.AddComponent<PlaylistController>());
		Engine.Step(0.25f);
		// The first playlist's delayed start has passed and, with no saved music setting, turns
		// muting off.
		Assert.False(MasterAudio.PlaylistsMuted);

		LoadSettings(DevelopMode.Release);
		UIToggle toggle = Load<UIToggle>("MusicToggle", t => t.gameObject.AddComponent<MusicOnOffChecker>());
		Engine.Step(0.02f);
		// With nothing saved the toggle starts on.
		Assert.True(toggle.value);

		// The click turns music off at once, saving 0 and muting the playlists.
		toggle.gameObject.SendMessage("OnClick");
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn", 1));
		Assert.True(MasterAudio.PlaylistsMuted);

		// Cleared so the next assert shows the delayed start muting again from the saved 0.
		MasterAudio.PlaylistsMuted = false;
		PlaylistController playlist = Load<PlaylistController>("Playlist", p =>
		{
			p.songs.AddRange(new[] { "Theme", "Battle" });
			p.gameObject.AddComponent<DelayedStartPlaylist>();
		});
		Engine.Step(0.15f);
		// 0.15 s is still under the fifth of a second, so no song yet.
		Assert.Null(playlist.currentSong);
		Engine.Step(0.1f);
		Engine.Step(0.1f);
		// The two further frames bring the total to 0.35 s, and the first song plays muted.
		Assert.Equal("Theme", playlist.currentSong);
		Assert.True(MasterAudio.PlaylistsMuted);

		toggle.gameObject.SendMessage("OnClick");
		// The fallback of 0 shows a 1 was really saved.
		Assert.Equal(1, PlayerPrefs.GetInt("MusicOn", 0));
		Assert.False(MasterAudio.PlaylistsMuted);
	}

	[Fact]
	public void SoundToggleAppliesTheSavedStateAsItStartsAndAClickSavesAndUnmutesTheEffects()
	{
		PlayerPrefs.SetInt("SoundOn", 0);
		MasterAudio.MixerMuted = false;
		LoadSettings(DevelopMode.Release);
		UIToggle toggle = Load<UIToggle>("SoundToggle", t => t.gameObject.AddComponent<SoundOnOffChecker>());
		Engine.Step(0.02f);
		Assert.False(toggle.value);
		// The saved 0 is applied on the first frame: toggle off and mixer muted.
		Assert.True(MasterAudio.MixerMuted);

		toggle.gameObject.SendMessage("OnClick");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOn", 0));
		Assert.False(MasterAudio.MixerMuted);
	}

	[Fact]
	public void SensitivitySliderShowsHalfTheSavedValueAndSavesTwiceTheSliderValue()
	{
		PlayerPrefs.SetFloat("CameraSensitivity", 1.5f);
		LoadSettings(DevelopMode.Release);
		UILabel label = new GameObject("Value").AddComponent<UILabel>();
		UISlider slider = Load<UISlider>("Slider", s =>
		{
			SliderCameraSensitivityControl control = s.gameObject.AddComponent<SliderCameraSensitivityControl>();
			control.mySlider = s;
			control.myLabel = label;
		});
		Engine.Step(0.02f);
		// The slider shows half the saved 1.5, and the label shows the full value.
		Assert.Equal(0.75f, slider.value);
		Assert.Equal("1.5", label.text);

		slider.value = 0.4f;
		// Setting the value saves twice 0.4 at once, with no frame stepped.
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("CameraSensitivity"));
		Assert.Equal("0.8", label.text);
	}

	/// <summary>
	/// Native names in item order 00 to 10; index 4 is German and index 10 Japanese.
	/// </summary>
	static readonly string[] NativeNames = { "English", "简体中文", "繁體中文", "Française", "Deutsch", "Português", "Italiano", "Español", "Pусский", "한국의", "日本語" };

	UICenterOnChild centre;

	Transform OpenLanguageMenu()
	{
		// The grid sits nearest item 03, so the first Recenter picks that one.
		centre = Load<UICenterOnChild>("LanguageGrid", c => c.transform.position = new Vector3(290, 0, 0));
		for (int i = 0; i < NativeNames.Length; i++)
		{
			GameObject item = new GameObject(i.ToString("00") + "_languageItem");
			item.transform.parent = centre.transform;
			item.transform.position = new Vector3(100 * i, 0, 0);
			// Each item gets a child named UILabel, which LanguageSelect fills with the native
			// name.
			Load<UILabel>("UILabel", parent: item.transform);
		}
		Load<LanguageSelect>("LanguageSelect", l =>
		{
			l.centeronchild = centre;
			l.languageGrid = centre.transform;
		});
		Engine.Step(0.02f);
		return centre.transform;
	}

	[Fact]
	public void LanguageMenuLabelsTheItemsCentresOnTheSavedOneAndSavesTheCentredOne()
	{
		PlayerPrefs.SetString("SavedLanguage", "German");

		Transform grid = OpenLanguageMenu();

		for (int i = 0; i < NativeNames.Length; i++)
			Assert.Equal(NativeNames[i], grid.GetChild(i).FindChild("UILabel").GetComponent<UILabel>().text);
		// The saved German moves the centre from item 03 to item 04.
		Assert.Equal("04_languageItem", centre.centeredObject.name);
		Assert.Equal("German", I2.Loc.LocalizationManager.CurrentLanguage);

		// Centring on an item sets that language and saves it.
		centre.CenterOn(grid.FindChild("10_languageItem"));
		Assert.Equal("Japanese", I2.Loc.LocalizationManager.CurrentLanguage);
		Assert.Equal("Japanese", PlayerPrefs.GetString("SavedLanguage"));
	}

	[Fact]
	public void LanguageMenuCentresOnTheFirstLanguageWhenNoneIsSaved()
	{
		OpenLanguageMenu();
		// With nothing saved, the menu picks item 00 instead of the nearest item 03.
		Assert.Equal("00_languageItem", centre.centeredObject.name);
	}

	[Fact]
	public void SurvivalCountdownStartsFromTheLevelsTimeAndStopsAtZero()
	{
		PlayerPrefs.SetInt("SelectedLevel", 2);
		LoadSettings(DevelopMode.Release);
		Program.LoadDataObjects();
		Load<TimeLimitedSurvivalManager>("Survival");

		Engine.Step(0.5f);
		// After 0.5 s, 119.5 s remain, so level 2 starts from 120 s.
		Assert.Equal(119.5f, TimeLimitedSurvivalManager.leftTime);
		Engine.Step(119.5f);
		Engine.Step(1f);
		// The countdown reached zero and the extra second does not take it below.
		Assert.Equal(0f, TimeLimitedSurvivalManager.leftTime);
	}
}
