/*
 * Translates UI text between English and Turkish using a list of paired keys, either one string at
 * a time or every tagged Text under the core's UI parent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LanguageSystem : MonoBehaviour {
    [SerializeField]
    public List<Lang> Translates;
    [SerializeField]
    private CoreScript CoreSystem;

    public static LanguageSystem instance { get; set; }

    public bool forMenuShow = false;

    /// <summary>
    /// Only a Turkish system language selects Turkish; English and every other language fall back
    /// to English.
    /// </summary>
    public Languages GetDeviceLang() {
        Languages curLang;
        if (Application.systemLanguage == SystemLanguage.English) {
            curLang = Languages.ENGLISH;
        }
        else if (Application.systemLanguage == SystemLanguage.Turkish) {
            curLang = Languages.TÜRKÇE;
        }
        else {
            curLang = Languages.ENGLISH;
        }

        return curLang;
    }

    /// <summary>
    /// With an English target the input comes back unchanged. Otherwise the nested test falls to
    /// the Turkish branch: with an English source it finds the entry whose ENKey equals the input
    /// and returns its TRKey. All shown callers pass English as the source.
    /// </summary>
    public string TranslateOneThing(string thing, Languages from, Languages to) {
        if (to != Languages.ENGLISH) {
            return to == Languages.ENGLISH ? Translates.Find(t => (from == Languages.TÜRKÇE ? t.TRKey : string.Empty) == thing).ENKey : to == Languages.TÜRKÇE ? Translates.Find(t => (from == Languages.ENGLISH ? t.ENKey : string.Empty) == thing).TRKey : string.Empty;
        }
        else {
            print("no");
            return thing;
        }
    }

    public void TransLateAllScene(Languages from, Languages to) {
        if (!forMenuShow) {
            // Passing true also collects Text on inactive objects, so hidden windows are
            // translated too.
            Text[] allTexts = CoreSystem.UIParent.GetComponentsInChildren<Text>(true);
            foreach (Text tText in allTexts) {
                // Only texts tagged "TransText" are translated; others keep their text.
                if (tText.tag == "TransText") {
                    if (to == Languages.ENGLISH) {
                        try{ 
                            // A text with no matching entry makes Find return null, and the empty
                            // catch leaves that text as it was.
                            tText.text = Translates.Find(t => t.TRKey == tText.text).ENKey;
                        }
                        catch{ }
                    }
                    else if (to == Languages.TÜRKÇE) {
                        try {
                            tText.text = Translates.Find(t => t.ENKey == tText.text).TRKey;
                        }
                        catch { }
                    }
                }
            }
            forMenuShow = false;
        }
    }
}

/// <summary>
/// One phrase in both languages; each lookup matches on one field and returns the other.
/// </summary>
[System.Serializable]
public class Lang {
    public string TRKey;
    public string ENKey;
}
