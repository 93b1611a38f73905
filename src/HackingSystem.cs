using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a hack for hackTime seconds of game time in the hacking window, then reports the result
/// to the level's PlayerSystem.
/// </summary>
public class HackingSystem : MonoBehaviour {
    public PlayerSystem PlayerSystem;
    public GameObject hackWindow;
    public Text hackTitle;
    public float hackTime = 5f;

    public void StartHacking(string title) {
        hackTitle.text = title;
        hackWindow.SetActive(true);
        Invoke("HackDone", hackTime);
    }

    void HackDone() {
        hackWindow.SetActive(false);
        PlayerSystem.Hacked(true);
    }
}
