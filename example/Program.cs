// The short example: plays Unity's part for the weapon-shop scene. It builds the scene the way
// Unity loads it (objects inactive, components added, inspector fields set, then activated),
// runs a frame, prints the shop, then presses the shop buttons named on the command line.
// Usage: dotnet run --project example -- [weapon index | WeaponsUIManager method]...
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
	static void Main(string[] args)
	{
		Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "SavedGame");
		// A player's earlier games would have left some coins; later starts go on from the save.
		if (PlayerPrefs.GetInt("TotalCoin", -1) < 0)
			PlayerPrefs.SetInt("TotalCoin", 5000);

		new GameObject("GameSettings").AddComponent<GameSettings>();
		LoadDataObjects();
		WeaponsUIManager shop = LoadShop();

		Engine.Step(0.02f);
		Print(shop, "shop");
		foreach (string button in args)
		{
			if (int.TryParse(button, out int weaponIndex))
				SelectWeapon(shop, weaponIndex);
			else
				typeof(WeaponsUIManager).GetMethod(button).Invoke(shop, null);
			Engine.Step(0.02f);
			Print(shop, button);
		}
	}

	// The scene's data sheets, loaded as DataObjects wakes (the tests load the same scene).
	public static DataObjects LoadDataObjects()
	{
		GameObject data = new GameObject("DataObjects");
		data.SetActive(false);
		DataObjects dataObjects = data.AddComponent<DataObjects>();
		dataObjects.mySceneLevelParameters = AddSheet(data, "SceneLevelParameters");
		dataObjects.myWeaponsParameters = AddSheet(data, "WeaponsParameters");
		data.SetActive(true);
		return dataObjects;
	}

	// The managers and the shop screen with a widget object for each of its inspector fields.
	public static WeaponsUIManager LoadShop()
	{
		GameObject managers = new GameObject("Managers");
		managers.AddComponent<PlayingDataManager>();
		managers.AddComponent<PlayerLevelManager>();
		managers.AddComponent<WeaponsManager>();

		GameObject ui = new GameObject("WeaponsUI");
		ui.SetActive(false);
		WeaponsUIManager shop = ui.AddComponent<WeaponsUIManager>();
		foreach (FieldInfo field in typeof(WeaponsUIManager).GetFields())
		{
			GameObject widget = new GameObject(field.Name);
			widget.transform.parent = ui.transform;
			if (field.FieldType == typeof(GameObject))
				field.SetValue(shop, widget);
			else
				field.SetValue(shop, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(widget, null));
		}
		ui.SetActive(true);
		return shop;
	}

	// Shows that weapon in the shop, as the shop's weapon list does.
	public static void SelectWeapon(WeaponsUIManager shop, int weaponIndex)
	{
		WeaponsManager.Instance.CurrentWeaponIndex = weaponIndex;
		shop.RefreshWeaponParameters();
		shop.RefreshWeaponModel();
	}

	static SheetData AddSheet(GameObject data, string workSheetName)
	{
		SheetData sheet = data.AddComponent<SheetData>();
		sheet.workSheetName = workSheetName;
		return sheet;
	}

	static void Print(WeaponsUIManager shop, string title)
	{
		Console.WriteLine("== " + title + ": " + PlayingDataManager.Instance.totalCoin + " coins");
		foreach (FieldInfo field in typeof(WeaponsUIManager).GetFields())
		{
			object widget = field.GetValue(shop);
			GameObject widgetObject = widget as GameObject ?? ((Component)widget).gameObject;
			string shown = widget is UILabel label ? label.text
				: widget is UIProgressBar bar ? bar.value.ToString("0.00")
				: widget is UISprite sprite ? sprite.spriteName + " (alpha " + sprite.alpha + ")"
				: "button";
			Console.WriteLine("  " + field.Name.PadRight(32) + (widgetObject.activeSelf ? shown : "(hidden)"));
		}
	}
}
