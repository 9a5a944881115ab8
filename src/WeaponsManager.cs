using UnityEngine;

/// <summary>
/// The weapon shown in the shop and the two saved equip slots; slot 1 starts with weapon 0 and
/// slot 2 empty (-1).
/// </summary>
public class WeaponsManager : MonoBehaviour {

	private static WeaponsManager instance_ = null;
	public static WeaponsManager Instance {
		get {
			if (instance_ == null) {
				instance_ = FindObjectOfType<WeaponsManager> ();
			}
			return instance_;
		}
	}

	public int CurrentWeaponIndex { get; set; }

	public int weaponEquipt01 {
		get { return PlayerPrefs.GetInt ("WeaponEquipt01", 0); }
	}

	public int weaponEquipt02 {
		get { return PlayerPrefs.GetInt ("WeaponEquipt02", -1); }
	}

	public string weaponEquipt01Name {
		get { return WeaponName (weaponEquipt01); }
	}

	public string weaponEquipt02Name {
		get { return WeaponName (weaponEquipt02); }
	}

	// The weapons sheet's Name at that index, empty for an empty slot.
	string WeaponName(int index) {
		return index < 0 ? string.Empty : DataObjects.Instance.myWeaponsParameters.GetStringValue (index, "Name");
	}
}
