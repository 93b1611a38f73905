using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The saved game. Everything is kept in PlayerPrefs, so every instance sees the same save.
/// </summary>
public class SaveSystem {
    public bool IsFirstStart() {
        return !PlayerPrefs.HasKey("FirstStart");
    }

    public void SetFirstStart() {
        PlayerPrefs.SetInt("FirstStart", 1);
    }

    public int GetMoney() {
        return PlayerPrefs.GetInt("Money");
    }

    // A negative amount pays.
    public void GiveMoney(int amount) {
        PlayerPrefs.SetInt("Money", GetMoney() + amount);
    }

    public int GetLevel() {
        return PlayerPrefs.GetInt("Level");
    }

    public void SetLevel(int level) {
        PlayerPrefs.SetInt("Level", level);
    }

    public void LevelUp() {
        SetLevel(GetLevel() + 1);
    }

    public int GetLevelStat() {
        return PlayerPrefs.GetInt("LevelStat");
    }

    public void SetLevelStat(int stat) {
        PlayerPrefs.SetInt("LevelStat", stat);
    }

    public void LevelStatUp(int plus) {
        SetLevelStat(GetLevelStat() + plus);
    }

    public int GetMissionLevel() {
        return PlayerPrefs.GetInt("MissionLevel");
    }

    public void SetMissionLevel(int level) {
        PlayerPrefs.SetInt("MissionLevel", level);
    }

    public void MissionLevelUp() {
        SetMissionLevel(GetMissionLevel() + 1);
    }

    // Owned items are kept by name, one list a kind; an SGun is kept with the guns.
    public List<string> GetItemNames(ItemTypes type) {
        string names = PlayerPrefs.GetString("Items" + (type == ItemTypes.SGun ? ItemTypes.Gun : type));
        return names.Length == 0 ? new List<string>() : names.Split('|').ToList();
    }

    void AddItem(ItemTypes type, string name) {
        List<string> names = GetItemNames(type);
        names.Add(name);
        PlayerPrefs.SetString("Items" + type, string.Join("|", names));
    }

    public void AddCharacter(string name) { AddItem(ItemTypes.Character, name); }
    public void AddMask(string name) { AddItem(ItemTypes.Mask, name); }
    public void AddGun(string name) { AddItem(ItemTypes.Gun, name); }
    public void AddAttachment(string name) { AddItem(ItemTypes.Attachment, name); }
    public void AddEquipment(string name) { AddItem(ItemTypes.Equipment, name); }

    // Defaults are empty strings when none is set.
    public string GetDefaultCharacter() { return PlayerPrefs.GetString("DefaultCharacter"); }
    public void SetDefaultCharacter(string name) { PlayerPrefs.SetString("DefaultCharacter", name); }
    public string GetDefaultMask() { return PlayerPrefs.GetString("DefaultMask"); }
    public void SetDefaultMask(string name) { PlayerPrefs.SetString("DefaultMask", name); }
    public string GetDefaultPGun() { return PlayerPrefs.GetString("DefaultPGun"); }
    public void SetDefaultPGun(string name) { PlayerPrefs.SetString("DefaultPGun", name); }
    public string GetDefaultSGun() { return PlayerPrefs.GetString("DefaultSGun"); }
    public void SetDefaultSGun(string name) { PlayerPrefs.SetString("DefaultSGun", name); }
    public string GetDefaultAttachment() { return PlayerPrefs.GetString("DefaultAttachment"); }
    public void SetDefaultAttachment(string name) { PlayerPrefs.SetString("DefaultAttachment", name); }

    public List<int> GetIntList(string key) {
        string values = PlayerPrefs.GetString(key);
        return values.Length == 0 ? new List<int>() : values.Split(',').Select(int.Parse).ToList();
    }

    public void SaveIntList(string key, List<int> list) {
        PlayerPrefs.SetString(key, string.Join(",", list));
    }

    // Reads the stored purchase flag; nothing in the game buys or sets it.
    public bool IsPaidUser() {
        return PlayerPrefs.GetInt("PaidUser") == 1;
    }

    // Whether the free money gift may be offered; a new save may offer it.
    public bool IsAbleToShow() {
        return PlayerPrefs.GetInt("AbleToShowAd", 1) == 1;
    }

    public void SetAbleToShowAd(bool able) {
        PlayerPrefs.SetInt("AbleToShowAd", able ? 1 : 0);
    }

    public void ResetAllDatas(bool all) {
        if (all) {
            PlayerPrefs.DeleteAll();
        }
    }
}
