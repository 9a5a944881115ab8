/*
 * Drives a weapon upgrade screen for whichever weapon index WeaponsManager currently reports.
 * Start calls Init, which sizes per-weapon level, unlock and ammo arrays to the sheet's row count,
 * loads them from PlayerPrefsX, and gives the first weapon to a fresh save.
 * RefreshWeaponParameters reads that weapon's sheet row, works out current and next-level stats
 * from the saved levels, and fills labels, progress bars and button visibility. Each purchase
 * method spends coins through PlayingDataManager, saves the changed array and calls
 * RefreshWeaponParameters again. Purchases check prices and maxLevels cached by the last refresh,
 * so a refresh must follow any index change before a purchase.
 */
using UnityEngine;

public class WeaponsUIManager : MonoBehaviour
{
    /// <summary>
    /// Inspector-assigned NGUI widgets; each of the five stats has the same set of a progress bar
    /// and four labels, all written by RefreshWeaponParameters.
    /// </summary>
    public UIProgressBar prgb_fireRate_ProgressBar;

    public UILabel label_fireRate_CurrentValue;
    public UILabel label_fireRate_NextLevelValue;
    public UILabel label_fireRate_maxValue;
    public UILabel label_fireRate_UpgradePrice;

    public UIProgressBar prgb_clipSize_ProgressBar;

    public UILabel label_clipSize_CurrentValue;
    public UILabel label_clipSize_NextLevelValue;
    public UILabel label_clipSize_maxValue;
    public UILabel label_clipSize_UpgradePrice;

    public UIProgressBar prgb_reload_ProgressBar;

    public UILabel label_reload_CurrentValue;
    public UILabel label_reload_NextLevelValue;
    public UILabel label_reload_maxValue;
    public UILabel label_reload_UpgradePrice;

    public UIProgressBar prgb_damage_ProgressBar;

    public UILabel label_damage_CurrentValue;
    public UILabel label_damage_NextLevelValue;
    public UILabel label_damage_maxValue;
    public UILabel label_damage_UpgradePrice;

    public UIProgressBar prgb_accuracy_ProgressBar;

    public UILabel label_accuracy_CurrentValue;
    public UILabel label_accuracy_NextLevelValue;
    public UILabel label_accuracy_maxValue;
    public UILabel label_accuracy_UpgradePrice;

    public UILabel label_equipted;
    public UILabel label_weaponName;
    public UISprite sprite_weapon;

    public UILabel label_price;
    public UILabel label_bulletOwned;
    public UILabel label_index;
    public UIButton unLockButton;
    public UIButton equiptButton;
    public GameObject buyButton;

    public UISprite sprite_weaponEquipt01;
    public UISprite sprite_weaponEquipt02;


    /// <summary>
    /// Per-weapon state indexed by sheet row, each array weaponCount long and saved whole under its
    /// own PlayerPrefsX key after every change.
    /// </summary>
    int[] fireRateCurrentLevel;
    int[] clipSizeCurrentLevel;
    int[] reloadCurrentLevel;
    int[] damageCurrentLevel;
    int[] accuracyCurrentLevel;
    bool[] weaponUnlock;

    int[] bulletOwned;
    int[] bulletClipLeft;
    

    SheetData myWeaponsParameters;
    WeaponsManager myWeaponsManager;

    /// <summary>
    /// Stat range for the weapon shown, reloaded from its sheet row on every refresh.
    /// </summary>
    float fireRate_Min;
    float fireRate_Max;

    float clipSize_Min;
    float clipSize_Max;

    float reload_Min;
    float reload_Max;

    float damage_Min;
    float damage_Max;

    float accuracy_Min;
    float accuracy_Max;

    float currentFireRate;
    float currentDamage;
    float currentReload;
    float currentAccuracy;

    int currentWeaponIndex;

    /// <summary>
    /// All five hold the same sheet value, UpgradeCoin, so every stat upgrade of one weapon costs
    /// the same.
    /// </summary>
    int fireRate_UpgradePrice;
    int clipSize_UpgradePrice;
    int reload_UpgradePrice;
    int damage_UpgradePrice;
    int accuracy_UpgradePrice;

    /// <summary>
    /// Divisor for progress bars and next-level steps; a zero from the sheet gives non-finite
    /// floats there.
    /// </summary>
    int maxLevels;

    int unlockLevel;
    int unlockPrice;
    int bulletPrice;

    int weaponCount;


    int currentClipSize;

    string weaponName;

