using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives in "LoaderScene": loads the level that CoreScript.ChangeLevel stored in "Loadlvl".
/// </summary>
public class LevelLoader : MonoBehaviour {
    void Start() {
        SceneManager.LoadScene(PlayerPrefs.GetString("Loadlvl"));
    }
}
