using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The missions. Where a scene name is given the level is the one of that scene, else the one of
/// that ID. A level is completed when its ID is below the saved mission level.
/// </summary>
public class LevelSystem : MonoBehaviour {
    [SerializeField]
    private CoreScript CoreSystem;

    public List<GameLevel> GameLevels;

    public int GetLevelID(string sceneName) {
        return GameLevels.FindIndex(l => l.SceneName == sceneName);
    }

    public string GetLevelSceneName(int ID) {
        return GameLevels[ID].SceneName;
    }

    private int LevelID(int ID, string sceneName) {
        return string.IsNullOrEmpty(sceneName) ? ID : GetLevelID(sceneName);
    }

    private GameLevel Level(int ID, string sceneName) {
        return GameLevels[LevelID(ID, sceneName)];
    }

    public string GetLevelName(int ID, string sceneName, Languages lang) {
        return lang == Languages.ENGLISH ? Level(ID, sceneName).Name : Level(ID, sceneName).TRName;
    }

    public string GetLevelDescription(int ID, string sceneName, Languages lang) {
        return lang == Languages.ENGLISH ? Level(ID, sceneName).Description : Level(ID, sceneName).TRDescription;
    }

    public int GetLevelProfit(int ID, string sceneName) {
        return Level(ID, sceneName).Profit;
    }

    public int GetLevelStatPlus(int ID, string sceneName) {
        return Level(ID, sceneName).StatPlus;
    }

    public bool GetLevelCompleted(int ID, string sceneName = null) {
        return LevelID(ID, sceneName) < CoreSystem.SaveSystem.GetMissionLevel();
    }
}

[System.Serializable]
public class GameLevel {
    public string Name;
    public string TRName;
    public string Description;
    public string TRDescription;
    public int Profit;
    public int StatPlus;
    public string SceneName;
    public Sprite Image;
}