    /// <summary>
    /// Only instance made by RefreshWeaponModel; kept so the next call can destroy it before
    /// spawning another.
    /// </summary>
    GameObject currentModel;
    /// <summary>
    /// Runs once when the component starts; DataObjects.Instance and a WeaponsManager in the scene
    /// must already be available.
    /// </summary>
    void Start()
    {
        Init();
    }

    void Init()
    {
        myWeaponsParameters = DataObjects.Instance.myWeaponsParameters;
        // FindObjectOfType returns null when no active WeaponsManager exists, and the refresh
        // below would then throw on CurrentWeaponIndex.
        myWeaponsManager = FindObjectOfType<WeaponsManager>();

        // The sheet's row count fixes every per-weapon array length and the total shown in
        // label_index.
        weaponCount = myWeaponsParameters.TotalCount;

        fireRateCurrentLevel = new int[weaponCount];
        clipSizeCurrentLevel = new int[weaponCount];
        reloadCurrentLevel = new int[weaponCount];
        damageCurrentLevel = new int[weaponCount];
        accuracyCurrentLevel = new int[weaponCount];
        weaponUnlock = new bool[weaponCount];

        bulletOwned = new int[weaponCount];
        bulletClipLeft = new int[weaponCount];

        // Each read is given weaponCount as its length and 0 or false as the default, so a fresh
        // install starts every weapon at level 0, locked, with no ammo.
        // Copying into arrays sized from the sheet keeps their length tied to weaponCount; CopyTo
        // throws if a saved array comes back longer than that.
        PlayerPrefsX.GetIntArray("WeaponsFireRateCurrentLevel", 0, weaponCount).CopyTo(fireRateCurrentLevel, 0);
        PlayerPrefsX.GetIntArray("WeaponsClipSizeCurrentLevel", 0, weaponCount).CopyTo(clipSizeCurrentLevel, 0);
        PlayerPrefsX.GetIntArray("WeaponsReloadCurrentLevel", 0, weaponCount).CopyTo(reloadCurrentLevel, 0);
        PlayerPrefsX.GetIntArray("WeaponsDamageCurrentLevel", 0, weaponCount).CopyTo(damageCurrentLevel, 0);
        PlayerPrefsX.GetIntArray("WeaponsAccuracyCurrentLevel", 0, weaponCount).CopyTo(accuracyCurrentLevel, 0);
        PlayerPrefsX.GetBoolArray("weaponUnlock", false, weaponCount).CopyTo(weaponUnlock, 0);
        PlayerPrefsX.GetIntArray("bulletOwned", 0, weaponCount).CopyTo(bulletOwned, 0);
        PlayerPrefsX.GetIntArray("bulletClipLeft", 0, weaponCount).CopyTo(bulletClipLeft, 0);
        // A locked first weapon with no ammo marks a fresh save: it is unlocked with 500 bullets
        // and both arrays saved. Once unlocked, the check cannot pass again, and bulletClipLeft is
        // left at 0.
        if (!weaponUnlock[0]&&bulletOwned[0]==0)
        {
            weaponUnlock[0] = true;
            bulletOwned[0] = 500;
            PlayerPrefsX.SetIntArray("bulletOwned", bulletOwned);
            PlayerPrefsX.SetBoolArray("weaponUnlock", weaponUnlock);
        }
        RefreshWeaponParameters();
    }
    /// <summary>
    /// Reads the weapon at WeaponsManager's index, derives its stats from the saved levels, and
    /// repaints the whole panel. Every purchase method calls this after saving.
    /// </summary>
    public void RefreshWeaponParameters()
    {

        // Every array access below uses this index, so it must lie in 0 to weaponCount - 1.
        currentWeaponIndex = myWeaponsManager.CurrentWeaponIndex;

         fireRate_Min = myWeaponsParameters.GetFloatValue(currentWeaponIndex, "FireRate_Min");
         fireRate_Max = myWeaponsParameters.GetFloatValue(currentWeaponIndex, "FireRate_Max");

         clipSize_Min = myWeaponsParameters.GetFloatValue(currentWeaponIndex, "ClipSize_Min");
         clipSize_Max = myWeaponsParameters.GetFloatValue(currentWeaponIndex, "ClipSize_Max");

         reload_Min = myWeaponsParameters.GetFloatValue(currentWeaponIndex, "ReloadingSpeed_Min");
         reload_Max = myWeaponsParameters.GetFloatValue(currentWeaponIndex, "ReloadingSpeed_Max");

         damage_Min = myWeaponsParameters.GetFloatValue(currentWeaponIndex, "Damage_Min");
         damage_Max = myWeaponsParameters.GetFloatValue(currentWeaponIndex, "Damage_Max");

         accuracy_Min = myWeaponsParameters.GetFloatValue(currentWeaponIndex, "Accuracy_Min");
         accuracy_Max = myWeaponsParameters.GetFloatValue(currentWeaponIndex, "Accuracy_Max");

        accuracy_UpgradePrice = damage_UpgradePrice = reload_UpgradePrice = clipSize_UpgradePrice = fireRate_UpgradePrice = myWeaponsParameters.GetIntValue(currentWeaponIndex, "UpgradeCoin");

         maxLevels = myWeaponsParameters.GetIntValue(currentWeaponIndex, "Levels_Max");

         unlockLevel = myWeaponsParameters.GetIntValue(currentWeaponIndex, "UnlockLevel");
         unlockPrice = myWeaponsParameters.GetIntValue(currentWeaponIndex, "UnlockPrice");
         weaponName = myWeaponsParameters.GetStringValue(currentWeaponIndex, "Name");

         bulletPrice = myWeaponsParameters.GetIntValue(currentWeaponIndex, "BulletPrice");


        // Each current value comes from the stat's saved level, maxLevels and its min/max. Clip
        // size is truncated by the int cast, so 12.8 shows as 12.
        currentFireRate = PlayingDataManager.CaculateCurrentValue(fireRateCurrentLevel[currentWeaponIndex], maxLevels, fireRate_Min, fireRate_Max);
        currentClipSize = (int)PlayingDataManager.CaculateCurrentValue(clipSizeCurrentLevel[currentWeaponIndex], maxLevels, clipSize_Min, clipSize_Max);
        currentReload = PlayingDataManager.CaculateCurrentValue(reloadCurrentLevel[currentWeaponIndex], maxLevels, reload_Min, reload_Max);
        currentDamage = PlayingDataManager.CaculateCurrentValue(damageCurrentLevel[currentWeaponIndex], maxLevels, damage_Min, damage_Max);
        currentAccuracy = PlayingDataManager.CaculateCurrentValue(accuracyCurrentLevel[currentWeaponIndex], maxLevels, accuracy_Min, accuracy_Max);


        label_fireRate_CurrentValue.text = currentFireRate.ToString("0.0") + "/S";
        // Next level uses a linear step: (max - min) / maxLevels * (level + 1) + min. With min 2,
        // max 6, maxLevels 4 and level 1 it shows 4.0/S; at max level the label is empty.
        label_fireRate_NextLevelValue.text = (fireRateCurrentLevel[currentWeaponIndex] == maxLevels) ? 
            string.Empty : (((fireRate_Max - fireRate_Min) / maxLevels) * (fireRateCurrentLevel[currentWeaponIndex] + 1) + fireRate_Min).ToString("0.0")+"/S";
        label_fireRate_maxValue.text = fireRate_Max.ToString()+"/S";
        // Price is blanked at max level, matching the upgrade guard that refuses further purchases
        // there.
        label_fireRate_UpgradePrice.text = (fireRateCurrentLevel[currentWeaponIndex] == maxLevels) ? string.Empty : "$"+fireRate_UpgradePrice.ToString();
        // The float cast avoids integer division: level 2 of 4 gives 0.5, where int division would
        // give 0.
        prgb_fireRate_ProgressBar.value = (float)fireRateCurrentLevel[currentWeaponIndex] / maxLevels;

        label_clipSize_CurrentValue.text = currentClipSize.ToString();
        // Unlike the current value, this one is not truncated to int, so min 10, max 20, maxLevels
        // 4, level 0 shows 12.5.
        label_clipSize_NextLevelValue.text = (clipSizeCurrentLevel[currentWeaponIndex] == maxLevels) ? 
            string.Empty : (((clipSize_Max - clipSize_Min) / maxLevels) * (clipSizeCurrentLevel[currentWeaponIndex] + 1) + clipSize_Min).ToString();
        label_clipSize_maxValue.text = clipSize_Max.ToString();
        label_clipSize_UpgradePrice.text = (clipSizeCurrentLevel[currentWeaponIndex] == maxLevels) ? string.Empty : "$" + clipSize_UpgradePrice.ToString();
        prgb_clipSize_ProgressBar.value = (float)clipSizeCurrentLevel[currentWeaponIndex] / maxLevels;


        label_reload_CurrentValue.text = currentReload.ToString("0.0")+"S";
        label_reload_NextLevelValue.text = (reloadCurrentLevel[currentWeaponIndex] == maxLevels) ? 
            string.Empty : (((reload_Max - reload_Min) / maxLevels) * (reloadCurrentLevel[currentWeaponIndex] + 1) + reload_Min).ToString("0.0")+"S";
        label_reload_maxValue.text = reload_Max.ToString() + "S";
        label_reload_UpgradePrice.text = (reloadCurrentLevel[currentWeaponIndex] == maxLevels) ? string.Empty : "$" + reload_UpgradePrice.ToString();
        prgb_reload_ProgressBar.value = (float)reloadCurrentLevel[currentWeaponIndex] / maxLevels;


        label_damage_CurrentValue.text = currentDamage.ToString("0.0");
        label_damage_NextLevelValue.text = (damageCurrentLevel[currentWeaponIndex] == maxLevels) ? 
            string.Empty : (((damage_Max - damage_Min) / maxLevels) * (damageCurrentLevel[currentWeaponIndex] + 1) + damage_Min).ToString("0.0");
        label_damage_maxValue.text = damage_Max.ToString();
        label_damage_UpgradePrice.text = (damageCurrentLevel[currentWeaponIndex] == maxLevels) ? string.Empty : "$" + damage_UpgradePrice.ToString();
        prgb_damage_ProgressBar.value = (float)damageCurrentLevel[currentWeaponIndex] / maxLevels;


        label_accuracy_CurrentValue.text = currentAccuracy.ToString("0.0");
        label_accuracy_NextLevelValue.text = (accuracyCurrentLevel[currentWeaponIndex] == maxLevels) ? 
            string.Empty : (((accuracy_Max - accuracy_Min) / maxLevels) * (accuracyCurrentLevel[currentWeaponIndex] + 1) + accuracy_Min).ToString("0.0");
        label_accuracy_maxValue.text = accuracy_Max.ToString();
        label_accuracy_UpgradePrice.text = (accuracyCurrentLevel[currentWeaponIndex] == maxLevels) ? string.Empty : "$" + accuracy_UpgradePrice.ToString();
        prgb_accuracy_ProgressBar.value = (float)accuracyCurrentLevel[currentWeaponIndex] / maxLevels;


        // A locked weapon unlocks for free once the player's level reaches UnlockLevel, checked
        // only when it is shown here. Its ammo is set, not added, to ten clips, so clip size 30
        // gives 300.
        if (!weaponUnlock[currentWeaponIndex])
        {
            weaponUnlock[currentWeaponIndex] = 
                (PlayerLevelManager.Instance.currentPlayerLevel >= unlockLevel)?true:false;
            if (weaponUnlock[currentWeaponIndex])
            {
                bulletOwned[currentWeaponIndex] = currentClipSize*10;
                PlayerPrefsX.SetBoolArray("weaponUnlock", weaponUnlock);
                PlayerPrefsX.SetIntArray("bulletOwned", bulletOwned);
            }

        }
        // The unlock button stays visible only while the weapon is still locked after the level
        // check above.
        NGUITools.SetActive(unLockButton.gameObject, !weaponUnlock[currentWeaponIndex]);

        // Hidden first, then shown only for an unlocked weapon that is in neither equip slot.
        NGUITools.SetActive(equiptButton.gameObject, false);
        if (currentWeaponIndex != WeaponsManager.Instance.weaponEquipt01 && currentWeaponIndex != WeaponsManager.Instance.weaponEquipt02 && weaponUnlock[currentWeaponIndex])
        {
            NGUITools.SetActive(equiptButton.gameObject, true);
        }
        // Shown when the weapon fills either equip slot, so the equip button and this label are
        // never both visible.
        NGUITools.SetActive(label_equipted.gameObject, false);
        if (currentWeaponIndex == WeaponsManager.Instance.weaponEquipt01 || currentWeaponIndex == WeaponsManager.Instance.weaponEquipt02)
        {
            NGUITools.SetActive(label_equipted.gameObject, true);
        }

        label_weaponName.text = weaponName;
        // The sheet's Name doubles as the atlas sprite name and, in RefreshWeaponModel, the prefab
        // name; MakePixelPerfect resizes the sprite to its native size.
        sprite_weapon.spriteName = weaponName;
        sprite_weapon.MakePixelPerfect();

        label_bulletOwned.text = bulletOwned[currentWeaponIndex].ToString();
        // Buying bullets and the bullet price only apply to unlocked weapons.
        NGUITools.SetActive(buyButton, weaponUnlock[currentWeaponIndex]);

        if (weaponUnlock[currentWeaponIndex])
        {
            NGUITools.SetActive(label_price.gameObject, true);
            label_price.text = "$"+bulletPrice.ToString();
        }
        else
        {
            NGUITools.SetActive(label_price.gameObject, false);
        }

        // One-based position, so index 2 of 5 weapons reads 3/5.
        label_index.text = (currentWeaponIndex + 1).ToString() + "/" + weaponCount.ToString();
    }

