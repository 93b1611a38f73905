using UnityEngine;

/// <summary>
/// Sound, graphics and language settings, kept in PlayerPrefs. For the int setters 0 is off/low,
/// 1 is on/high and 2 switches.
/// </summary>
public class SettingsSystem : MonoBehaviour {
    [SerializeField]
    private CoreScript CoreSystem;

    public bool GetSound() {
        return PlayerPrefs.GetInt("Sound") == 1;
    }

    public void SetSound(int sound) {
        PlayerPrefs.SetInt("Sound", Switched(sound, GetSound() ? 1 : 0));
    }

    public int GetGraphic() {
        return PlayerPrefs.GetInt("Graphic");
    }

    public void SetGraphic(int graphic) {
        PlayerPrefs.SetInt("Graphic", Switched(graphic, GetGraphic()));
    }

    private int Switched(int value, int current) {
        return value == 2 ? 1 - current : value;
    }

    public Languages GetLanguage() {
        return (Languages)PlayerPrefs.GetInt("Language", (int)Languages.ENGLISH);
    }

    // Stores the language, makes it current and translates the open scene into it.
    public void SetLanguage(Languages lang) {
        PlayerPrefs.SetInt("Language", (int)lang);
        Languages from = CoreSystem.currentLang;
        CoreSystem.currentLang = lang;
        CoreSystem.LanguageSystem.TransLateAllScene(from, lang);
    }
}
