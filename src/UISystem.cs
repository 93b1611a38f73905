/*
 * Drives the in-level UI through CoreSystem: a timed fade, a progress bar filled by repeated
 * ticks, the pause menu's sound slider, and the intro and end windows. PauseGame sets timeScale to
 * 0 and attaches SwitchSound to the slider. ResumeGame and ContinueGameBtn_Click both set
 * timeScale back to 1, but only ResumeGame detaches the listener. The end window grants money and
 * stat only while the level is not marked completed, then decides whether the next-level button
 * appears.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UISystem : MonoBehaviour
{
    /// <summary>
    /// Every translation, setting, level, save and player call here goes through this reference.
    /// </summary>
    [SerializeField]
    public CoreScript CoreSystem;

    [Header("Fader")]
    public GameObject fadeObject;

    [Header("Default Progress")]
    public GameObject progressObject;
    public Slider curProgress;
    public Text progressTitle;

    [Header("Pause Menu")]

    public Slider soundSwitch;

    [Header("Intro And End")]
    public GameObject introWindow;
    public GameObject endWindow;
    public Text introTitle;
    public Text introContent;
    public Text endTitle;
    public Text endPriceTxt;
    public Text endStatPlusTxt;
    public GameObject levelEndSucImage;
    public GameObject levelEndFailImage;
    public GameObject nextLevelBtn;

    private void Start()
    {
    }

    /// <summary>
    /// Acts as a toggle: from hidden, it shows the fader, plays the animation and calls itself 3
    /// scaled seconds later, and that second call hides it. Calling Fade while the fader is visible
    /// hides it at once, but the pending Invoke still fires and shows it again.
    /// </summary>
    public void Fade()
    {
        if (!fadeObject.activeInHierarchy)
        {
            fadeObject.SetActive(true);
            fadeObject.GetComponent<Animation>().Play();
            Invoke("Fade", 3);
        }
        else
        {
            fadeObject.GetComponent<Animation>().Stop();
            fadeObject.SetActive(false);
        }
    }

    /// <summary>
    /// Adds 1 to the slider every time seconds, starting after 0.01 s, and stops on the first tick
    /// that finds the value at 100 or more. From 0 with time 0.05, that takes 101 ticks, about 5 s.
    /// If maxValue is below 100, the value clamps and the ticks never stop.
    /// </summary>
    public void ProgressStart(string title, float time, Slider progress)
    {
        curProgress = progress;
        progressObject.SetActive(true);
        progressTitle.text = CoreSystem.LanguageSystem.TranslateOneThing(title, Languages.ENGLISH, CoreSystem.currentLang);
        InvokeRepeating("Progress_Tick", .01f, time);
    }

    void Progress_Tick()
    {
        if (curProgress.value < 100)
        {
            curProgress.value += 1;
        }
        else
        {
            // Resetting to 0 lets the next ProgressStart on this slider begin empty.
            CancelInvoke("Progress_Tick");
            curProgress.value = 0;
            progressObject.SetActive(false);
        }
    }

    /// <summary>
    /// A GetSound result of true shows as 0 and false as 1. The value is set before the listener is
    /// added, so this change does not call SwitchSound.
    /// </summary>
    public void PauseGame()
    {
        if (CoreSystem.SettingsSystem.GetSound())
            soundSwitch.value = 0;
        else
            soundSwitch.value = 1;

        soundSwitch.onValueChanged.AddListener(SwitchSound);
        // This also freezes the Invoke timers of Fade and Progress_Tick.
        Time.timeScale = 0;
    }

    public void GoMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void ReplayGame()
    {
        CoreSystem.ChangeLevel(SceneManager.GetActiveScene().name);
    }
     
    public void ResumeGame()
    {
        Time.timeScale = 1;
        soundSwitch.onValueChanged.RemoveListener(SwitchSound);
    }

    /// <summary>
    /// The slider value is ignored, and every change passes 2 to SetSound.
    /// </summary>
    public void SwitchSound(float val)
    {
        CoreSystem.SettingsSystem.SetSound(2);        
    }

    public void LoadIntroWindow ()
    {
        introWindow.SetActive(true);
        introTitle.text = CoreSystem.LevelSystem.GetLevelName(0, SceneManager.GetActiveScene().name, CoreSystem.currentLang);
        introContent.text = CoreSystem.LevelSystem.GetLevelDescription(0, SceneManager.GetActiveScene().name, CoreSystem.currentLang);
    }

    /// <summary>
    /// Starts the level timer for House or Museum; for Bank, only timeScale changes. In a Museum
    /// level, navigation targets the hack point if one is set, or else the roof glass, and the
    /// translated prompt is also used as the navigation label.
    /// </summary>
    public void ContinueGameBtn_Click()
    {
        Time.timeScale = 1;
        if (CoreSystem.curGameType == GameType.House)
        {
            CoreSystem.PlayerSystem.HouseController.StartMainTimer();
        }
        else if (CoreSystem.curGameType == GameType.Museum)
        {
            CoreSystem.PlayerSystem.MuseumController.StartMainTimer();

            if (CoreSystem.PlayerSystem.MuseumController.hackPoint != null)
            {
                CoreSystem.PlayerSystem.interactText.text = CoreSystem.LanguageSystem.TranslateOneThing("Hack Security Systems", Languages.ENGLISH, CoreSystem.currentLang);
                CoreSystem.PlayerSystem.navSystem.StartNavigation(CoreSystem.PlayerSystem.interactText.text, CoreSystem.PlayerSystem.MuseumController.hackPoint.transform);
            }
            else
            {
                CoreSystem.PlayerSystem.interactText.text = CoreSystem.LanguageSystem.TranslateOneThing("Cut The Glass", Languages.ENGLISH, CoreSystem.currentLang);
                CoreSystem.PlayerSystem.navSystem.StartNavigation(CoreSystem.PlayerSystem.interactText.text, CoreSystem.PlayerSystem.MuseumController.roofGlass.transform);
            }
        }
    }

    /// <summary>
    /// The interstitial is requested first, before any window content is set.
    /// </summary>
    public void LoadEndWindow ()
    {
        AppAdvisory.Ads.Singleton<AppAdvisory.Ads.AdsManager>.instance.ShowInterstitial();
        CoreSystem.SaveSystem.SetAbleToShowAd(true);

        endWindow.SetActive(true);
        if (CoreSystem.PlayerSystem.GameSucceded)
        {
            endTitle.text = CoreSystem.LanguageSystem.TranslateOneThing("YOU HIT IT!", Languages.ENGLISH, CoreSystem.currentLang);
            levelEndSucImage.SetActive(true);

            if (!CoreSystem.LevelSystem.GetLevelCompleted(0, SceneManager.GetActiveScene().name))
            {
                int lvlProfit = CoreSystem.LevelSystem.GetLevelProfit(0, SceneManager.GetActiveScene().name);
                int lvlStat = CoreSystem.LevelSystem.GetLevelStatPlus(0, SceneManager.GetActiveScene().name);

                // Visibility is switched on each text's grandparent, not on the text itself.
                endPriceTxt.transform.parent.parent.gameObject.SetActive(true);
                endStatPlusTxt.transform.parent.parent.gameObject.SetActive(true);
                endPriceTxt.text = "$" + lvlProfit;
                endStatPlusTxt.text = "+" + lvlStat;

                CoreSystem.SaveSystem.GiveMoney(lvlProfit);
                CoreSystem.SaveSystem.LevelStatUp(lvlStat);
                CoreSystem.SaveSystem.MissionLevelUp();
                // Stat above 100 does not carry over. If the stat reads 115 after LevelStatUp,
                // LevelUp runs once and SetLevelStat(0) drops the extra 15.
                if (CoreSystem.SaveSystem.GetLevelStat() >= 100)
                {
                    CoreSystem.SaveSystem.LevelUp();
                    CoreSystem.SaveSystem.SetLevelStat(0);
                }

                // With 5 levels, IDs 0 to 3 are below Count - 1 and show the button, while ID 4
                // does not.
                if (CoreSystem.LevelSystem.GameLevels.Count - 1 > CoreSystem.LevelSystem.GetLevelID(SceneManager.GetActiveScene().name))
                {
                    nextLevelBtn.SetActive(true);
                    print("here");
                }
            }
            else
            {
                endPriceTxt.transform.parent.parent.gameObject.SetActive(false);
                endStatPlusTxt.transform.parent.parent.gameObject.SetActive(false);

                if (CoreSystem.LevelSystem.GameLevels.Count - 1 > CoreSystem.LevelSystem.GetLevelID(SceneManager.GetActiveScene().name))
                {
                    nextLevelBtn.SetActive(true);
                    print("here");
                }
            }
        }
        else
        {
            endTitle.text = CoreSystem.LanguageSystem.TranslateOneThing("YOU COULDN'T HIT!", Languages.ENGLISH, CoreSystem.currentLang);
            levelEndFailImage.SetActive(true);
            endPriceTxt.transform.parent.parent.gameObject.SetActive(false);
            endStatPlusTxt.transform.parent.parent.gameObject.SetActive(false);

            // Failure never shows the button. It is hidden unless a next level exists and this
            // level is already completed, and otherwise left as it was; the single & evaluates
            // both sides.
            if (!(CoreSystem.LevelSystem.GameLevels.Count - 1 > CoreSystem.LevelSystem.GetLevelID(SceneManager.GetActiveScene().name) &  CoreSystem.LevelSystem.GetLevelCompleted(0, SceneManager.GetActiveScene().name)))
            {
                nextLevelBtn.SetActive(false);
                print("here");
            }
        }
    }

    /// <summary>
    /// On the success path, the button is enabled only when this ID + 1 is below GameLevels.Count.
    /// </summary>
    public void NextLevel_Click()
    {
        CoreSystem.ChangeLevel(CoreSystem.LevelSystem.GetLevelSceneName(CoreSystem.LevelSystem.GetLevelID(SceneManager.GetActiveScene().name) + 1));
    }
}
