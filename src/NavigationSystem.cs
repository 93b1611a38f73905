using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the way to a target: its text and the player's distance to it, kept current each frame.
/// </summary>
public class NavigationSystem : MonoBehaviour {
    public GameObject navWindow;
    public Text navText;
    public Text navDistance;
    public Transform player;
    private Transform target;

    public void StartNavigation(string text, Transform target) {
        this.target = target;
        navText.text = text;
        navWindow.SetActive(true);
        Update();
    }

    public void HideNavigation() {
        target = null;
        navWindow.SetActive(false);
    }

    void Update() {
        if (target) {
            navDistance.text = (int)Vector3.Distance(player.position, target.position) + "m";
        }
    }
}