    /// <summary>
    /// Uses weaponName cached by the last RefreshWeaponParameters, so it should run after that
    /// refresh. The prefab is loaded from Resources and placed at (-10, 0, 0).
    /// </summary>
    public void RefreshWeaponModel()
    {
        if (currentModel != null)
        {
            Destroy(currentModel);
        }
        currentModel = Instantiate(Resources.Load("Prefabs/Gun/" + weaponName),new Vector3(-10f,0f,0f), Quaternion.identity) as GameObject;
    }

    /// <summary>
    /// Upgrades only with enough coins and the level below maxLevels, both using values cached by
    /// the last refresh.
    /// </summary>
    public void UpgradeFireRate()
    {
        currentWeaponIndex = myWeaponsManager.CurrentWeaponIndex;
        if (PlayingDataManager.Instance.totalCoin >= fireRate_UpgradePrice && fireRateCurrentLevel[currentWeaponIndex] < maxLevels)
        {
            PlayingDataManager.Instance.AddCoin(-fireRate_UpgradePrice);
            // The += increments the stored level first; Clamp then keeps it within 0 to maxLevels,
            // so level 3 of 5 becomes 4.
            fireRateCurrentLevel[currentWeaponIndex] = Mathf.Clamp(fireRateCurrentLevel[currentWeaponIndex] += 1, 0, maxLevels);
            PlayerPrefsX.SetIntArray("WeaponsFireRateCurrentLevel", fireRateCurrentLevel);
            RefreshWeaponParameters();
        }

    }

