// The host's scenes: built in code as their serialized data would restore them. The lists that a
// scene holds (items, levels, translations) are read from the JSON files that ship with src/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder below runs when its scene is loaded and creates that scene's objects from scratch.
/// A builder sets the references it needs by hand first and calls Fill last, so Fill leaves those
/// references alone.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These are the same three scene names that Register binds to the level builders.
    /// </summary>
    public static readonly string[] Levels = { "Bank", "Museum", "House" };

    /// <summary>
    /// Host.Start calls this before loading "MainMenu", so a scene can be loaded only under a name
    /// registered here.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("MainMenu", BuildMainMenu);
        // The loader scene holds only a LevelLoader. That object's Start loads whatever scene name
        // is stored under "Loadlvl".
        Engine.RegisterScene("LoaderScene", () => new GameObject("Loader").AddComponent<LevelLoader>());
        Engine.RegisterScene("Bank", BuildBank);
        Engine.RegisterScene("Museum", BuildMuseum);
        Engine.RegisterScene("House", BuildHouse);
    }

    /// <summary>
    /// IncludeFields is needed because Item, GameLevel and the translation entries hold their data
    /// in public fields, and System.Text.Json skips fields unless told otherwise.
    /// </summary>
    static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };

    /// <summary>
    /// Reads from a Data folder next to the running program. A missing file makes File.ReadAllText
    /// throw, so the scene build stops there.
    /// </summary>
    static T Data<T>(string file) => JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", file)), json);

    /// <summary>
    /// The position is local, so it is measured from the parent, or from the world origin when
    /// parent is null. Host.Named only finds objects active in the hierarchy, so anything made
    /// inactive here cannot be reached by the player's commands until game code shows it.
    /// </summary>
    static GameObject Obj(string name, Transform parent, Vector3 position = default, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.localPosition = position;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The collider is a trigger. Host's enter command needs an enabled collider on the target,
    /// moves the player to it and sends OnTriggerEnter to both sides.
    /// </summary>
    static GameObject Trigger(string name, Transform parent, Vector3 position, bool active = true)
    {
        var go = Obj(name, parent, position, active);
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    /// <summary>
    /// Looks the field up by name, including private fields such as a system's CoreSystem. If no
    /// field has that name, First throws. When two levels of the hierarchy declare the same name,
    /// the most derived one wins because Fields starts there.
    /// </summary>
    static void Set(object target, string field, object value) => Fields(target.GetType()).First(f => f.Name == field).SetValue(target, value);
    static object Get(object target, string field) => Fields(target.GetType()).First(f => f.Name == field).GetValue(target);

    /// <summary>
    /// Walks from the type up to, but not including, MonoBehaviour. DeclaredOnly makes each level
    /// give only its own fields, so a BankGame yields its own fields and then LevelGame's. The type
    /// must derive from MonoBehaviour, or the walk runs past object to null.
    /// </summary>
    static IEnumerable<FieldInfo> Fields(Type type)
    {
        for (var t = type; t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                yield return f;
    }

    /// <summary>
    /// The object is named after its own text. Host.Changes prints any non-empty text it has not
    /// seen before, so these labels appear in the first report of the scene.
    /// </summary>
    static Text Label(string text, Transform ui)
    {
        var label = Obj(text, ui).AddComponent<Text>();
        label.text = text;
        label.tag = "TransText";
        return label;
    }

    /// <summary>
    /// Every unset serialized reference of an engine type gets a blank placeholder named after the
    /// field, under the UI root; texts there are tagged for translation.
    /// </summary>
    static void Fill(Component component, Transform ui, params string[] keepNull)
    {
        foreach (var field in Fields(component.GetType()))
        {
            // Only fields the engine would serialize (public or [SerializeField]) are considered.
            // keepNull lets a caller leave a field null, as BuildLevel does with currentInteract.
            if (!(field.IsPublic || field.IsDefined(typeof(SerializeField))) || keepNull.Contains(field.Name)) continue;
            // Only fields whose type comes from a UnityEngine namespace, including UnityEngine.UI,
            // are filled, and only while still null. Fields of the game's own types, such as
            // CoreScript, and lists such as List<Animator> are skipped, so those must be set
            // explicitly.
            if (field.FieldType.Namespace?.StartsWith("UnityEngine") != true || field.GetValue(component) != null) continue;
            object placeholder;
            // A GameObject field gets a new child of ui, and a Transform field gets that child's
            // transform. A component field, such as Text or Slider, gets a child carrying that
            // component. Other engine objects, such as an AudioClip, are created on their own.
            // Anything else, such as a Vector3, stays as it is.
            if (field.FieldType == typeof(GameObject)) placeholder = Obj(field.Name, ui);
            else if (field.FieldType == typeof(Transform)) placeholder = Obj(field.Name, ui).transform;
            else if (typeof(Component).IsAssignableFrom(field.FieldType)) placeholder = Obj(field.Name, ui).AddComponent(field.FieldType);
            else if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType)) placeholder = Activator.CreateInstance(field.FieldType);
            else continue;
            ((UnityEngine.Object)placeholder).name = field.Name;
            if (placeholder is Text text) text.tag = "TransText";
            // Placeholder objects start active, which is why callers hide windows and panels after
            // filling.
            field.SetValue(component, placeholder);
        }
    }

    /// <summary>
    /// Host remembers each object's activeSelf. When game code later activates an object hidden
    /// here, the next report prints "shown:" with its name.
    /// </summary>
    static void Hide(params GameObject[] objects)
    {
        foreach (var go in objects) go.SetActive(false);
    }

    // The core object: it lives in the main menu and CoreScript keeps it alive.
    static CoreScript BuildCore(Transform ui)
    {
        var go = new GameObject("Core");
        var core = go.AddComponent<CoreScript>();
        // SaveSystem is created with new rather than added as a component, so it has no
        // GameObject.
        core.SaveSystem = new SaveSystem();
        core.LanguageSystem = go.AddComponent<LanguageSystem>();
        core.LanguageSystem.Translates = Data<List<Lang>>("translations.json");
        core.SettingsSystem = go.AddComponent<SettingsSystem>();
        core.ItemSystem = go.AddComponent<ItemSystem>();
        core.LevelSystem = go.AddComponent<LevelSystem>();
        core.SoundSystem = go.AddComponent<SoundSystem>();
        core.SoundSystem.audioSource = go.AddComponent<AudioSource>();
        // The four systems keep CoreSystem in a field that Fill would skip, since CoreScript is
        // not an engine type, so it is set here by name.
        foreach (Component system in new Component[] { core.LanguageSystem, core.SettingsSystem, core.ItemSystem, core.LevelSystem })
            Set(system, "CoreSystem", core);
        core.UIParent = ui;

        // Each key in items.json must be one of ItemSystem's list field names (Characters, Masks,
        // Guns, Attachments or Equipments), or Set at 255 throws.
        var items = Data<Dictionary<string, List<Item>>>("items.json");
        foreach (var list in items)
        {
            foreach (var item in list.Value)
                item.Prefab = list.Key == "Characters" ? CharacterPrefab(item.Name) : Engine.MakeAsset(new GameObject(item.Name));
            Set(core.ItemSystem, list.Key, list.Value);
        }
        core.LevelSystem.GameLevels = Data<List<GameLevel>>("levels.json");
        // Each level's sprite is named after its scene.
        foreach (var level in core.LevelSystem.GameLevels) level.Image = new Sprite { name = level.SceneName };
        // Runs after every explicit assignment, so only references still left empty get
        // placeholders.
        Fill(core, ui);
        Fill(core.SoundSystem, ui);
        return core;
    }

    /// <summary>
    /// The three place children are what CharacterPlaces points at. The body child is named after
    /// the character.
    /// </summary>
    static GameObject CharacterPrefab(string name)
    {
        var prefab = new GameObject(name);
        Obj(name + " Body", prefab.transform);
        var places = prefab.AddComponent<CharacterPlaces>();
        places.maskPlace = Obj("MaskPlace", prefab.transform);
        places.hairPlace = Obj("HairPlace", prefab.transform);
        places.browPlace = Obj("BrowPlace", prefab.transform);
        return Engine.MakeAsset(prefab);
    }

    static MessageSystem Messages(Transform ui)
    {
        // The four message boxes come from Fill as placeholders and are hidden straight away.
        var messages = Obj("MessageSystem", ui).AddComponent<MessageSystem>();
        Fill(messages, ui);
        Hide(messages.msgBg, messages.miniMsgBox, messages.bigMsgBox, messages.fadeMsgBox);
        return messages;
    }

    static void BuildMainMenu()
    {
        var ui = Obj("Canvas", null).transform;
        // The core is built first, since the menu and the message system both hang off it.
        var core = BuildCore(ui);
        core.MessageSystem = Messages(ui);
        foreach (var label in new[] { "PLAY", "SHOP", "INVENTORY", "MISSIONS", "SETTINGS" }) Label(label, ui);

        var menu = Obj("MainMenu", ui).AddComponent<MainMenu>();
        menu.CoreSystem = core;
        var dropdown = Obj("LangDropdown", ui).AddComponent<Dropdown>();
        // The Languages names are reversed, so option 0 is the last declared language, and the
        // caption starts on it. Host's set command matches the caption text first and falls back
        // to an index.
        dropdown.options = Enum.GetNames(typeof(Languages)).Reverse().Select(n => new Dropdown.OptionData(n)).ToList();
        dropdown.captionText = Obj("LangCaption", dropdown.transform).AddComponent<Text>();
        dropdown.captionText.text = dropdown.options[0].text;
        // Any change of the dropdown's value, including one from the set command, calls
        // Lang_Changed.
        dropdown.onValueChanged.AddListener(value => menu.Lang_Changed());
        menu.LangDropdown = dropdown;
        // Runs after LangDropdown is assigned, so the working dropdown is kept rather than
        // replaced.
        Fill(menu, ui);
        ((Slider)Get(menu, "levelStartBar")).maxValue = 100f;
        Hide(menu.invNoItemPanel);
        // These four are private fields reached through Get, and they are hidden after Fill has
        // created them.
        foreach (var hidden in new[] { "failStatusImg", "successStatusImg", "levelPlayImage", "levelLockImage" })
            Hide((GameObject)Get(menu, hidden));
    }

    // What every level holds: its UI, the player and the screen size.
    static PlayerSystem BuildLevel()
    {
        var ui = Obj("GameUI", null).transform;
        // The level builders find this root through the "GameUI" tag when they call Fill.
        ui.gameObject.tag = "GameUI";
        foreach (var label in new[] { "PAUSED", "CONTINUE", "MAIN MENU", "REPLAY", "NEXT LEVEL" }) Label(label, ui);
        Messages(ui);

        var uiSystem = Obj("UISystem", ui).AddComponent<UISystem>();
        uiSystem.fadeObject = Obj("fadeObject", ui, default, false);
        uiSystem.fadeObject.AddComponent<Animation>();
        foreach (var row in new[] { "endPriceTxt", "endStatPlusTxt" })
        {
            // Each text sits three levels deep (row, box, text), and it is assigned before Fill so
            // it is not replaced by a flat placeholder.
            var text = Obj(row, Obj(row + "Box", Obj(row + "Row", ui).transform).transform).AddComponent<Text>();
            text.tag = "TransText";
            Set(uiSystem, row, text);
        }
        Fill(uiSystem, ui);
        // curProgress is a Fill placeholder, and its maximum is set to 100 only after Fill has
        // created it.
        uiSystem.curProgress.maxValue = 100f;
        Hide(uiSystem.progressObject, uiSystem.introWindow, uiSystem.endWindow, uiSystem.levelEndSucImage, uiSystem.levelEndFailImage, uiSystem.nextLevelBtn);

        var playerObj = Obj("Player", null);
        var player = playerObj.AddComponent<PlayerSystem>();
        playerObj.AddComponent<BoxCollider>();
        // The player carries two box colliders, and only the first is enabled.
        playerObj.AddComponent<BoxCollider>().enabled = false;
        player.invComponent = playerObj.AddComponent<vp_PlayerInventory>();
        playerObj.AddComponent<vp_FPController>();
        playerObj.AddComponent<CharacterController>();
        playerObj.AddComponent<UFPSControlFreak2Input>();
        player.MaskPoint = Obj("MaskPoint", playerObj.transform).transform;
        foreach (var gun in new[] { "PistolBandit", "PistolSwat", "RifleBandit", "RifleSwat", "Shotgun", "SMG" })
            Set(player, gun + "Obj", new vp_UnitBankType(gun));
        player.navSystem = Obj("NavigationSystem", ui).AddComponent<NavigationSystem>();
        player.navSystem.player = playerObj.transform;
        Fill(player.navSystem, ui);
        Hide(player.navSystem.navWindow);
        // currentInteract is kept null.
        Fill(player, ui, "currentInteract");
        Hide(player.interactWindow, player.runCam);

        new GameObject("Screen").AddComponent<resDescer>();
        return player;
    }

    static void BuildBank()
    {
        var player = BuildLevel();
        // The level controller is linked to the player before Fill runs.
        var bank = player.BankController = Obj("BankGame", null).AddComponent<BankGame>();
        var world = bank.transform;
        Trigger("ActionStarter", world, new Vector3(0, 0, 5));
        Trigger("SActionStarter", world, new Vector3(0, 0, 8));
        var civilians = Obj("Civilians", world, new Vector3(4, 0, 8));
        bank.CivilGroup = new List<Animator> { Obj("Civilian-1", civilians.transform).AddComponent<Animator>(), Obj("Civilian-2", civilians.transform).AddComponent<Animator>() };
        var medDoor = Trigger("MedDoor", world, new Vector3(10, 0, 12));
        medDoor.AddComponent<Animation>();
        bank.medDoor = medDoor.transform;

        // The vault starts inactive, so its door, bomb, drill and money triggers cannot be reached
        // until it is shown.
        var vault = Obj("Vault", world, new Vector3(20, 0, 20), false);
        bank.vaultPoint = vault.transform;
        bank.vaultDoor = vault.AddComponent<Animation>();
        Trigger("VaultDoor", vault.transform, new Vector3(0, 0, -1));
        bank.bombObject = Obj("Bomb", vault.transform, default, false);
        bank.drillObject = Obj("Drill", vault.transform, default, false);
        // The bomb and the drill each hold a trigger named "VaultOpen". Host.Named takes the last
        // active match, so the command reaches whichever of the two is shown.
        Trigger("VaultOpen", bank.bombObject.transform, default);
        Trigger("VaultOpen", bank.drillObject.transform, default);
        bank.tobeObjectGroup = Obj("MoneyGroup", vault.transform, new Vector3(0, 0, 3), false);
        // The names MoneyPickup-1 to MoneyPickup-3 match the names PickMoney builds. For example,
        // PickMoney(1) and PickMoney(2) return false and PickMoney(3) returns true.
        for (int n = 1; n <= 3; n++) Trigger("MoneyPickup-" + n, bank.tobeObjectGroup.transform, new Vector3(n, 0, 0));

        var beforeRun = Trigger("BeforeRunPoint", world, new Vector3(5, 0, 25));
        beforeRun.AddComponent<Animation>();
        bank.beforeRunPoint = beforeRun.transform;
        bank.runPoint = Trigger("RunPoint", world, new Vector3(0, 0, 40), false).transform;
        bank.OutdoorGroup = Obj("OutdoorGroup", world, new Vector3(0, 0, 45), false);
        bank.RunBlockerGroup = Obj("RunBlockerGroup", world, new Vector3(0, 0, 35), false);
        bank.cameraGroup = Obj("SecurityCameras", world);
        bank.runAnimation = Obj("GetawayCar", world, new Vector3(0, 0, 42)).AddComponent<Animation>();
        bank.deactivateList = new List<GameObject> { civilians, bank.OutdoorGroup };
        Fill(bank, GameObject.FindGameObjectWithTag("GameUI").transform);
    }

    static void BuildMuseum()
    {
        var player = BuildLevel();
        var museum = player.MuseumController = Obj("MuseumGame", null).AddComponent<MuseumGame>();
        var world = museum.transform;
        var ui = GameObject.FindGameObjectWithTag("GameUI").transform;
        // Only the hack point and the roof glass start active. RoofGlass_Cut shows the rope
        // release point, Rope_Down shows the display glass, and DisplayGlass_Cut shows the pickup.
        museum.hackPoint = Trigger("HackPoint", world, new Vector3(0, 10, 10));
        museum.roofGlass = Trigger("RoofGlass", world, new Vector3(0, 10, 20));
        museum.ropeReleasePoint = Trigger("RopeReleasePoint", world, new Vector3(2, 10, 20), false);
        museum.hallPoint = Obj("HallPoint", world, new Vector3(1, 0, 20)).transform;
        museum.displayGlass = Trigger("Glass", world, new Vector3(0, 0, 22), false);
        // The pickup shares the display glass's position and is shown when the glass is destroyed.
        museum.pickup = Trigger("JewelleryPickup", world, new Vector3(0, 0, 22), false);
        museum.ropeDown = Trigger("RopeStartPoint", world, new Vector3(2, 0, 20), false).transform;
        museum.runHelicopter = Obj("Helicopter", world, new Vector3(0, 12, 30), false);
        museum.runAnimation = museum.runHelicopter.AddComponent<Animation>();
        // The run point rides on the helicopter, so it can be reached only once the helicopter is
        // shown.
        Trigger("RunPoint", museum.runHelicopter.transform, default);
        museum.heliPoint = Obj("HeliPoint", museum.runHelicopter.transform).transform;

        player.HackSystem = Obj("HackingSystem", ui).AddComponent<HackingSystem>();
        // Links the hacking system back to the player, since HackDone reports its result to that
        // PlayerSystem.
        player.HackSystem.PlayerSystem = player;
        Fill(player.HackSystem, ui);
        Hide(player.HackSystem.hackWindow);
        Fill(museum, ui);
    }

    static void BuildHouse()
    {
        var player = BuildLevel();
        var door = Trigger("HouseDoor", null, new Vector3(0, 0, -2));
        // The controller sits on the door, so it hears the player reach it.
        var house = player.HouseController = door.AddComponent<HouseGame>();
        house.houseDoor = door.transform;
        // This sets the timer to 180 seconds, shown as 3:00, in place of LevelGame's default of
        // 300.
        house.mainTime = 180;
        // This collider is not a trigger, so the player reaches it with the hit command rather
        // than enter.
        Obj("SoundStuff", null, new Vector3(3, 0, 5)).AddComponent<BoxCollider>();
        Trigger("Bedroom", null, new Vector3(5, 0, 10));
        Trigger("TakeblePickup", null, new Vector3(6, 0, 12));
        Fill(house, GameObject.FindGameObjectWithTag("GameUI").transform);
    }
}
