/*
 * Opens the weapon shop on a prepared save and checks what WeaponsUIManager shows and writes back.
 * OpenShop sets coins and player level in PlayerPrefs, then loads settings, data objects and the
 * shop and steps one frame, so any PlayerPrefs a test wants the shop to see must be written before
 * calling it. The tests then press the shop's buttons through its public methods or
 * Program.SelectWeapon and read labels, buttons, PlayerPrefsX arrays indexed by weapon, and
 * PlayingDataManager's coin total.
 */
using System.Reflection;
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
		Program.LoadDataObjects();
		shop = Program.LoadShop();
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
		// Fire rate runs from 5.0 at level 0 to 10 at level 5, one per level, and the bar is level
		// over five: 0 here, 0.2 after one upgrade, 1 at the top.
		Assert.Equal(0f, shop.prgb_fireRate_ProgressBar.value);
		Assert.Equal("500", shop.label_bulletOwned.text);
		// label_price is the price of a hundred rounds for the shown weapon, as BuyBullet spends
		// it.
		Assert.Equal("$50", shop.label_price.text);
		Assert.False(shop.unLockButton.gameObject.activeSelf);
		Assert.False(shop.equiptButton.gameObject.activeSelf);
		Assert.True(shop.label_equipted.gameObject.activeSelf);
		// A fresh save unlocks only weapon 0, with 500 rounds and that weapon shown as equipped.
		Assert.Equal(new[] { true, false, false }, PlayerPrefsX.GetBoolArray("weaponUnlock", false, 3));
	}

	[Fact]
	public void UnlocksAWeaponForFreeWithTenClipsOnceThePlayerReachesItsLevel()
	{
		OpenShop(0, playerLevel: 5);

		// Selecting the weapon is what unlocks it at level 5: no coins are spent and ten clips of
		// 30, 300 rounds, are written to its slot of bulletOwned.
		Program.SelectWeapon(shop, 1);

		Assert.Equal("AK47", shop.label_weaponName.text);
		Assert.False(shop.unLockButton.gameObject.activeSelf);
		Assert.True(shop.equiptButton.gameObject.activeSelf);
		Assert.False(shop.label_equipted.gameObject.activeSelf);
		Assert.Equal("300", shop.label_bulletOwned.text);
		Assert.Equal(new[] { 500, 300, 0 }, PlayerPrefsX.GetIntArray("bulletOwned", 0, 3));
		Program.SelectWeapon(shop, 2);
		// SCAR is still locked at level 5: the unlock button shows while buy and equip are hidden.
		Assert.True(shop.unLockButton.gameObject.activeSelf);
		Assert.False(shop.buyButton.activeSelf);
		Assert.False(shop.equiptButton.gameObject.activeSelf);
	}

	[Fact]
	public void UpgradesEachStatWhenThePlayerCanPayAndSavesTheLevel()
	{
		// The last upgrade spends the last coins: exactly its price is enough.
		OpenShop(500);

		// Each upgrade adds one level for weapon 0 only; fire rate costs 100 of the 500, and the
		// five together use all of it.
		shop.UpgradeFireRate();
		shop.UpgradeClipSize();
		shop.UpgradeReload();
		shop.UpgradeDamage();
		shop.UpgradeAccuracy();

		Assert.Equal(0, PlayingDataManager.Instance.totalCoin);
		foreach (string stat in new[] { "FireRate", "ClipSize", "Reload", "Damage", "Accuracy" })
			Assert.Equal(new[] { 1, 0, 0 }, PlayerPrefsX.GetIntArray("Weapons" + stat + "CurrentLevel", 0, 3));
		Assert.Equal("6.0/S", shop.label_fireRate_CurrentValue.text);
		Assert.Equal("7.0/S", shop.label_fireRate_NextLevelValue.text);
		Assert.Equal("32", shop.label_clipSize_CurrentValue.text);
		Assert.Equal("1.2S", shop.label_reload_CurrentValue.text);
		Assert.Equal("22.0", shop.label_damage_CurrentValue.text);
		Assert.Equal("64.0", shop.label_accuracy_CurrentValue.text);
		// Level 1 of five fills 0.2 of the accuracy bar.
		Assert.Equal(0.2f, shop.prgb_accuracy_ProgressBar.value);
	}

	[Fact]
	public void DoesNotUpgradeWithoutEnoughCoinsOrPastTheTopLevel()
	{
		// Written before OpenShop so the shop loads fire rate already at its top level, 5.
		PlayerPrefsX.SetIntArray("WeaponsFireRateCurrentLevel", new[] { 5, 0, 0 });
		OpenShop(99);

		// Fire rate cannot go past level 5 and damage costs more than 99, so neither upgrade
		// spends anything.
		shop.UpgradeFireRate();
		shop.UpgradeDamage();

		Assert.Equal(99, PlayingDataManager.Instance.totalCoin);
		Assert.Equal(new[] { 0, 0, 0 }, PlayerPrefsX.GetIntArray("WeaponsDamageCurrentLevel", 0, 3));
		Assert.Equal("10.0/S", shop.label_fireRate_CurrentValue.text);
		// At the top level the next-value and price labels are emptied.
		Assert.Equal(string.Empty, shop.label_fireRate_NextLevelValue.text);
		Assert.Equal(string.Empty, shop.label_fireRate_UpgradePrice.text);
		Assert.Equal(1f, shop.prgb_fireRate_ProgressBar.value);

		PlayingDataManager.Instance.AddCoin(1000);
		// Even with 1099 coins the top level refuses the upgrade.
		shop.UpgradeFireRate();
		Assert.Equal(1099, PlayingDataManager.Instance.totalCoin);
		Assert.Equal(new[] { 5, 0, 0 }, PlayerPrefsX.GetIntArray("WeaponsFireRateCurrentLevel", 0, 3));
	}

	[Fact]
	public void UnlockingWithCoinsGivesNineClipsAndALoadedOne()
	{
		OpenShop(2000);
		Program.SelectWeapon(shop, 1);

		// At player level 1 AK47 has to be bought, and its price takes all 2000 coins; its 300
		// rounds are split into 270 owned and a full clip of 30 loaded.
		shop.UnlockWeapon();

		Assert.Equal(0, PlayingDataManager.Instance.totalCoin);
		Assert.Equal(new[] { true, true, false }, PlayerPrefsX.GetBoolArray("weaponUnlock", false, 3));
		Assert.Equal(new[] { 500, 270, 0 }, PlayerPrefsX.GetIntArray("bulletOwned", 0, 3));
		Assert.Equal(new[] { 0, 30, 0 }, PlayerPrefsX.GetIntArray("bulletClipLeft", 0, 3));
		Assert.False(shop.unLockButton.gameObject.activeSelf);
		Assert.Equal("$60", shop.label_price.text);

		Program.SelectWeapon(shop, 2);
		// With no coins left the SCAR unlock does nothing and its button stays.
		shop.UnlockWeapon();
		Assert.Equal(0, PlayingDataManager.Instance.totalCoin);
		Assert.True(shop.unLockButton.gameObject.activeSelf);
	}

	[Fact]
	public void BuysAHundredRoundsOrWhatTheLastCoinsPayFor()
	{
		OpenShop(80);

		// 100 rounds for 50 coins: 80 becomes 30 coins and 500 becomes 600 rounds; the second buy
		// gets 60 rounds for the last 30 coins.
		shop.BuyBullet();
		Assert.Equal(30, PlayingDataManager.Instance.totalCoin);
		Assert.Equal("600", shop.label_bulletOwned.text);

		shop.BuyBullet();
		Assert.Equal(0, PlayingDataManager.Instance.totalCoin);
		Assert.Equal(new[] { 660, 0, 0 }, PlayerPrefsX.GetIntArray("bulletOwned", 0, 3));
	}

	[Fact]
	public void ShowsTheEquippedWeaponsAndHidesAnEmptySlot()
	{
		OpenShop(0);

		// Slot 1 holds weapon 0 on a fresh save and slot 2 is hidden by alpha 0; storing weapon
		// index 2 in WeaponEquipt02 shows SCAR there.
		shop.RefreshWeaponEquip();
		Assert.Equal("M4A1", shop.sprite_weaponEquipt01.spriteName);
		Assert.Equal(1f, shop.sprite_weaponEquipt01.alpha);
		Assert.Equal(0f, shop.sprite_weaponEquipt02.alpha);

		PlayerPrefs.SetInt("WeaponEquipt02", 2);
		shop.RefreshWeaponEquip();
		Assert.Equal("SCAR", shop.sprite_weaponEquipt02.spriteName);
		Assert.Equal(1f, shop.sprite_weaponEquipt02.alpha);
	}

	[Fact]
	public void ReplacesThePreviewWithTheCurrentWeaponsModel()
	{
		OpenShop(0);
		// currentModel is private, so it is read by reflection.
		FieldInfo currentModel = typeof(WeaponsUIManager).GetField("currentModel", BindingFlags.NonPublic | BindingFlags.Instance);

		shop.RefreshWeaponModel();
		GameObject first = (GameObject)currentModel.GetValue(shop);
		Program.SelectWeapon(shop, 2);
		GameObject second = (GameObject)currentModel.GetValue(shop);

		// == is used so UnityEngine.Object's equality decides; once weapon 2 is selected the first
		// model must compare equal to null, and the new SCAR clone sits at x = -10.
		Assert.True(first == null);
		Assert.Equal("SCAR(Clone)", second.name);
		Assert.Equal(-10f, second.transform.position.x);
	}
}