    /// <summary>
    /// Same flow as UpgradeFireRate: charge, raise the level, save the array, repaint.
    /// </summary>
    public void UpgradeClipSize()
    {
        currentWeaponIndex = myWeaponsManager.CurrentWeaponIndex;
        if (PlayingDataManager.Instance.totalCoin >= clipSize_UpgradePrice && clipSizeCurrentLevel[currentWeaponIndex] < maxLevels)
        {
            PlayingDataManager.Instance.AddCoin(-clipSize_UpgradePrice);
            clipSizeCurrentLevel[currentWeaponIndex] = Mathf.Clamp(clipSizeCurrentLevel[currentWeaponIndex] += 1, 0, maxLevels);
            PlayerPrefsX.SetIntArray("WeaponsClipSizeCurrentLevel", clipSizeCurrentLevel);
            RefreshWeaponParameters();
        }
    }

    /// <summary>
    /// Same flow as UpgradeFireRate for the reload stat and its own key.
    /// </summary>
    public void UpgradeReload()
    {
        currentWeaponIndex = myWeaponsManager.CurrentWeaponIndex;
        if (PlayingDataManager.Instance.totalCoin >= reload_UpgradePrice && reloadCurrentLevel[currentWeaponIndex] < maxLevels)
        {
            PlayingDataManager.Instance.AddCoin(-reload_UpgradePrice);
            reloadCurrentLevel[currentWeaponIndex] = Mathf.Clamp(reloadCurrentLevel[currentWeaponIndex] += 1, 0, maxLevels);
            PlayerPrefsX.SetIntArray("WeaponsReloadCurrentLevel", reloadCurrentLevel);
            RefreshWeaponParameters();
        }
    }

