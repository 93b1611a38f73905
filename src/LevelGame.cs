using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the level controllers share: the core, the main timer, steps that wait for the progress
/// bar, the getaway, and the single end of the level.
/// </summary>
public class LevelGame : MonoBehaviour {
    public CoreScript CoreSystem;

    [Header("Main Timer")]
    public int mainTime = 300;
    public Text timerText;

    [Header("Run")]
    public Animation runAnimation;
    public float runTime = 3f;

    private bool ended;
    private string afterProgress;

    // Counts the level's seconds down; at zero the level is lost.
    public void StartMainTimer() {
        ShowTime();
        InvokeRepeating("MainTimer_Tick", 1f, 1f);
    }

    void MainTimer_Tick() {
        mainTime--;
        ShowTime();
        if (mainTime <= 0) {
            EndGame(false);
        }
    }

    void ShowTime() {
        timerText.text = mainTime / 60 + ":" + (mainTime % 60).ToString("00");
    }

    // Runs the named step once the progress bar that PlayerSystem started has run.
    protected void AfterProgress(string step) {
        afterProgress = step;
    }

    void Update() {
        if (afterProgress != null && !CoreSystem.UIController.progressObject.activeSelf) {
            Invoke(afterProgress, 0f);
            afterProgress = null;
        }
    }

    // Plays the getaway, then ends the level won.
    public void StartRunAnim() {
        runAnimation.Play();
        Invoke("RunAnim_End", runTime);
    }

    void RunAnim_End() {
        EndGame(true);
    }

    // Ends the level once; the end window reads PlayerSystem.GameSucceded.
    protected void EndGame(bool succeeded) {
        if (ended) {
            return;
        }
        ended = true;
        CancelInvoke("MainTimer_Tick");
        CoreSystem.PlayerSystem.GameSucceded = succeeded;
        CoreSystem.UIController.LoadEndWindow();
    }
}
