using UnityEngine;
using Xunit;

/// <summary>
/// The weapon shop scene: WeaponsUIManager over the weapons sheet (M4A1, AK47, SCAR), the
/// managers and the saved game.
/// </summary>
public class WeaponShopTests : SceneTest
{
	WeaponsUIManager shop;

	WeaponsUIManager OpenShop(int coins, int playerLevel = 1)
	{
		PlayerPrefs.SetInt("TotalCoin", coins);
		PlayerPrefs.SetInt("CurrentPlayerLevel", playerLevel);
		LoadSettings(DevelopMode.Release);
		Load<DataObjects>("DataObjects", data =>
		{
			data.mySceneLevelParameters = Load<SheetData>("Scenes", s => s.workSheetName = "SceneLevelParameters");
			data.myWeaponsParameters = Load<SheetData>("Weapons", s => s.workSheetName = "WeaponsParameters");
		});
		GameObject managers = new GameObject("Managers");
		managers.AddComponent<PlayingDataManager>();
		managers.AddComponent<PlayerLevelManager>();
		managers.AddComponent<WeaponsManager>();
		shop = Load<WeaponsUIManager>("WeaponsUI", ui =>
		{
			foreach (var field in typeof(WeaponsUIManager).GetFields())
			{
				GameObject widget = new GameObject(field.Name);
				if (field.FieldType == typeof(GameObject))
					field.SetValue(ui, widget);
				else
					field.SetValue(ui, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(widget, null));
			}
		});
		Engine.Step(0.02f);
		return shop;
	}

	[Fact]
	public void ShowsWeaponZeroUnlockedWithStarterAmmoOnAFreshSave()
	{
		OpenShop(1000);

		Assert.Equal("M4A1", shop.label_weaponName.text);
		Assert.Equal("1/3", shop.label_index.text);
		Assert.Equal("5.0/S", shop.label_fireRate_CurrentValue.text);
		Assert.Equal("6.0/S", shop.label_fireRate_NextLevelValue.text);
		Assert.Equal("10/S", shop.label_fireRate_maxValue.text);
		Assert.Equal("$100", shop.label_fireRate_UpgradePrice.text);
		Assert.Equal("30", shop.label_clipSize_CurrentValue.text);
		Assert.Equal(0f, shop.prgb_fireRate_ProgressBar.value);
		Assert.Equal("500", shop.label_bulletOwned.text);
		Assert.Equal("$50", shop.label_price.text);
		Assert.False(shop.unLockButton.gameObject.activeSelf);
		Assert.True(shop.label_equipted.gameObject.activeSelf);
		Assert.Equal(new[] { true, false, false }, PlayerPrefsX.GetBoolArray("weaponUnlock", false, 3));
	}
}