    /// <summary>
    /// Same flow as UpgradeFireRate for the damage stat and its own key.
    /// </summary>
    public void UpgradeDamage()
    {
        currentWeaponIndex = myWeaponsManager.CurrentWeaponIndex;
        if (PlayingDataManager.Instance.totalCoin >= damage_UpgradePrice && damageCurrentLevel[currentWeaponIndex] < maxLevels)
        {
            PlayingDataManager.Instance.AddCoin(-damage_UpgradePrice);
            damageCurrentLevel[currentWeaponIndex] = Mathf.Clamp(damageCurrentLevel[currentWeaponIndex] += 1, 0, maxLevels);
            PlayerPrefsX.SetIntArray("WeaponsDamageCurrentLevel", damageCurrentLevel);
            RefreshWeaponParameters();
        }
    }

    /// <summary>
    /// Same flow as UpgradeFireRate for the accuracy stat and its own key.
    /// </summary>
    public void UpgradeAccuracy()
    {
        currentWeaponIndex = myWeaponsManager.CurrentWeaponIndex;
        if (PlayingDataManager.Instance.totalCoin >= accuracy_UpgradePrice && accuracyCurrentLevel[currentWeaponIndex] < maxLevels)
        {
            PlayingDataManager.Instance.AddCoin(-accuracy_UpgradePrice);
            accuracyCurrentLevel[currentWeaponIndex] = Mathf.Clamp(accuracyCurrentLevel[currentWeaponIndex] += 1, 0, maxLevels);
            PlayerPrefsX.SetIntArray("WeaponsAccuracyCurrentLevel", accuracyCurrentLevel);
            RefreshWeaponParameters();
        }
    }

