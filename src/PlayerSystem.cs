/*
 * Drives the player during a heist. At start it applies the saved character mesh and mask, then
 * arms the player after a delay. Trigger entries set the current interaction target and show
 * prompts, while named marker triggers advance the level's script; the public Interaction_Do then
 * acts on that target by its name. Level state lives on whichever bank, museum or house controller
 * is assigned. CoreSystem must be set before Start, because every step reads saves, sounds,
 * messages and translations through it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerSystem : MonoBehaviour {
    [SerializeField] public CoreScript CoreSystem;
    public GameObject gameControlUI;
    /// <summary>
    /// Set when the loot is taken; on lag levels it lets a later SActionStarter entry raise the run
    /// blockers.
    /// </summary>
    public bool GameSucceded = false;

    [Header("Interact")]
    public GameObject currentInteract;
    public GameObject interactWindow;
    public Text interactText;
    public BoxCollider itemCollider;

    [Header("Game Controllers")]
    public BankGame BankController;
    public MuseumGame MuseumController;
    public HouseGame HouseController;

    /// <summary>
    /// Only consulted together with GameSucceded when the player re-enters the SActionStarter
    /// trigger.
    /// </summary>
    public bool isLagLevel;
    public GameObject playerCam;
    public GameObject runCam;

    [Header("Navigation System")]
    public NavigationSystem navSystem;

    [Header("Hacking System")]
    public HackingSystem HackSystem;
    /// <summary>
    /// Chooses which controller Hacked reports to; it is set before a hack starts.
    /// </summary>
    public string curHackable;

    [Header("Player Skins")]
    public SkinnedMeshRenderer CharacterSkin;
    public Mesh TobSkin;
    public Mesh OliverSkin;
    public Mesh AmandaSkin;
    public Mesh AnlellaSkin;
    public Transform MaskPoint;

    [Header("Player Guns")]
    public vp_UnitBankType PistolBanditObj;
    public vp_UnitBankType PistolSwatObj;
    public vp_UnitBankType RifleBanditObj;
    public vp_UnitBankType RifleSwatObj;
    public vp_UnitBankType ShotgunObj;
    public vp_UnitBankType SMGObj;

    public vp_PlayerInventory invComponent;

    /// <summary>
    /// Lets only the first SActionStarter entry start the opening navigation; later entries take
    /// the other branch.
    /// </summary>
    private bool firstSAction = true;

    // Use this for initialization
    void Start () {
        string defChar = CoreSystem.SaveSystem.GetDefaultCharacter();
        // An unrecognised character name leaves the renderer's current mesh in place.
        if (defChar == "TOB") {
            CharacterSkin.sharedMesh = TobSkin;
        }
        else if (defChar == "OLIVER") {
            CharacterSkin.sharedMesh = OliverSkin;
        }
        else if (defChar == "AMANDA") {
            CharacterSkin.sharedMesh = AmandaSkin;
        }
        else if (defChar == "ANLELLA") {
            CharacterSkin.sharedMesh = AnlellaSkin;
        }

        // The mask prefab is looked up by the saved default mask name and parented to MaskPoint,
        // so it follows that bone.
        Instantiate(CoreSystem.ItemSystem.GetItemPrefab(ItemTypes.Mask, 0, CoreSystem.SaveSystem.GetDefaultMask()), MaskPoint);
        // Weapons are handed out after a 1.5 second delay instead of in the same frame as Start.
        Invoke("GiveWeapons", 1.5f);

        if (SceneManager.GetActiveScene().name.Contains("House")) {
            // House scenes need at least two BoxColliders on this object; index 1 is the second
            // one, which is switched on here.
            itemCollider = GetComponents<BoxCollider>()[1];
            itemCollider.enabled = true;
        }
    }

    void GiveWeapons() {
        string defPistol = CoreSystem.SaveSystem.GetDefaultPGun();
        string defRifle = CoreSystem.SaveSystem.GetDefaultSGun();

        // The secondary gun is given first with a last argument of 1, and the pistol afterwards
        // with 0. Starting amounts: 30 for either rifle, 10 for the shotgun, 40 for the SMG, 12
        // and 15 for the pistols. A name matching none of these gives nothing.
        if (defRifle == "Rifle Bandit") {
            invComponent.TryGiveUnitBank(RifleBanditObj, 30, 1);
        }
        else if (defRifle == "Rifle Swat") {
            invComponent.TryGiveUnitBank(RifleSwatObj, 30, 1);
        }
        else if (defRifle == "Shotgun") {
            invComponent.TryGiveUnitBank(ShotgunObj, 10, 1);
        }
        else if (defRifle == "SMG") {
            invComponent.TryGiveUnitBank(SMGObj, 40, 1);
        }

        if (defPistol == "Pistol Bandit") {
            invComponent.TryGiveUnitBank(PistolBanditObj, 12, 0);
        }
        else if (defPistol == "Pistol Swat") {
            invComponent.TryGiveUnitBank(PistolSwatObj, 15, 0);
        }

        // After the inventory is filled, asks the UFPS player to switch to weapon 1.
        invComponent.gameObject.GetComponent<UFPSControlFreak2Input>().FPPlayer.SetWeapon.TryStart(1);
    }

    public void Spawn(Vector3 pos, Quaternion rot) {
        // Places the player one unit along world negative X from the given point, so (5, 0, 2)
        // becomes (4, 0, 2).
        invComponent.gameObject.transform.position = pos + Vector3.left;
        invComponent.gameObject.transform.rotation = rot;
    }

    public void OnTriggerEnter(Collider other) {
        // Any collider that is not one of the five marker triggers becomes the interaction target
        // and opens the prompt. Only money pickups and the vault door get new prompt text here;
        // other targets keep whatever text was shown last.
        if (other.name != "ActionStarter" & other.name != "SActionStarter" & other.name != "RunPoint" & other.name != "RopeStartPoint" & other.name != "RopeEndPoint") {
            currentInteract = other.gameObject;
            interactWindow.SetActive(true);
            if (other.name.Contains("MoneyPickup")) {
                interactText.text = CoreSystem.LanguageSystem.TranslateOneThing("Take Moneys!", Languages.ENGLISH, CoreSystem.currentLang);
            }
            else if (other.name.Contains("VaultDoor")) {
                // An assigned bomb object means a bomb level, otherwise the drill route;
                // Interaction_Do makes the same choice for this door.
                if (BankController.bombObject != null) {
                    interactText.text = CoreSystem.LanguageSystem.TranslateOneThing("PLACE THE BOMB!", Languages.ENGLISH, CoreSystem.currentLang);
                }
                else {
                    interactText.text = CoreSystem.LanguageSystem.TranslateOneThing("PLACE THE DRILL!", Languages.ENGLISH, CoreSystem.currentLang);
                }
                CoreSystem.MessageSystem.ShowFadeMsg(interactText.text);
            }
        }
        else if (other.name == "SActionStarter") {
            if (firstSAction) {
                // On levels with a before-run door the player is first guided to the middle door,
                // otherwise straight to the vault.
                if (BankController.beforeRunPoint != null) {
                    interactText.text = CoreSystem.LanguageSystem.TranslateOneThing("Go To The Door!", Languages.ENGLISH, CoreSystem.currentLang);
                    CoreSystem.MessageSystem.ShowFadeMsg(interactText.text);
                    navSystem.StartNavigation(interactText.text, BankController.medDoor);
                }
                else {
                    interactText.text = CoreSystem.LanguageSystem.TranslateOneThing("Go To Vault!", Languages.ENGLISH, CoreSystem.currentLang);
                    CoreSystem.MessageSystem.ShowFadeMsg(interactText.text);
                    navSystem.StartNavigation(interactText.text, BankController.vaultPoint);
                }
                firstSAction = false;
            }
            else {
                // On a later entry, after the loot is taken on a lag level, the run blockers
                // appear and this trigger is removed so it fires once.
                if (GameSucceded & isLagLevel) {
                    BankController.RunBlockerGroup.SetActive(true);
                    Destroy(other.gameObject);
                }
            }
        }
        else if (other.name == "RunPoint") {
            if (CoreSystem.curGameType == GameType.Bank) {
                // The bank escape starts only when blockerCount is zero or less; otherwise the
                // player is told to clear the enemies first.
                if (BankController.blockerCount < 1) {
                    navSystem.HideNavigation();
                    CoreSystem.UIController.Fade();
                    BankController.DeactivateList();
                    BankController.StartRunAnim();
                }
                else {
                    CoreSystem.MessageSystem.ShowFadeMsg(CoreSystem.LanguageSystem.TranslateOneThing("First, kill all enemies!", Languages.ENGLISH, CoreSystem.currentLang));
                }
            }
            else if (CoreSystem.curGameType == GameType.Museum) {
                navSystem.HideNavigation();
                CoreSystem.UIController.Fade();
                // The player is attached to the helicopter 1.5 seconds after the fade starts,
                // while the run animation begins at once.
                Invoke("HoldPlayerToHeli", 1.5f);
                MuseumController.StartRunAnim();
            }
        }
        else if (other.name == "ActionStarter") {
            // Disabling the trigger makes the alarm sequence fire only once; civilians react one
            // second later.
            other.gameObject.SetActive(false);
            Invoke("CivilActions", 1f);
            if (CoreSystem.SettingsSystem.GetSound()) {
                CoreSystem.SoundSystem.Play(BankController.ScreamSnd, 0.5f);
                CoreSystem.SoundSystem.PlayLoop(CoreSystem.gameMusic);
            }
        }
    }

    /// <summary>
    /// Switches to the run camera and removes the movement, collider and input components, so the
    /// player can no longer move, then parents the player to heliPoint at its local origin.
    /// </summary>
    void HoldPlayerToHeli() {
        playerCam.SetActive(false);
        runCam.SetActive(true);
        Destroy(invComponent.gameObject.GetComponent<vp_FPController>());
        Destroy(invComponent.gameObject.GetComponent<CharacterController>());
        Destroy(invComponent.gameObject.GetComponent<UFPSControlFreak2Input>());
        invComponent.gameObject.transform.parent = MuseumController.heliPoint;
        invComponent.gameObject.transform.localPosition = Vector3.zero;
    }

    void CivilActions() {
        // Each civilian gets OnAttack set; only its Animator component is destroyed 1.5 seconds
        // later, not the civilian object.
        foreach (Animator curAnimator in BankController.CivilGroup) {
            curAnimator.SetBool("OnAttack", true);
            Destroy(curAnimator, 1.5f);
        }

        PlaySiren();
    }

    private void PlaySiren() {
        // On bank levels the siren plays once at full volume; in other modes it loops.
        if (CoreSystem.curGameType == GameType.Bank) {
            CoreSystem.SoundSystem.Play(BankController.SirenSnd, 1f);
        }
        else {
            CoreSystem.SoundSystem.PlayLoop(BankController.SirenSnd);
        }
    }

    /// <summary>
    /// Clears the target on leaving its own trigger; leaving a marker or another trigger keeps it.
    /// </summary>
    void OnTriggerExit(Collider other) {
        if (other.gameObject == currentInteract) {
            currentInteract = null;
            interactWindow.SetActive(false);
        }
    }

    void OnCollisionEnter(Collision collision) {
        // Touching an object named "SoundStuff" plays a noise and raises the house attention
        // through IncreaseAttention(0).
        if (collision.gameObject.name == "SoundStuff") {
            CoreSystem.SoundSystem.Play(HouseController.stuffSound, 0.4f);
            HouseController.IncreaseAttention(0);
        }
    }

    /// <summary>
    /// Requires a current target, since its name is read straight away. Money, before-run and
    /// middle doors match by substring, every other target by exact name, and the first match wins.
    /// The take sound plays at the end on every call, even when no branch matched.
    /// </summary>
    public void Interaction_Do() {
        interactWindow.SetActive(false);
        if (currentInteract.name.Contains("MoneyPickup")) {
            // Pickup names carry their amount after a hyphen: "MoneyPickup-3" splits to "3", which
            // is passed as 3. The run point opens only when PickMoney returns true, but the pickup
            // is destroyed either way.
            if (BankController.PickMoney(System.Convert.ToInt32(currentInteract.name.Split('-')[1]))) {
                BankController.runPoint.gameObject.SetActive(true);
                GameSucceded = true;
                // Without a before-run door the player goes straight to the car; otherwise the
                // door becomes the next navigation target.
                if (BankController.beforeRunPoint == null) {
                    CoreSystem.MessageSystem.ShowFadeMsg(CoreSystem.LanguageSystem.TranslateOneThing("Go To Car!", Languages.ENGLISH, CoreSystem.currentLang));
                    BankController.runPoint.gameObject.SetActive(true);
                    navSystem.StartNavigation(CoreSystem.LanguageSystem.TranslateOneThing("Go To Car!", Languages.ENGLISH, CoreSystem.currentLang), BankController.runPoint);
                }
                else {
                    CoreSystem.MessageSystem.ShowFadeMsg(CoreSystem.LanguageSystem.TranslateOneThing("Go To The Door!", Languages.ENGLISH, CoreSystem.currentLang));
                    BankController.beforeRunPoint.gameObject.layer = 12;
                    interactText.text = CoreSystem.LanguageSystem.TranslateOneThing("Go To The Door!", Languages.ENGLISH, CoreSystem.currentLang);
                    navSystem.StartNavigation(interactText.text, BankController.beforeRunPoint);
                }
            }
            Destroy(currentInteract);
            currentInteract = null;
        }
        else if (currentInteract.name.Contains("BeforeRunPoint")) {
            // Opening this door raises the run blockers and the run point together; removing its
            // BoxCollider stops it from being chosen again.
            BankController.RunBlockerGroup.SetActive(true);
            currentInteract.GetComponent<Animation>().Play();
            BankController.runPoint.gameObject.SetActive(true);
            CoreSystem.MessageSystem.ShowFadeMsg(CoreSystem.LanguageSystem.TranslateOneThing("Go To Car!", Languages.ENGLISH, CoreSystem.currentLang));
            navSystem.StartNavigation(CoreSystem.LanguageSystem.TranslateOneThing("Go To Car!", Languages.ENGLISH, CoreSystem.currentLang), BankController.runPoint);
            Destroy(currentInteract.GetComponent<BoxCollider>());
            currentInteract = null;
        }
        else if (currentInteract.name.Contains("MedDoor")) {
            // The middle door is opened and the vault becomes the next goal; its BoxCollider is
            // removed so it triggers no further prompts.
            currentInteract.GetComponent<Animation>().Play();
            BankController.vaultPoint.gameObject.SetActive(true);
            interactText.text = CoreSystem.LanguageSystem.TranslateOneThing("Go To Vault!", Languages.ENGLISH, CoreSystem.currentLang);
            CoreSystem.MessageSystem.ShowFadeMsg(interactText.text);
            navSystem.StartNavigation(interactText.text, BankController.vaultPoint);
            Destroy(currentInteract.GetComponent<BoxCollider>());
            currentInteract = null;
        }
        else if (currentInteract.name == "JewelleryPickup") {
            // Jewellery and statue pickups run the same steps: mark the museum loot taken, show
            // the rope and call in the helicopter.
            MuseumController.taked = true;
            GameSucceded = true;
            MuseumController.ropeDown.gameObject.SetActive(true);
            CoreSystem.MessageSystem.ShowFadeMsg(CoreSystem.LanguageSystem.TranslateOneThing("Climb To Rope", Languages.ENGLISH, CoreSystem.currentLang));
            navSystem.StartNavigation(CoreSystem.LanguageSystem.TranslateOneThing("Climb To Rope", Languages.ENGLISH, CoreSystem.currentLang), MuseumController.ropeDown);
            Destroy(currentInteract);
            currentInteract = null;
            CoreSystem.SoundSystem.Play(MuseumController.walkieAudio, 0.7f);
            MuseumController.runHelicopter.SetActive(true);
        }
        else if (currentInteract.name == "StatuePickup") {
            MuseumController.taked = true;
            GameSucceded = true;
            MuseumController.ropeDown.gameObject.SetActive(true);
            CoreSystem.MessageSystem.ShowFadeMsg(CoreSystem.LanguageSystem.TranslateOneThing("Climb To Rope", Languages.ENGLISH, CoreSystem.currentLang));
            navSystem.StartNavigation(CoreSystem.LanguageSystem.TranslateOneThing("Climb To Rope", Languages.ENGLISH, CoreSystem.currentLang), MuseumController.ropeDown);
            Destroy(currentInteract);
            currentInteract = null;
            CoreSystem.SoundSystem.Play(MuseumController.walkieAudio, 0.7f);
            MuseumController.runHelicopter.SetActive(true);
        }
        else if (currentInteract.name == "TakeblePickup") {
            // House loot sets the door as the next navigation target and removes the pickup.
            HouseController.taked = true;
            GameSucceded = true;
            interactText.text = CoreSystem.LanguageSystem.TranslateOneThing("Go Door", Languages.ENGLISH, CoreSystem.currentLang);
            navSystem.StartNavigation(interactText.text, HouseController.houseDoor);
            Destroy(currentInteract);
            currentInteract = null;
        }
        else if (currentInteract.name == "VaultDoor") {
            // The bomb path defers the outdoor group until VaultOpen, while the drill path enables
            // it at once. In both cases the door trigger is destroyed so the vault can only be
            // placed once.
            if (BankController.bombObject != null) {
                CoreSystem.UIController.ProgressStart("PLACE THE BOMB!", 0.02f, CoreSystem.UIController.curProgress);
                BankController.bombObject.SetActive(true);
            }
            else {
                CoreSystem.UIController.ProgressStart("PLACE THE DRILL!", 0.02f, CoreSystem.UIController.curProgress);
                BankController.drillObject.SetActive(true);
                BankController.OutdoorGroup.SetActive(true);
            }
            Destroy(currentInteract);
            currentInteract = null;
            interactWindow.SetActive(false);
            interactText.text = CoreSystem.LanguageSystem.TranslateOneThing("Open The Vault!", Languages.ENGLISH, CoreSystem.currentLang);
        }
        else if (currentInteract.name == "VaultOpen") {
            // Plays the vault door animation and shows the group of objects behind it; on bomb
            // levels the outdoor group appears only now.
            BankController.vaultDoor.Play();
            BankController.tobeObjectGroup.SetActive(true);
            Destroy(currentInteract);
            currentInteract = null;
            if (BankController.bombObject != null) {
                BankController.OutdoorGroup.SetActive(true);
            }
            CoreSystem.MessageSystem.ShowFadeMsg(CoreSystem.LanguageSystem.TranslateOneThing("Take Moneys!", Languages.ENGLISH, CoreSystem.currentLang));
        }
        else if (currentInteract.name == "Glass") {
            // The last ProgressStart argument is the UI's current progress; the rate differs per
            // task, 0.035 here and 0.045 for the roof glass.
            CoreSystem.UIController.ProgressStart("Glass Cutting...", 0.035f, CoreSystem.UIController.curProgress);
            MuseumController.SetCuttingGlass();
        }
        else if (currentInteract.name == "RoofGlass") {
            CoreSystem.UIController.ProgressStart("Glass Cutting...", 0.045f, CoreSystem.UIController.curProgress);
            navSystem.HideNavigation();
            // The roof glass object is destroyed 4.5 seconds after cutting starts.
            Destroy(MuseumController.roofGlass, 4.5f);
            MuseumController.SetRopeReleasing();
        }
        else if (currentInteract.name == "HackPoint") {
            // Set before hacking starts so that Hacked routes the result to the museum controller.
            curHackable = "RoofHack";
            HackSystem.StartHacking(CoreSystem.LanguageSystem.TranslateOneThing("Hack Security Systems", Languages.ENGLISH, CoreSystem.currentLang));
            navSystem.HideNavigation();
        }
        else if (currentInteract.name == "RopeReleasePoint") {
            CoreSystem.UIController.ProgressStart("Rope Releasing...", 0.04f, CoreSystem.UIController.curProgress);
            MuseumController.ReleaseRopeStart();
        }
        else if (currentInteract.name == "Bedroom") {
            // Throwing gas needs the "Gas Bomb" equipment, looked up by name and then checked by
            // ID; without it a warning is shown and nothing else happens.
            if (CoreSystem.ItemSystem.GetHasItem(ItemTypes.Equipment, CoreSystem.ItemSystem.GetItemID(ItemTypes.Equipment, "Gas Bomb"))) {
                CoreSystem.UIController.ProgressStart("Gas Bomb is Throwing...", 0.05f, CoreSystem.UIController.curProgress);
                HouseController.Gassed();
            }
            else {
                CoreSystem.MessageSystem.ShowMiniMsg(CoreSystem.LanguageSystem.TranslateOneThing("WARNING", Languages.ENGLISH, CoreSystem.currentLang), CoreSystem.LanguageSystem.TranslateOneThing("You haven't Sleep Gas Bomb!", Languages.ENGLISH, CoreSystem.currentLang));
            }
        }
        CoreSystem.SoundSystem.Play(CoreSystem.SoundSystem.takeClip, 0.7f);
    }

    public void Hacked(bool success) {
        // The bank camera hack ignores the success flag; any other curHackable value does nothing.
        if (curHackable == "BankCameraSystem") {
            BankController.Hacked();
        }
        else if (curHackable == "RoofHack") {
            MuseumController.Hacked(success);
        }
    }
}
