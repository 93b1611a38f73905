using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The item catalogue. An item's ID is its index in its list; an SGun is looked up in Guns.
/// </summary>
public class ItemSystem : MonoBehaviour {
    [SerializeField]
    private CoreScript CoreSystem;

    public List<Item> Characters;
    public List<Item> Masks;
    public List<Item> Guns;
    public List<Item> Attachments;
    public List<Item> Equipments;

    private List<Item> ItemList(ItemTypes type) {
        switch (type) {
            case ItemTypes.Character: return Characters;
            case ItemTypes.Mask: return Masks;
            case ItemTypes.Attachment: return Attachments;
            case ItemTypes.Equipment: return Equipments;
            default: return Guns;
        }
    }

    // The IDs of the items that the save owns.
    public List<int> GetItems(ItemTypes type) {
        List<int> IDs = new List<int>();
        foreach (string name in CoreSystem.SaveSystem.GetItemNames(type)) {
            IDs.Add(GetItemID(type, name));
        }
        return IDs;
    }

    // By name when one is given, else by ID.
    public GameObject GetItemPrefab(ItemTypes type, int ID, string name = null) {
        return ItemList(type)[string.IsNullOrEmpty(name) ? ID : GetItemID(type, name)].Prefab;
    }

    public string GetItemName(ItemTypes type, int ID) {
        return ItemList(type)[ID].Name;
    }

    public int GetItemID(ItemTypes type, string name) {
        return ItemList(type).FindIndex(i => i.Name == name);
    }

    public int GetItemPrice(ItemTypes type, int ID) {
        return ItemList(type)[ID].Price;
    }

    public int GetGunAmmo(int ID) {
        return Guns[ID].Ammo;
    }

    public int GetGunDamage(int ID) {
        return Guns[ID].Damage;
    }

    public int GetGunLevel(int ID) {
        return Guns[ID].Level;
    }

    public bool GetHasItem(ItemTypes type, int ID) {
        return CoreSystem.SaveSystem.GetItemNames(type).Contains(GetItemName(type, ID));
    }

    // Against the saved default of that kind: Gun is the P gun, SGun the S gun.
    public bool IsDefaultItem(ItemTypes type, int ID) {
        string defaultName;
        switch (type) {
            case ItemTypes.Character: defaultName = CoreSystem.SaveSystem.GetDefaultCharacter(); break;
            case ItemTypes.Mask: defaultName = CoreSystem.SaveSystem.GetDefaultMask(); break;
            case ItemTypes.Gun: defaultName = CoreSystem.SaveSystem.GetDefaultPGun(); break;
            case ItemTypes.SGun: defaultName = CoreSystem.SaveSystem.GetDefaultSGun(); break;
            case ItemTypes.Attachment: defaultName = CoreSystem.SaveSystem.GetDefaultAttachment(); break;
            default: return false;
        }
        return GetItemName(type, ID) == defaultName;
    }
}

[System.Serializable]
public class Item {
    public string Name;
    public int Price;
    public GameObject Prefab;
    [Header("Guns")]
    public int Ammo;
    public int Damage;
    public int Level;
    // True for the pistols, the "P" gun.
    public bool Primary;
}
