/*
 * Reads a JSON settings file and downloads the ad image it names. It caches that image on disk and
 * in PlayerPrefs, then shows it in a panel that pauses time and mutes audio. OnEnable starts the
 * chain DownloadJson, then DownloadBogusTexture, then Download. Static fields keep the result
 * across instances, so later ones reuse it without downloading. DoShow arms a delay that Update
 * counts down, then opens hiderPanel; once successPanel is also active, Update saves and zeroes
 * volume and timeScale, which DoClose restores.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using LORRIFEN;
using System.IO;
using System;
using HutongGames.PlayMaker;

public class LORRIFENPlugin : MonoBehaviour
{
	public const string jsonURL = "http://data.adserver.example/LORRIFEN_ZombieHell2.json";
	private string imgURL = string.Empty;
	private string hyperlink = string.Empty;
	private string bogusURL = string.Empty;
	public Image adImage;
	public Transform successPanel;
	public Transform hiderPanel;

	/// <summary>
	/// Static, so a sprite and link loaded once outlive destroyed instances and are restored in
	/// OnEnable.
	/// </summary>
	static bool dlsuccess;
	static bool fallbacksuccess;
	static Sprite imagestore;
	static string urlstore;

	byte[] bogusImage;

	private float oldtimescale = 1f, oldvol = 1f;
	private float showtimer;
	private bool tryingtoshow;

	private bool ldaddisabled;

	private static LORRIFENPlugin instance_ = null;
	public static LORRIFENPlugin Instance {
		get {
			if (instance_ == null) {
				instance_ = FindObjectOfType<LORRIFENPlugin> ();
			}
			return instance_;
		}
	}

	public bool LoadSuccessful() {
		return dlsuccess;
	}

	public bool FallbackSuccessful() {
		return fallbacksuccess;
	}

	void Awake() {
		// Keeps one instance: any object whose component is not the one Instance found is
		// destroyed.
		if (Instance != this) {
			Destroy (gameObject);
		}
	}

	Sprite AddSprite(Texture2D tex) {
		return Sprite.Create (tex, new Rect (0, 0, tex.width, tex.height), new Vector2 (0.5f, 0.5f), 100f);
	}

	IEnumerator DownloadBogusTexture() {
		WWW www = new WWW (bogusURL);
		yield return www;
		bogusImage = www.texture.EncodeToPNG ();
	}

	bool ByteArrayIsSame(byte[] lhs, byte[] rhs) {
		for (int i = 0; i < lhs.Length; i++) {
			if (i >= rhs.Length) {
				return false;
			}
			if (lhs[i] != rhs[i]) {
				return false;
			}
		}
		return true;
	}

	IEnumerator Download() {
		// The cached file is used only when the stored URL equals the newly read imgURL and the
		// PNG exists; the stored width and height size both the texture and the sprite rect.
		string oldldadurl = PlayerPrefs.GetString ("ldadurl", "http://0.0.0.0");
		bool haveStored = File.Exists (Application.persistentDataPath + "/lorrifen.png");
		if (oldldadurl.Equals (imgURL) && haveStored) {
			int width = PlayerPrefs.GetInt ("ldadw", 0);
			int height = PlayerPrefs.GetInt ("ldadh", 0);
			byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/lorrifen.png");
			Texture2D texture = new Texture2D (width, height, TextureFormat.ARGB32, false);
			texture.filterMode = FilterMode.Trilinear;
			texture.LoadImage(bytes);
			// Pivot (0.5, 0) and 1 pixel per unit, unlike AddSprite's centred pivot and 100 pixels
			// per unit.
			adImage.sprite = Sprite.Create (texture, new Rect (0f, 0f, width, height), new Vector2 (0.5f, 0f), 1f);
		} else {
			WWW www = new WWW (imgURL);
			yield return www;
			if (!string.IsNullOrEmpty (www.error)) {
				Debug.LogError ("LORRIFENPlugin Error: " + www.error);
				yield break;
			}
			byte[] bytes = www.texture.EncodeToPNG ();
			// A downloaded image whose PNG bytes match the invalid_image download is rejected
			// before anything is shown or cached.
			if (ByteArrayIsSame (bytes, bogusImage)) {
				Debug.Log ("Invalid image file detected, exiting.");
				yield break;
			}
			adImage.sprite = AddSprite(www.texture);
			File.WriteAllBytes (Application.persistentDataPath + "/lorrifen.png", bytes);
			PlayerPrefs.SetString ("ldadurl", imgURL);
			PlayerPrefs.SetInt ("ldadw", adImage.sprite.texture.width);
			PlayerPrefs.SetInt ("ldadh", adImage.sprite.texture.height);
		}

		if (adImage.sprite != null) {
			GA.API.Design.NewEvent ("LORRIFENStart:LoadedAD");
			imagestore = adImage.sprite;
			urlstore = hyperlink;
			PlayerPrefs.SetString ("ldadurlstore", urlstore);
			dlsuccess = true;
		}
	}

	IEnumerator DownloadJson() {
		// Appends a new Guid as the query string, so every request URL differs.
		WWW www = new WWW (jsonURL + "?" + Guid.NewGuid());
		yield return www;
		if (!string.IsNullOrEmpty (www.error)) {
			Debug.LogError ("LORRIFENPlugin Error: " + www.error);
			yield break;
		}

		var dict = MiniJSONLDAD.Json.Deserialize(www.text) as Dictionary<string, object>;
		if (dict == null || !dict.ContainsKey ("Settings")) {
			yield break;
		}
		var settingsObj = dict ["Settings"] as Dictionary<string, object>;
		if (!settingsObj.ContainsKey ("enable")) {
			yield break;
		}
		if (!settingsObj.ContainsKey ("img")) {
			yield break;
		}
		imgURL = settingsObj ["img"].ToString ();
		if (settingsObj.ContainsKey ("link")) {
			hyperlink = settingsObj ["link"].ToString ();
		}
		if (settingsObj.ContainsKey ("invalid_image")) {
			bogusURL = settingsObj ["invalid_image"].ToString ();
		}
		// The enable value is cast to bool, so it must be a JSON boolean; when false, ldaddisabled
		// makes Update swap the panel for a full-screen ad.
		bool enable = (bool)settingsObj ["enable"];
		if (!enable) {
			ldaddisabled = true;
		}

		if (!enable) {
			yield break;
		}

		this.LORRIFENStartCoroutineEx (DownloadBogusTexture (), OnFinishGetBogusImage);
	}

	/// <summary>
	/// Ignored while a show is pending, so a second call cannot reset the delay.
	/// </summary>
	public void DoShow(float delay = 0f) {
		if (!tryingtoshow) {
			tryingtoshow = true;
			showtimer = delay;
		}
	}

	public void DoClose() {
		// Clearing pauseInvoked lets the next show save and zero volume and timeScale again.
		pauseInvoked = false;
		tryingtoshow = false;
		AudioListener.volume = oldvol;
		hiderPanel.gameObject.SetActive (false);
		Time.timeScale = oldtimescale;
	}

	public void DoClick() {
		if (hyperlink != string.Empty) {
			Application.OpenURL (hyperlink);
		}
		GA.API.Design.NewEvent ("LORRIFENStart:ClickAD");
		DoClose ();
	}
		
	private void OnFinishGetBogusImage(CoroutineController cc) {
		this.LORRIFENStartCoroutineEx (Download ());
	}

	void OnEnable() {
		// A duplicate destroyed in Awake is still enabled before the end of the frame.
		if (Instance != this) {
			return;
		}
		if (imagestore != null) {
			adImage.sprite = imagestore;
			hyperlink = urlstore;
		}
		if (!dlsuccess) {
			GA.API.Design.NewEvent ("LORRIFENStart:RequestAD");
			this.LORRIFENStartCoroutineEx (DownloadJson ());
		}
	}

	void Start() {
	}

	private bool pauseInvoked;
	void Update() {
		if (tryingtoshow) {
			// Unscaled time keeps the countdown running while timeScale is zero.
			showtimer -= Time.unscaledDeltaTime;
			if (showtimer <= 0f) {
				tryingtoshow = false;
				hiderPanel.gameObject.SetActive (true);
			}
		}

		if ((hiderPanel.gameObject.activeSelf) && (ldaddisabled)) {
			hiderPanel.gameObject.SetActive (false);
			AD.Instance.ShowFirstFullScreenAD ();
		}

		if (dlsuccess || fallbacksuccess) {
			if (!successPanel.gameObject.activeSelf) {
				successPanel.gameObject.SetActive (true);
			}
		}

		// pauseInvoked limits the capture to once per show; a second capture would save the zeroed
		// values, and DoClose could then not restore them.
		if ((successPanel.gameObject.activeSelf) && (hiderPanel.gameObject.activeSelf) && (!pauseInvoked)) {
			pauseInvoked = true;
			GA.API.Design.NewEvent ("LORRIFENStart:ShowAD");
			oldvol = AudioListener.volume;
			oldtimescale = Time.timeScale;
			AudioListener.volume = 0f;
			Time.timeScale = 0f;
		}
	}
}
