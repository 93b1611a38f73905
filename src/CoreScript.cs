/*
 * Holds the game-wide systems and the player's owned item lists, and keeps the first instance
 * alive across scene loads. On its first Start it either seeds a new save or restores the saved
 * language, then caches the owned item IDs. Every later scene load rewires that scene's player,
 * game controller and UI back to this object and applies translation and sound. Scene changes go
 * through ChangeLevel, which always passes through the loader scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CoreScript : MonoBehaviour {
    public LanguageSystem LanguageSystem;
    public SaveSystem SaveSystem;
    public SettingsSystem SettingsSystem;
    public LevelSystem LevelSystem;
    public ItemSystem ItemSystem;
    public MessageSystem MessageSystem;
    public SoundSystem SoundSystem;
    public PlayerSystem PlayerSystem;
    public UISystem UIController;

    /// <summary>
    /// Set on each gameplay scene load from whichever controller the scene's PlayerSystem has; if
    /// it has none, the previous value stays.
    /// </summary>
    public GameType curGameType;
    public Languages currentLang;

    public bool PaidUser;

    public AudioClip menuMusic;
    public AudioClip gameMusic;

    /// <summary>
    /// Starts true and becomes false only when Awake finds another CoreScript already in the scene.
    /// </summary>
    private bool singleton = true;
    public Transform UIParent;

    public List<int> PlayerCharacters;
    public List<int> PlayerMasks;
    public List<int> PlayerGuns;
    public List<int> PlayerAttachments;
    public List<int> PlayerEquipments;

    private void Awake() {
        // Any second CoreScript found here marks this one as a duplicate, so only an instance that
        // is alone when it wakes is kept across loads; a duplicate still subscribes to sceneLoaded
        // below.
        CoreScript[] Cores = FindObjectsOfType<CoreScript>();

        foreach (CoreScript item in Cores) {
            if (item != this) {
                singleton = false;
                break;
            }
        }

        if (singleton) {
            DontDestroyOnLoad(gameObject);
        }

        SceneManager.sceneLoaded += OnLevelChanged;
    }

    void OnLevelChanged(Scene scene, LoadSceneMode mode) {
        // Every scene except the menu and the loader is treated as a gameplay scene and must
        // contain a PlayerSystem, a GameUI-tagged object and a UISystem, or the lookups below
        // fail.
        if (scene.name != "MainMenu" && scene.name != "LoaderScene") {
            PlayerSystem = FindObjectOfType<PlayerSystem>();
            PlayerSystem.CoreSystem = this;
            // Controllers are checked in the order bank, museum, house, so only the first assigned
            // one is linked and sets the game type.
            if (PlayerSystem.BankController != null) {
                PlayerSystem.BankController.CoreSystem = this;
                curGameType = GameType.Bank;
            }
            else if (PlayerSystem.MuseumController != null) {
                PlayerSystem.MuseumController.CoreSystem = this;
                curGameType = GameType.Museum;
            }
            else if (PlayerSystem.HouseController != null) {
                PlayerSystem.HouseController.CoreSystem = this;
                curGameType = GameType.House;
            }

            // UIParent must be refreshed before translating, because TransLateAllScene searches
            // the Text components under it.
            UIParent = GameObject.FindGameObjectWithTag("GameUI").transform;
            SoundSystem = FindObjectOfType<SoundSystem>();
            MessageSystem = FindObjectOfType<MessageSystem>();
            UIController = FindObjectOfType<UISystem>();

            UIController.CoreSystem = this;
            if (currentLang != Languages.ENGLISH) {
                LanguageSystem.TransLateAllScene(Languages.ENGLISH, currentLang);
            }
            UIController.LoadIntroWindow();

            if (!SettingsSystem.GetSound()) {
                SettingsSystem.SetSound(1);
            }
            else {
                SoundSystem.Stop();
            }
        }
        else {
            // Menu and loader scenes only start the looping menu music, and only when sound is
            // enabled.
            if (SettingsSystem.GetSound()) {
                SoundSystem.PlayLoop(menuMusic);
            }
        }
    }

    // Start is called before the first frame update
    void Start() {
        // A new save is seeded with defaults, including a language taken from the device;
        // otherwise the stored language is applied to the scene.
        if (SaveSystem.IsFirstStart()) {
            FirstDataSave();
        }
        else {
            currentLang = SettingsSystem.GetLanguage();
            if (currentLang != Languages.ENGLISH) {
                LanguageSystem.TransLateAllScene(Languages.ENGLISH, currentLang);
            }
        }
        PaidUser = SaveSystem.IsPaidUser();

        // Runs after FirstDataSave, so on a first launch these lists already include the starter
        // character, mask, gun and attachment.
        PlayerCharacters = ItemSystem.GetItems(ItemTypes.Character);
        PlayerMasks = ItemSystem.GetItems(ItemTypes.Mask);
        PlayerGuns = ItemSystem.GetItems(ItemTypes.Gun);
        PlayerAttachments = ItemSystem.GetItems(ItemTypes.Attachment);
        PlayerEquipments = ItemSystem.GetItems(ItemTypes.Equipment);

        if (!SettingsSystem.GetSound()) {
            SettingsSystem.SetSound(1);
        }
    }

    public void ChangeLevel(string levelName) {
        // The target scene name is passed through PlayerPrefs under "Loadlvl" rather than loaded
        // directly; the loader scene is opened in its place.
        PlayerPrefs.SetString("Loadlvl", levelName);
        SceneManager.LoadScene("LoaderScene");
    }

    /// <summary>
    /// Seeds a new save: 2000 money, one starter item of each owned kind, which are also set as
    /// defaults, level 1, and zeroed mission and stat progress.
    /// </summary>
    public void FirstDataSave() {
        SaveSystem.GiveMoney(2000);
        SaveSystem.AddCharacter("TOB");
        SaveSystem.AddMask("Balaclava");
        SaveSystem.AddGun("Pistol Bandit");
        SaveSystem.AddAttachment("M4 Rail");
        SaveSystem.SetLevel(1);
        SaveSystem.SetMissionLevel(0);
        SaveSystem.SetLevelStat(0);
        SettingsSystem.SetSound(0);
        SettingsSystem.SetGraphic(0);
        currentLang = LanguageSystem.GetDeviceLang();
        SettingsSystem.SetLanguage(currentLang);
        SaveSystem.SetDefaultCharacter("TOB");
        SaveSystem.SetDefaultMask("Balaclava");
        SaveSystem.SetDefaultPGun("Pistol Bandit");
        SaveSystem.SetFirstStart();
        // Height is stored before width, so on a 1920x1080 screen the "Res" list is [1080, 1920];
        // any reader must use that order.
        List<int> resPref = new List<int>();
        resPref.Add(Screen.currentResolution.height);
        resPref.Add(Screen.currentResolution.width);
        SaveSystem.SaveIntList("Res", resPref);
    }
}
