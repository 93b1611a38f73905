using UnityEngine;

/// <summary>
/// The museum: hack, cut the roof glass, release the rope into the hall, cut the display glass,
/// take the piece and leave by helicopter. Each step opens the next once its progress bar has run.
/// </summary>
public class MuseumGame : LevelGame {
    public GameObject hackPoint;
    public GameObject roofGlass;
    public GameObject ropeReleasePoint;
    public Transform hallPoint;
    public GameObject displayGlass;
    public GameObject pickup;
    public Transform ropeDown;
    public GameObject runHelicopter;
    public Transform heliPoint;
    public AudioClip walkieAudio;
    public bool taked;

    public void Hacked(bool success) {
        if (success) {
            Destroy(hackPoint);
            PlayerSystem player = CoreSystem.PlayerSystem;
            player.interactText.text = CoreSystem.LanguageSystem.TranslateOneThing("Cut The Glass", Languages.ENGLISH, CoreSystem.currentLang);
            player.navSystem.StartNavigation(player.interactText.text, roofGlass.transform);
        }
        else {
            EndGame(false);
        }
    }

    public void SetRopeReleasing() {
        AfterProgress("RoofGlass_Cut");
    }

    void RoofGlass_Cut() {
        ropeReleasePoint.SetActive(true);
    }

    public void ReleaseRopeStart() {
        AfterProgress("Rope_Down");
    }

    void Rope_Down() {
        CoreSystem.PlayerSystem.Spawn(hallPoint.position, hallPoint.rotation);
        displayGlass.SetActive(true);
    }

    public void SetCuttingGlass() {
        AfterProgress("DisplayGlass_Cut");
    }

    void DisplayGlass_Cut() {
        Destroy(displayGlass);
        pickup.SetActive(true);
    }
}