    /// <summary>
    /// Checks only the coin total, then unlocks and sets ammo from the clip size cached by the last
    /// refresh: nine clips in reserve plus one full clip loaded. With clip size 30 that is 270
    /// owned and 30 in the clip, the same ten clips as a level unlock.
    /// </summary>
    public void UnlockWeapon()
    {
        currentWeaponIndex = myWeaponsManager.CurrentWeaponIndex;
        if (PlayingDataManager.Instance.totalCoin >= unlockPrice )
        {
            PlayingDataManager.Instance.AddCoin(-unlockPrice);
            weaponUnlock[currentWeaponIndex] = true;
            PlayerPrefsX.SetBoolArray("weaponUnlock", weaponUnlock);
            bulletOwned[currentWeaponIndex] = currentClipSize * 9;
            PlayerPrefsX.SetIntArray("bulletOwned",bulletOwned);
            bulletClipLeft[currentWeaponIndex] = currentClipSize;
            PlayerPrefsX.SetIntArray("bulletClipLeft",bulletClipLeft);
            RefreshWeaponParameters();
        }
    }

    /// <summary>
    /// Shows the two equip slots from WeaponsManager's names. Alpha is reset to 1 first so a
    /// refilled slot reappears; an empty name hides its sprite by alpha 0 while its object stays
    /// active.
    /// </summary>
    public void RefreshWeaponEquip()
    {
        sprite_weaponEquipt01.spriteName = WeaponsManager.Instance.weaponEquipt01Name;
        sprite_weaponEquipt01.MakePixelPerfect();
        sprite_weaponEquipt02.spriteName = WeaponsManager.Instance.weaponEquipt02Name;
        sprite_weaponEquipt02.MakePixelPerfect();
        sprite_weaponEquipt01.alpha = sprite_weaponEquipt02.alpha = 1;
        if (WeaponsManager.Instance.weaponEquipt01Name == string.Empty)
        {
            sprite_weaponEquipt01.alpha = 0;
        }

            if (WeaponsManager.Instance.weaponEquipt02Name == string.Empty)
        {
            sprite_weaponEquipt02.alpha = 0;
        }
            
    }

    /// <summary>
    /// Enough coins buys 100 bullets at bulletPrice. Otherwise coins buy a matching share and all
    /// coins are spent: price 50 with 20 coins gives 20 / 50 * 100 = 40 bullets.
    /// </summary>
    public void BuyBullet()
    {
        currentWeaponIndex = myWeaponsManager.CurrentWeaponIndex;
        if (PlayingDataManager.Instance.totalCoin >= bulletPrice)
        {
            bulletOwned[currentWeaponIndex] += 100;
            PlayingDataManager.Instance.AddCoin(-bulletPrice);
        }
        else
        {
            
            // Writes the partial amount to the Unity console; the float cast keeps 20 / 50 from
            // becoming 0 under integer division.
            print((int)((float)PlayingDataManager.Instance.totalCoin / bulletPrice * 100));
            bulletOwned[currentWeaponIndex] +=(int)((float)PlayingDataManager.Instance.totalCoin / bulletPrice * 100);
            PlayingDataManager.Instance.AddCoin(-PlayingDataManager.Instance.totalCoin);
        }
        // Saved after either branch, then the refresh updates label_bulletOwned with the new
        // count.
        PlayerPrefsX.SetIntArray("bulletOwned", bulletOwned);
        RefreshWeaponParameters();
    }
}
