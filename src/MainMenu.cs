/*
 * Runs the main menu scene: a player header, a settings panel, five item shops, a mission browser
 * and an inventory, all reading and writing through CoreSystem's save, item, language, settings
 * and level subsystems. Each shop or inventory view opens through a Show method that loads one
 * item, and the previous and next buttons then step a cursor and reload through the matching Load_
 * method. The shops and inventory share one cursor (curShopIndex), one preview object and the
 * currentMenu selector, so they depend on whichever Show method ran last. A purchase updates save
 * data, CoreSystem's owned-ID list and the money label together. An interstitial ad plays on
 * start, and a rewarded video can grant money once the save data allows it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using AppAdvisory.Ads;

/// <summary>
/// CoreSystem must be assigned before Start runs, because every handler below reads through it
/// without a null check.
/// </summary>
public class MainMenu : MonoBehaviour
{
    #region Variable Definitions
    // Variable Definitions
    // ====================
    //
    // SYSTEM VARIABLES
    // ----------------
    // Core System 
    public CoreScript CoreSystem;

    //
    // OBJECT VARIABLES
    // ----------------
    //  For Character Preview
    [SerializeField]
    private GameObject projectionView;
    /// <summary>
    /// Holds the default-character model in the main preview. Start fills it and the character shop
    /// replaces it when another character is selected, so any serialized value is overwritten.
    /// </summary>
    [SerializeField]
    private GameObject projectionViewObj;

    // Settings Menu
    public Slider SoundSwitch;
    public Slider GraphicSwitch;
    /// <summary>
    /// SettingsMenu_Show sets option 1 for TÜRKÇE and option 0 for any other language. Lang_Changed
    /// parses the caption text as a Languages name, so option captions must match enum member names
    /// exactly.
    /// </summary>
    public Dropdown LangDropdown;

    //
    // UI VARIABLES
    // ------------
    // Mission Bar
    [SerializeField]
    private Slider levelStartBar;

    // Main Menu 
    [SerializeField]
    private Text playerNameText;
    [SerializeField]
    private Text moneyText;
    [SerializeField]
    private Text levelText;
    [SerializeField]
    private Text levelStatText;
    [SerializeField]
    private Text rankText;


    // Shop Menu
    [SerializeField]
    private GameObject CharacterObjects;
    /// <summary>
    /// These containers parent the previews. GunObjects is shared by the gun shop and both
    /// inventory gun views, and MaskObjects and AttachmentObjects are each shared by a shop and an
    /// inventory view.
    /// </summary>
    [SerializeField]
    private GameObject MaskObjects;
    [SerializeField]
    private GameObject GunObjects;
    [SerializeField]
    private GameObject AttachmentObjects;
    [SerializeField]
    private GameObject EquipmentObjects;

    [Header("Shop Names")]
    public Text chaName;
    public Text maskName;
    public Text gunName;
    public Text attName;
    public Text equName;
    public Text gunAmmo;
    public Text gunDamage;

    /// <summary>
    /// Each price label also serves as the ownership flag. The Load_ methods show it only for items
    /// the player doesn't own, and BuyNSelectButton_Click reads its activeSelf to choose between
    /// buying and selecting.
    /// </summary>
    [Header("Shop Prices")]
    public Text chaPrice;
    public Text maskPrice;
    public Text gunPrice;
    public Text attPrice;
    public Text equPrice;

    /// <summary>
    /// These labels hold translated button captions, rewritten on every load and after each
    /// purchase or selection.
    /// </summary>
    [Header("Shop Buttons")]
    public Text chaButton;
    public Text maskButton;
    public Text gunButton;
    public Text attButton;
    public Text equButton;


    // Inventory Menu
    public List<int> pGuns = new List<int>();
    /// <summary>
    /// pGuns and sGuns hold the owned gun IDs from CoreSystem.PlayerGuns, split by each gun's
    /// Primary flag in InvMenu_Show. InvCloseButton_Click empties both lists.
    /// </summary>
    public List<int> sGuns = new List<int>();

    [Header("Inventory Names")]
    public Text invPGName;
    public Text invSGName;
    public Text invMaskName;
    public Text invAttName;
    public Text invPGAmmo;
    public Text invPGDamage;
    public Text invSGAmmo;
    public Text invSGDamage;

    [Header("Inventory Buttons")]
    public Text invPGButton;
    public Text invSGButton;
    public Text invMaskButton;
    public Text invAttButton;

    /// <summary>
    /// Shown in place of a preview when an inventory view receives the ID 111, which the Show
    /// methods pass when nothing is owned.
    /// </summary>
    public GameObject invNoItemPanel;


    // Mission Menu
    [SerializeField]
    private Text levelNameText;
    [SerializeField]
    private Text levelProfitText;
    [SerializeField]
    private Image levelImage;
    [SerializeField]
    private GameObject failStatusImg;
    [SerializeField]
    private GameObject successStatusImg;
    [SerializeField]
    private GameObject levelPlayImage;
    [SerializeField]
    private GameObject levelLockImage;
    #endregion Variable Definitions

    /// <summary>
    /// Zero-based index into CoreSystem.LevelSystem.GameLevels for the mission panel. The
    /// navigation buttons keep it within 0..Count-1.
    /// </summary>
    private int currentLevelIndex;
    /// <summary>
    /// A single rotating preview shared by all shops and inventory views. Each Load_ method
    /// destroys the previous one first, so at most one such model exists at a time.
    /// </summary>
    private GameObject currentPreviewObj;

    /// <summary>
    /// In the shops this holds the item ID itself. In inventory views it holds a position within
    /// the owned list being browsed (pGuns, sGuns, PlayerMasks or PlayerAttachments), and the
    /// inventory Load_ methods recompute it from the ID.
    /// </summary>
    public int curShopIndex;
    /// <summary>
    /// Selects which list the shared previous, next and buy/select buttons act on. Each Show method
    /// sets it after loading its first item.
    /// </summary>
    private ItemTypes currentMenu;

    private void Start()
    {
        // Requests an interstitial ad as soon as the menu opens, before any data is placed.
        Singleton<AdsManager>.instance.ShowInterstitial();
        PlaceDatas();
        // Uses the three-argument GetItemPrefab overload with the saved default character's name.
        // BuyNSelectButton_Click repeats the same sequence when a new character is selected.
        projectionViewObj = Instantiate(CoreSystem.ItemSystem.GetItemPrefab(ItemTypes.Character, 0, CoreSystem.SaveSystem.GetDefaultCharacter()), projectionView.transform);
        // The model's first child and its brow and hair objects are moved to layer 10, the layer
        // every preview in this menu is placed on.
        projectionViewObj.transform.GetChild(0).gameObject.layer = 10;
        projectionViewObj.GetComponent<CharacterPlaces>().browPlace.layer = 10;
        projectionViewObj.GetComponent<CharacterPlaces>().hairPlace.layer = 10;
    }

    /// <summary>
    /// Refreshes the header from save data. It is called from Start and again after DeleteAllData
    /// so the header reflects reset values.
    /// </summary>
    private void PlaceDatas()
    {
        levelText.text = CoreSystem.SaveSystem.GetLevel().ToString();
        // The level stat is shown out of 100, and the same value drives the mission bar.
        levelStatText.text = CoreSystem.SaveSystem.GetLevelStat() + " / 100";
        levelStartBar.value = CoreSystem.SaveSystem.GetLevelStat();
        moneyText.text = "$" + CoreSystem.SaveSystem.GetMoney();
        // Rank follows the level: 1 gives NEWBIE, 2–3 give ROBBER, 4–6 give PRO ROBBER, and 7 or
        // more gives THE HEIST. For example, level 5 fails the first two tests and passes the <= 6
        // test.
        rankText.text = (CoreSystem.SaveSystem.GetLevel() == 1) ? "NEWBIE" : (CoreSystem.SaveSystem.GetLevel() <= 3) ? "ROBBER" : (CoreSystem.SaveSystem.GetLevel() <= 6) ? "PRO ROBBER" : "THE HEIST";
    }

    /// <summary>
    /// Plays a rewarded video only while the save data permits it. ShowRewarded receives the
    /// outcome.
    /// </summary>
    public void FreeMoneyGift()
    {
        if (CoreSystem.SaveSystem.IsAbleToShow())
        {
            Singleton<AdsManager>.instance.ShowRewardedVideo(ShowRewarded);
            // The permission is cleared as soon as the video is requested, whatever its outcome,
            // so a second press does nothing until it is granted again.
            CoreSystem.SaveSystem.SetAbleToShowAd(false);
        }
    }

    /// <summary>
    /// Callback for the rewarded video. On success it adds 2000 and refreshes the money label; on
    /// failure nothing changes.
    /// </summary>
    private void ShowRewarded(bool success)
    {
        if (success)
        {
            CoreSystem.SaveSystem.GiveMoney(2000);
            moneyText.text = "$" + CoreSystem.SaveSystem.GetMoney();
        }
        else
        {
        }
    }

    #region Settings & Datas
    /// <summary>
    /// Syncs the settings controls with stored values each time the panel opens.
    /// </summary>
    public void SettingsMenu_Show()
    {
        // The sound slider is inverted: 0 means sound on and 1 means off.
        SoundSwitch.value = (CoreSystem.SettingsSystem.GetSound()) ? 0 : 1;
        // Removing the listener before adding it keeps repeated opens from stacking duplicate
        // Sound_Changed handlers on the slider.
        SoundSwitch.onValueChanged.RemoveListener(Sound_Changed);
        SoundSwitch.onValueChanged.AddListener(Sound_Changed);
        GraphicSwitch.value = CoreSystem.SettingsSystem.GetGraphic();
        // Setting Dropdown.value raises its change event, so forMenuShow is raised only for the
        // duration of that assignment and then lowered.
        CoreSystem.LanguageSystem.forMenuShow = true;
        LangDropdown.value = (CoreSystem.currentLang == Languages.TÜRKÇE) ? 1 : 0;
        CoreSystem.LanguageSystem.forMenuShow = false;
    }

    /// <summary>
    /// Ignores the slider value and always passes the constant 2 to SetSound.
    /// </summary>
    public void Sound_Changed(float val)
    {
        CoreSystem.SettingsSystem.SetSound(2);
    }

    /// <summary>
    /// Passes the constant 2 to SetGraphic without reading GraphicSwitch.
    /// </summary>
    public void Graphics_Changed()
    {
        CoreSystem.SettingsSystem.SetGraphic(2);
    }

    /// <summary>
    /// Enum.Parse throws ArgumentException if the caption text isn't a Languages member name,
    /// including when it differs in case or spelling.
    /// </summary>
    public void Lang_Changed()
    {
        CoreSystem.SettingsSystem.SetLanguage((Languages)Enum.Parse(typeof(Languages), LangDropdown.captionText.text));
    }

    /// <summary>
    /// Wipes save data, rebuilds the initial save and reloads the owned-item lists before redrawing
    /// the header.
    /// </summary>
    public void DeleteAllData()
    {
        CoreSystem.SaveSystem.ResetAllDatas(true);
        // The flag is raised around FirstDataSave in the same way as around the dropdown
        // assignment in SettingsMenu_Show.
        CoreSystem.LanguageSystem.forMenuShow = true;
        CoreSystem.FirstDataSave();
        CoreSystem.LanguageSystem.forMenuShow = false;
        // The owned mask, gun and attachment lists are reassigned from ItemSystem.GetItems after
        // the reset. Character and equipment lists are not touched here.
        CoreSystem.PlayerMasks = CoreSystem.ItemSystem.GetItems(ItemTypes.Mask);
        CoreSystem.PlayerGuns = CoreSystem.ItemSystem.GetItems(ItemTypes.Gun);
        CoreSystem.PlayerAttachments = CoreSystem.ItemSystem.GetItems(ItemTypes.Attachment);
        // Runs last so the header reads the freshly reset values.
        PlaceDatas();
    }
    #endregion Settings & Datas

    #region Shops
    /// <summary>
    /// Shows character ID in the character shop, sets curShopIndex to that ID and fills the name,
    /// price and button labels.
    /// </summary>
    private void Load_CharacterItem(int ID)
    {
        // Unity's implicit bool on objects is false for both null and destroyed objects, so the
        // first load skips the Destroy call.
        if (currentPreviewObj)
            Destroy(currentPreviewObj);
        currentPreviewObj = Instantiate(CoreSystem.ItemSystem.GetItemPrefab(ItemTypes.Character, ID), CharacterObjects.transform);
        currentPreviewObj.GetComponent<CharacterPlaces>().browPlace.layer = 10;
        currentPreviewObj.GetComponent<CharacterPlaces>().hairPlace.layer = 10;
        currentPreviewObj.transform.GetChild(0).gameObject.layer = 10;
        curShopIndex = ID;
        chaName.text = CoreSystem.ItemSystem.GetItemName(ItemTypes.Character, ID);
        // Picks SELECTED for the current default, SELECT for an owned character and BUY otherwise,
        // then translates the English key into the current language.
        chaButton.text = CoreSystem.LanguageSystem.TranslateOneThing((CoreSystem.ItemSystem.IsDefaultItem(ItemTypes.Character, ID)) ? "SELECTED" : (CoreSystem.ItemSystem.GetHasItem(ItemTypes.Character, ID)) ? "SELECT" : "BUY", Languages.ENGLISH, CoreSystem.currentLang);
        // The price is visible only when the character is not owned, and BuyNSelectButton_Click
        // relies on this flag.
        chaPrice.gameObject.SetActive(!CoreSystem.ItemSystem.GetHasItem(ItemTypes.Character, ID));
        chaPrice.text = "$" + CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Character, ID);
        // Adds the turntable only if the prefab doesn't already carry one.
        if (!currentPreviewObj.GetComponent<ShowTurntable>())
            currentPreviewObj.AddComponent<ShowTurntable>();
    }

    /// <summary>
    /// Mask shop counterpart of Load_CharacterItem. The mask name is translated, and the button
    /// reads PURCHASED or BUY because there is no select step in the mask shop.
    /// </summary>
    private void Load_MaskItem(int ID)
    {
        if (currentPreviewObj)
            Destroy(currentPreviewObj);
        currentPreviewObj = Instantiate(CoreSystem.ItemSystem.GetItemPrefab(ItemTypes.Mask, ID), MaskObjects.transform);
        currentPreviewObj.layer = 10;
        curShopIndex = ID;
        maskName.text = CoreSystem.LanguageSystem.TranslateOneThing(CoreSystem.ItemSystem.GetItemName(ItemTypes.Mask, ID), Languages.ENGLISH, CoreSystem.currentLang);
        maskButton.text = CoreSystem.LanguageSystem.TranslateOneThing((CoreSystem.ItemSystem.GetHasItem(ItemTypes.Mask, ID)) ? "PURCHASED" : "BUY", Languages.ENGLISH, CoreSystem.currentLang);
        maskPrice.gameObject.SetActive(!CoreSystem.ItemSystem.GetHasItem(ItemTypes.Mask, ID));
        maskPrice.text = "$" + CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Mask, ID);
        if (!currentPreviewObj.GetComponent<ShowTurntable>())
            currentPreviewObj.AddComponent<ShowTurntable>();
    }

    /// <summary>
    /// Gun shop view. It also shows ammo and damage, and gun names are displayed untranslated.
    /// </summary>
    private void Load_GunItem(int ID)
    {
        if (currentPreviewObj)
            Destroy(currentPreviewObj);
        currentPreviewObj = Instantiate(CoreSystem.ItemSystem.GetItemPrefab(ItemTypes.Gun, ID), GunObjects.transform);
        currentPreviewObj.layer = 10;
        curShopIndex = ID;
        gunName.text = CoreSystem.ItemSystem.GetItemName(ItemTypes.Gun, ID);
        gunButton.text = CoreSystem.LanguageSystem.TranslateOneThing((CoreSystem.ItemSystem.GetHasItem(ItemTypes.Gun, ID)) ? "PURCHASED" : "BUY", Languages.ENGLISH, CoreSystem.currentLang);
        gunAmmo.text = CoreSystem.ItemSystem.GetGunAmmo(ID).ToString();
        gunDamage.text = CoreSystem.ItemSystem.GetGunDamage(ID).ToString();
        gunPrice.gameObject.SetActive(!CoreSystem.ItemSystem.GetHasItem(ItemTypes.Gun, ID));
        gunPrice.text = "$" + CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Gun, ID);
        if (!currentPreviewObj.GetComponent<ShowTurntable>())
            currentPreviewObj.AddComponent<ShowTurntable>();
    }

    /// <summary>
    /// Attachment shop view, following the same pattern as Load_MaskItem.
    /// </summary>
    private void Load_AttachmentItem(int ID)
    {
        if (currentPreviewObj)
            Destroy(currentPreviewObj);
        currentPreviewObj = Instantiate(CoreSystem.ItemSystem.GetItemPrefab(ItemTypes.Attachment, ID), AttachmentObjects.transform);
        currentPreviewObj.layer = 10;
        curShopIndex = ID;
        attName.text = CoreSystem.LanguageSystem.TranslateOneThing(CoreSystem.ItemSystem.GetItemName(ItemTypes.Attachment, ID), Languages.ENGLISH, CoreSystem.currentLang);
        attButton.text = CoreSystem.LanguageSystem.TranslateOneThing((CoreSystem.ItemSystem.GetHasItem(ItemTypes.Attachment, ID)) ? "PURCHASED" : "BUY", Languages.ENGLISH, CoreSystem.currentLang);
        attPrice.gameObject.SetActive(!CoreSystem.ItemSystem.GetHasItem(ItemTypes.Attachment, ID));
        attPrice.text = "$" + CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Attachment, ID);
        if (!currentPreviewObj.GetComponent<ShowTurntable>())
            currentPreviewObj.AddComponent<ShowTurntable>();
    }

    /// <summary>
    /// Equipment shop view, following the same pattern as Load_MaskItem.
    /// </summary>
    private void Load_EquipmentItem(int ID)
    {
        if (currentPreviewObj)
            Destroy(currentPreviewObj);
        currentPreviewObj = Instantiate(CoreSystem.ItemSystem.GetItemPrefab(ItemTypes.Equipment, ID), EquipmentObjects.transform);
        currentPreviewObj.layer = 10;
        curShopIndex = ID;
        equName.text = CoreSystem.LanguageSystem.TranslateOneThing(CoreSystem.ItemSystem.GetItemName(ItemTypes.Equipment, ID), Languages.ENGLISH, CoreSystem.currentLang);
        equButton.text = CoreSystem.LanguageSystem.TranslateOneThing((CoreSystem.ItemSystem.GetHasItem(ItemTypes.Equipment, ID)) ? "PURCHASED" : "BUY", Languages.ENGLISH, CoreSystem.currentLang);
        equPrice.gameObject.SetActive(!CoreSystem.ItemSystem.GetHasItem(ItemTypes.Equipment, ID));
        equPrice.text = "$" + CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Equipment, ID);
        if (!currentPreviewObj.GetComponent<ShowTurntable>())
            currentPreviewObj.AddComponent<ShowTurntable>();
    }

    /// <summary>
    /// Opens the character shop on the saved default character rather than on ID 0.
    /// </summary>
    public void CharacterShop_Show()
    {
        Load_CharacterItem(CoreSystem.ItemSystem.GetItemID(ItemTypes.Character, CoreSystem.SaveSystem.GetDefaultCharacter()));
        currentMenu = ItemTypes.Character;
    }

    /// <summary>
    /// Opens the mask shop on the saved default mask's ID.
    /// </summary>
    public void MaskShop_Show()
    {
        Load_MaskItem(CoreSystem.ItemSystem.GetItemID(ItemTypes.Mask, CoreSystem.SaveSystem.GetDefaultMask()));
        currentMenu = ItemTypes.Mask;
    }

    /// <summary>
    /// The gun shop always opens on the item named "Pistol Bandit"; the attachment and equipment
    /// shops also open on fixed names.
    /// </summary>
    public void GunShop_Show()
    {
        Load_GunItem(CoreSystem.ItemSystem.GetItemID(ItemTypes.Gun, "Pistol Bandit"));
        currentMenu = ItemTypes.Gun;
    }

    public void AttachmentShop_Show()
    {
        Load_AttachmentItem(CoreSystem.ItemSystem.GetItemID(ItemTypes.Attachment, "M4 Rail"));
        currentMenu = ItemTypes.Attachment;
    }

    public void EquipmentShop_Show()
    {
        Load_EquipmentItem(CoreSystem.ItemSystem.GetItemID(ItemTypes.Equipment, "Ammo Pack"));
        currentMenu = ItemTypes.Equipment;
    }

    /// <summary>
    /// Steps the shop cursor back one item ID and reloads it through the loader for currentMenu. ID
    /// 0 is the lower bound.
    /// </summary>
    public void PreviousButton_Click()
    {
        if (curShopIndex > 0)
        {
            curShopIndex--;
            if (currentMenu == ItemTypes.Character)
                Load_CharacterItem(curShopIndex);
            else if (currentMenu == ItemTypes.Mask)
                Load_MaskItem(curShopIndex);
            else if (currentMenu == ItemTypes.Gun)
                Load_GunItem(curShopIndex);
            else if (currentMenu == ItemTypes.Attachment)
                Load_AttachmentItem(curShopIndex);
            else if (currentMenu == ItemTypes.Equipment)
                Load_EquipmentItem(curShopIndex);
            // Repeats the turntable guard the loaders already apply.
            if (!currentPreviewObj.GetComponent<ShowTurntable>())
                currentPreviewObj.AddComponent<ShowTurntable>();
        }
    }

    /// <summary>
    /// Steps forward within the item list for the active shop, stopping at Count - 1.
    /// </summary>
    public void NextButton_Click()
    {
        if (currentMenu == ItemTypes.Character)
        {
            // With 5 characters, IDs run 0..4. From ID 4 the test 4 < 4 fails, so the button does
            // nothing.
            if (curShopIndex < CoreSystem.ItemSystem.Characters.Count - 1)
            {
                curShopIndex++;
                Load_CharacterItem(curShopIndex);
            }
        }
        else if (currentMenu == ItemTypes.Mask)
        {
            if (curShopIndex < CoreSystem.ItemSystem.Masks.Count - 1)
            {
                curShopIndex++;
                Load_MaskItem(curShopIndex);
            }
        }
        else if (currentMenu == ItemTypes.Gun)
        {
            if (curShopIndex < CoreSystem.ItemSystem.Guns.Count - 1)
            {
                curShopIndex++;
                Load_GunItem(curShopIndex);
            }
        }
        else if (currentMenu == ItemTypes.Attachment)
        {
            if (curShopIndex < CoreSystem.ItemSystem.Attachments.Count - 1)
            {
                curShopIndex++;
                Load_AttachmentItem(curShopIndex);
            }
        }
        else if (currentMenu == ItemTypes.Equipment)
        {
            if (curShopIndex < CoreSystem.ItemSystem.Equipments.Count - 1)
            {
                curShopIndex++;
                Load_EquipmentItem(curShopIndex);
            }
        }
    }

    /// <summary>
    /// Buys the shown item, or for an owned character selects it as the default. Which branch runs
    /// depends on the price label's visibility, not on a fresh ownership query.
    /// </summary>
    public void BuyNSelectButton_Click()
    {
        if (currentMenu == ItemTypes.Character)
        {
            // A visible price means the item is not owned, so this is a purchase attempt.
            if (chaPrice.gameObject.activeSelf)
            {
                // Affordability check. With 1500 money and a price of 2000, the result is -500, so
                // the warning is shown. With exactly 2000, the result is 0, so the purchase
                // succeeds.
                if (CoreSystem.SaveSystem.GetMoney() - CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Character, curShopIndex) >= 0)
                {
                    CoreSystem.SaveSystem.AddCharacter(CoreSystem.ItemSystem.GetItemName(ItemTypes.Character, curShopIndex));
                    // The save data records the name, while CoreSystem's runtime list records the
                    // ID. Both are updated so later views agree without a reload.
                    CoreSystem.PlayerCharacters.Add(curShopIndex);
                    CoreSystem.SaveSystem.GiveMoney(-CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Character, curShopIndex));
                    moneyText.text = "$" + CoreSystem.SaveSystem.GetMoney();
                    chaPrice.gameObject.SetActive(false);
                    chaButton.text = CoreSystem.LanguageSystem.TranslateOneThing("SELECT", Languages.ENGLISH, CoreSystem.currentLang);
                }
                else
                {
                    CoreSystem.MessageSystem.ShowMiniMsg(
                        CoreSystem.LanguageSystem.TranslateOneThing("WARNING", Languages.ENGLISH, CoreSystem.currentLang),
                        CoreSystem.LanguageSystem.TranslateOneThing("YOU HAVEN'T ENOUGH MONEY!", Languages.ENGLISH, CoreSystem.currentLang)
                    );
                }
            }
            else
            {
                // For an owned character the button selects it. The default is saved by name, and
                // the main preview is rebuilt from it.
                CoreSystem.SaveSystem.SetDefaultCharacter(CoreSystem.ItemSystem.GetItemName(ItemTypes.Character, curShopIndex));
                chaButton.text = CoreSystem.LanguageSystem.TranslateOneThing("SELECTED", Languages.ENGLISH, CoreSystem.currentLang);
                // The old projection model is destroyed before the new default is instantiated, so
                // only one model remains under projectionView.
                Destroy(projectionViewObj);
                projectionViewObj = Instantiate(CoreSystem.ItemSystem.GetItemPrefab(ItemTypes.Character, 0, CoreSystem.SaveSystem.GetDefaultCharacter()), projectionView.transform);
                projectionViewObj.transform.GetChild(0).gameObject.layer = 10;
                projectionViewObj.GetComponent<CharacterPlaces>().browPlace.layer = 10;
                projectionViewObj.GetComponent<CharacterPlaces>().hairPlace.layer = 10;
            }
        }
        else if (currentMenu == ItemTypes.Mask)
        {
            // Masks, attachments and equipment have no owned-state action here. Once the price is
            // hidden, pressing the button does nothing.
            if (maskPrice.gameObject.activeSelf)
            {
                if (CoreSystem.SaveSystem.GetMoney() - CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Mask, curShopIndex) >= 0)
                {
                    CoreSystem.SaveSystem.AddMask(CoreSystem.ItemSystem.GetItemName(ItemTypes.Mask, curShopIndex));
                    CoreSystem.PlayerMasks.Add(curShopIndex);
                    CoreSystem.SaveSystem.GiveMoney(-CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Mask, curShopIndex));
                    moneyText.text = "$" + CoreSystem.SaveSystem.GetMoney();
                    maskPrice.gameObject.SetActive(false);
                    maskButton.text = CoreSystem.LanguageSystem.TranslateOneThing("PURCHASED", Languages.ENGLISH, CoreSystem.currentLang);
                }
                else
                {
                    CoreSystem.MessageSystem.ShowMiniMsg(
                        CoreSystem.LanguageSystem.TranslateOneThing("WARNING", Languages.ENGLISH, CoreSystem.currentLang),
                        CoreSystem.LanguageSystem.TranslateOneThing("YOU HAVEN'T ENOUGH MONEY!", Languages.ENGLISH, CoreSystem.currentLang)
                    );
                }
            }
        }
        else if (currentMenu == ItemTypes.Gun)
        {
            if (gunPrice.gameObject.activeSelf)
            {
                // Guns also require a player level. If GetGunLevel returns 4 and the player is
                // level 3, the ERROR message shows the required level and no money is spent.
                if (CoreSystem.ItemSystem.GetGunLevel(curShopIndex) <= CoreSystem.SaveSystem.GetLevel())
                {
                    if (CoreSystem.SaveSystem.GetMoney() - CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Gun, curShopIndex) >= 0)
                    {
                        CoreSystem.SaveSystem.AddGun(CoreSystem.ItemSystem.GetItemName(ItemTypes.Gun, curShopIndex));
                        CoreSystem.PlayerGuns.Add(curShopIndex);
                        CoreSystem.SaveSystem.GiveMoney(-CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Gun, curShopIndex));
                        moneyText.text = "$" + CoreSystem.SaveSystem.GetMoney();
                        gunPrice.gameObject.SetActive(false);
                        gunButton.text = CoreSystem.LanguageSystem.TranslateOneThing("PURCHASED", Languages.ENGLISH, CoreSystem.currentLang);
                        // The Primary flag on Guns is indexed by the same ID used as curShopIndex.
                        if (CoreSystem.ItemSystem.Guns[curShopIndex].Primary)
                        {
                            // An empty name means no default is set. The first primary or
                            // secondary gun bought fills that empty slot, and later purchases
                            // leave it unchanged.
                            if (CoreSystem.SaveSystem.GetDefaultPGun().Length == 0)
                                CoreSystem.SaveSystem.SetDefaultPGun(CoreSystem.ItemSystem.GetItemName(ItemTypes.Gun, curShopIndex));
                        }
                        else
                        {
                            if (CoreSystem.SaveSystem.GetDefaultSGun().Length == 0)
                                CoreSystem.SaveSystem.SetDefaultSGun(CoreSystem.ItemSystem.GetItemName(ItemTypes.Gun, curShopIndex));
                        }
                    }
                    else
                    {
                        CoreSystem.MessageSystem.ShowMiniMsg(
                            CoreSystem.LanguageSystem.TranslateOneThing("WARNING", Languages.ENGLISH, CoreSystem.currentLang),
                            CoreSystem.LanguageSystem.TranslateOneThing("YOU HAVEN'T ENOUGH MONEY!", Languages.ENGLISH, CoreSystem.currentLang)
                        );
                    }
                }
                else
                {
                    // The translated message is concatenated with the required level number, so it
                    // reads as the prefix followed by the number.
                    CoreSystem.MessageSystem.ShowMiniMsg(
                        CoreSystem.LanguageSystem.TranslateOneThing("ERROR", Languages.ENGLISH, CoreSystem.currentLang),
                        CoreSystem.LanguageSystem.TranslateOneThing("YOUR LEVEL ISN'T ENOUGH! REQUIRED LEVEL: ", Languages.ENGLISH, CoreSystem.currentLang) + CoreSystem.ItemSystem.GetGunLevel(curShopIndex)
                    );
                }
            }
        }
        else if (currentMenu == ItemTypes.Attachment)
        {
            if (attPrice.gameObject.activeSelf)
            {
                if (CoreSystem.SaveSystem.GetMoney() - CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Attachment, curShopIndex) >= 0)
                {
                    CoreSystem.SaveSystem.AddAttachment(CoreSystem.ItemSystem.GetItemName(ItemTypes.Attachment, curShopIndex));
                    CoreSystem.PlayerAttachments.Add(curShopIndex);
                    CoreSystem.SaveSystem.GiveMoney(-CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Attachment, curShopIndex));
                    moneyText.text = "$" + CoreSystem.SaveSystem.GetMoney();
                    attPrice.gameObject.SetActive(false);
                    attButton.text = CoreSystem.LanguageSystem.TranslateOneThing("PURCHASED", Languages.ENGLISH, CoreSystem.currentLang);
                }
                else
                {
                    CoreSystem.MessageSystem.ShowMiniMsg(
                        CoreSystem.LanguageSystem.TranslateOneThing("WARNING", Languages.ENGLISH, CoreSystem.currentLang),
                        CoreSystem.LanguageSystem.TranslateOneThing("YOU HAVEN'T ENOUGH MONEY!", Languages.ENGLISH, CoreSystem.currentLang)
                    );
                }
            }
        }
        else if (currentMenu == ItemTypes.Equipment)
        {
            if (equPrice.gameObject.activeSelf)
            {
                if (CoreSystem.SaveSystem.GetMoney() - CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Equipment, curShopIndex) >= 0)
                {
                    CoreSystem.SaveSystem.AddEquipment(CoreSystem.ItemSystem.GetItemName(ItemTypes.Equipment, curShopIndex));
                    CoreSystem.PlayerEquipments.Add(curShopIndex);
                    CoreSystem.SaveSystem.GiveMoney(-CoreSystem.ItemSystem.GetItemPrice(ItemTypes.Equipment, curShopIndex));
                    moneyText.text = "$" + CoreSystem.SaveSystem.GetMoney();
                    equPrice.gameObject.SetActive(false);
                    equButton.text = CoreSystem.LanguageSystem.TranslateOneThing("PURCHASED", Languages.ENGLISH, CoreSystem.currentLang);
                }
                else
                {
                    CoreSystem.MessageSystem.ShowMiniMsg(
                        CoreSystem.LanguageSystem.TranslateOneThing("WARNING", Languages.ENGLISH, CoreSystem.currentLang),
                        CoreSystem.LanguageSystem.TranslateOneThing("YOU HAVEN'T ENOUGH MONEY!", Languages.ENGLISH, CoreSystem.currentLang)
                    );
                }
            }
        }
    }

    /// <summary>
    /// Destroys only the shop preview. The cursor and currentMenu keep their values until the next
    /// Show call.
    /// </summary>
    public void CloseButton_Click()
    {
        Destroy(currentPreviewObj);
    }
    #endregion Shops

    #region Missions
    /// <summary>
    /// Opens the mission panel on the mission level from save data, pulled back one when that value
    /// equals the level count.
    /// </summary>
    public void LevelsMenu_Show()
    {
        // With 10 levels, a saved mission level of 10 gives index 9, the last valid one. A saved
        // mission level of 4 gives index 4.
        currentLevelIndex = (CoreSystem.LevelSystem.GameLevels.Count == CoreSystem.SaveSystem.GetMissionLevel()) ? CoreSystem.SaveSystem.GetMissionLevel() - 1 : CoreSystem.SaveSystem.GetMissionLevel();
        Load_LevelData();
    }

    /// <summary>
    /// Steps back one mission, stopping at index 0.
    /// </summary>
    public void PreviousLevelButton_Click()
    {
        if (currentLevelIndex > 0)
        {
            currentLevelIndex--;
            Load_LevelData();
        }
    }

    /// <summary>
    /// Fills the mission panel for currentLevelIndex and decides whether it can be played.
    /// </summary>
    private void Load_LevelData()
    {
        // GameLevels[currentLevelIndex] throws if the index is outside the list, so callers keep
        // it within 0..Count-1.
        levelImage.sprite = CoreSystem.LevelSystem.GameLevels[currentLevelIndex].Image;
        // The English name is used only for ENGLISH, and TRName is used for every other language.
        levelNameText.text = (CoreSystem.currentLang == Languages.ENGLISH) ? CoreSystem.LevelSystem.GameLevels[currentLevelIndex].Name : CoreSystem.LevelSystem.GameLevels[currentLevelIndex].TRName;
        levelProfitText.text = "$" + CoreSystem.LevelSystem.GameLevels[currentLevelIndex].Profit;
        // A level is open when its index is at most the saved mission level. With a mission level
        // of 3, indices 0–3 are open and index 4 is not.
        if (CoreSystem.SaveSystem.GetMissionLevel() >= currentLevelIndex)
        {
            levelLockImage.SetActive(false);
            levelPlayImage.SetActive(true);
            // Open levels show either the fail or the success badge depending on whether the level
            // was completed.
            if (!CoreSystem.LevelSystem.GetLevelCompleted(currentLevelIndex))
            {
                failStatusImg.SetActive(true);
                successStatusImg.SetActive(false);
            }
            else
            {
                failStatusImg.SetActive(false);
                successStatusImg.SetActive(true);
            }
        }
        else
        {
            // Levels beyond progress are still playable for a paid user. In this branch the status
            // badges keep whatever state they last had.
            if (CoreSystem.PaidUser)
            {
                levelLockImage.SetActive(false);
                levelPlayImage.SetActive(true);
            }
            else
            {
                levelLockImage.SetActive(true);
                levelPlayImage.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Steps forward one mission, stopping at Count - 1.
    /// </summary>
    public void NextLevelButton_Click()
    {
        if (currentLevelIndex < CoreSystem.LevelSystem.GameLevels.Count - 1)
        {
            currentLevelIndex++;
            Load_LevelData();
        }
    }

    /// <summary>
    /// Starts the scene of the level currently shown. The lock images are visual only; this method
    /// does not check them.
    /// </summary>
    public void PlayLevelButton_Click()
    {
        CoreSystem.ChangeLevel(CoreSystem.LevelSystem.GameLevels[currentLevelIndex].SceneName);
    }
    #endregion Missions

    #region Inventory
    /// <summary>
    /// Inventory view of primary gun ID. It shares GunObjects with the gun shop, and curShopIndex
    /// becomes the gun's position in pGuns.
    /// </summary>
    private void Load_PGunItem(int ID)
    {
        if (currentPreviewObj)
            Destroy(currentPreviewObj);
        currentPreviewObj = Instantiate(CoreSystem.ItemSystem.GetItemPrefab(ItemTypes.Gun, ID), GunObjects.transform);
        currentPreviewObj.layer = 10;
        // FindIndex maps the ID back to a list position. With pGuns = [3, 7, 9], ID 7 gives 1. An
        // ID not in the list gives -1.
        curShopIndex = pGuns.FindIndex(g => g == ID);
        invPGName.text = CoreSystem.ItemSystem.GetItemName(ItemTypes.Gun, ID);
        // The inventory button offers only SELECT or SELECTED, since every item here is already
        // owned.
        invPGButton.text = CoreSystem.LanguageSystem.TranslateOneThing((CoreSystem.ItemSystem.IsDefaultItem(ItemTypes.Gun, ID)) ? "SELECTED" : "SELECT", Languages.ENGLISH, CoreSystem.currentLang);
        invPGAmmo.text = CoreSystem.ItemSystem.GetGunAmmo(ID).ToString();
        invPGDamage.text = CoreSystem.ItemSystem.GetGunDamage(ID).ToString();
        if (!currentPreviewObj.GetComponent<ShowTurntable>())
            currentPreviewObj.AddComponent<ShowTurntable>();
    }

    /// <summary>
    /// Inventory view of secondary gun ID, queried with ItemTypes.SGun. The ID 111 shows the
    /// no-item panel instead of a model.
    /// </summary>
    private void Load_SGunItem(int ID)
    {
        if (currentPreviewObj)
            Destroy(currentPreviewObj);
        // After the Destroy above, the 111 case leaves no preview object and does not change
        // curShopIndex.
        if (ID == 111)
        {
            invNoItemPanel.SetActive(true);
        }
        else
        {
            currentPreviewObj = Instantiate(CoreSystem.ItemSystem.GetItemPrefab(ItemTypes.SGun, ID), GunObjects.transform);
            currentPreviewObj.layer = 10;
            curShopIndex = sGuns.FindIndex(g => g == ID);
            invSGName.text = CoreSystem.ItemSystem.GetItemName(ItemTypes.SGun, ID);
            invSGButton.text = CoreSystem.LanguageSystem.TranslateOneThing((CoreSystem.ItemSystem.IsDefaultItem(ItemTypes.SGun, ID)) ? "SELECTED" : "SELECT", Languages.ENGLISH, CoreSystem.currentLang);
            invSGAmmo.text = CoreSystem.ItemSystem.GetGunAmmo(ID).ToString();
            invSGDamage.text = CoreSystem.ItemSystem.GetGunDamage(ID).ToString();
            if (!currentPreviewObj.GetComponent<ShowTurntable>())
                currentPreviewObj.AddComponent<ShowTurntable>();
        }
    }

    /// <summary>
    /// Inventory view of mask ID. Here curShopIndex indexes CoreSystem.PlayerMasks directly rather
    /// than a local list.
    /// </summary>
    private void Load_InvMaskItem(int ID)
    {
        if (currentPreviewObj)
            Destroy(currentPreviewObj);
        currentPreviewObj = Instantiate(CoreSystem.ItemSystem.GetItemPrefab(ItemTypes.Mask, ID), MaskObjects.transform);
        currentPreviewObj.layer = 10;
        // Returns -1 if the ID is not in PlayerMasks.
        curShopIndex = CoreSystem.PlayerMasks.FindIndex(m => m == ID);
        invMaskName.text = CoreSystem.LanguageSystem.TranslateOneThing(CoreSystem.ItemSystem.GetItemName(ItemTypes.Mask, ID), Languages.ENGLISH, CoreSystem.currentLang);
        invMaskButton.text = CoreSystem.LanguageSystem.TranslateOneThing((CoreSystem.ItemSystem.IsDefaultItem(ItemTypes.Mask, ID)) ? "SELECTED" : "SELECT", Languages.ENGLISH, CoreSystem.currentLang);
        if (!currentPreviewObj.GetComponent<ShowTurntable>())
            currentPreviewObj.AddComponent<ShowTurntable>();
    }

    /// <summary>
    /// Inventory view of attachment ID, with the same 111 no-item case as Load_SGunItem.
    /// </summary>
    private void Load_InvAttachmentItem(int ID)
    {
        if (currentPreviewObj)
            Destroy(currentPreviewObj);
        if (ID == 111)
        {
            invNoItemPanel.SetActive(true);
        }
        else
        {
            currentPreviewObj = Instantiate(CoreSystem.ItemSystem.GetItemPrefab(ItemTypes.Attachment, ID), AttachmentObjects.transform);
            currentPreviewObj.layer = 10;
            curShopIndex = CoreSystem.PlayerAttachments.FindIndex(a => a == ID);
            invAttName.text = CoreSystem.LanguageSystem.TranslateOneThing(CoreSystem.ItemSystem.GetItemName(ItemTypes.Attachment, ID), Languages.ENGLISH, CoreSystem.currentLang);
            invAttButton.text = CoreSystem.LanguageSystem.TranslateOneThing((CoreSystem.ItemSystem.IsDefaultItem(ItemTypes.Attachment, ID)) ? "SELECTED" : "SELECT", Languages.ENGLISH, CoreSystem.currentLang);
            if (!currentPreviewObj.GetComponent<ShowTurntable>())
                currentPreviewObj.AddComponent<ShowTurntable>();
        }
    }

    /// <summary>
    /// Builds pGuns and sGuns from CoreSystem.PlayerGuns. It must run before the gun inventory
    /// views are browsed, and InvCloseButton_Click clears the lists so the next open starts from
    /// empty lists.
    /// </summary>
    public void InvMenu_Show()
    {
        foreach (int i in CoreSystem.PlayerGuns)
        {
            // Each owned gun ID goes to exactly one of the two lists, based on its Primary flag.
            if (CoreSystem.ItemSystem.Guns[i].Primary)
            {
                pGuns.Add(i);
            }
            else
            {
                sGuns.Add(i);
            }
        }
    }

    /// <summary>
    /// Opens the mask inventory on the saved default mask, or otherwise on the first owned mask.
    /// PlayerMasks[0] throws when the list is empty.
    /// </summary>
    public void InvMaskShop_Show()
    {
        curShopIndex = 0;
        // A non-empty default mask name is converted to its item ID before loading.
        if (CoreSystem.SaveSystem.GetDefaultMask().Length > 0)

            Load_InvMaskItem(CoreSystem.ItemSystem.GetItemID(ItemTypes.Mask, CoreSystem.SaveSystem.GetDefaultMask()));
        else
            Load_InvMaskItem(CoreSystem.PlayerMasks[0]);
        // As in the shops, currentMenu is set only after the first item has loaded.
        currentMenu = ItemTypes.Mask;
    }

    /// <summary>
    /// Opens the primary gun inventory on the saved default, or otherwise on the item named "Pistol
    /// Bandit".
    /// </summary>
    public void InvPGunShop_Show()
    {
        curShopIndex = 0;
        // The default is stored by name and turned back into an ID here.
        if (CoreSystem.SaveSystem.GetDefaultPGun().Length > 0)
            Load_PGunItem(CoreSystem.ItemSystem.GetItemID(ItemTypes.Gun, CoreSystem.SaveSystem.GetDefaultPGun()));
        else
            Load_PGunItem(CoreSystem.ItemSystem.GetItemID(ItemTypes.Gun, "Pistol Bandit"));
        currentMenu = ItemTypes.Gun;
    }

    /// <summary>
    /// Opens the secondary gun inventory on the saved default, or otherwise on the first entry in
    /// sGuns, or otherwise on 111 to show the no-item panel.
    /// </summary>
    public void InvSGunShop_Show()
    {
        curShopIndex = 0;
        // This lookup uses ItemTypes.SGun, matching the type Load_SGunItem passes to ItemSystem.
        if (CoreSystem.SaveSystem.GetDefaultSGun().Length > 0)
            Load_SGunItem(CoreSystem.ItemSystem.GetItemID(ItemTypes.SGun, CoreSystem.SaveSystem.GetDefaultSGun()));
        else if (sGuns.Count > 0)
            Load_SGunItem(sGuns[0]);
        else
            Load_SGunItem(111);
        currentMenu = ItemTypes.SGun;
    }

    /// <summary>
    /// Opens the attachment inventory on the saved default, or otherwise on the first owned
    /// attachment, or otherwise on 111 when none are owned.
    /// </summary>
    public void InvAttachmentShop_Show()
    {
        curShopIndex = 0;
        // Resolves the saved default attachment's name to its ID.
        if (CoreSystem.SaveSystem.GetDefaultAttachment().Length > 0)
            Load_InvAttachmentItem(CoreSystem.ItemSystem.GetItemID(ItemTypes.Attachment, CoreSystem.SaveSystem.GetDefaultAttachment()));
        else
            Load_InvAttachmentItem((CoreSystem.PlayerAttachments.Count == 0) ? 111 : CoreSystem.PlayerAttachments[0]);
        currentMenu = ItemTypes.Attachment;
    }

    /// <summary>
    /// Steps back one position in the owned list for currentMenu, stopping at position 0.
    /// </summary>
    public void InvPreviousButton_Click()
    {
        if (curShopIndex > 0)
        {
            curShopIndex--;
            // Each branch indexes a different owned list, so curShopIndex has to be a position in
            // that list, as set by the inventory loaders.
            if (currentMenu == ItemTypes.Mask)
                Load_InvMaskItem(CoreSystem.PlayerMasks[curShopIndex]);
            else if (currentMenu == ItemTypes.Gun)
                Load_PGunItem(pGuns[curShopIndex]);
            else if (currentMenu == ItemTypes.SGun)
                Load_SGunItem(sGuns[curShopIndex]);
            else if (currentMenu == ItemTypes.Attachment)
                Load_InvAttachmentItem(CoreSystem.PlayerAttachments[curShopIndex]);
            // Repeats the turntable guard the loaders already apply.
            if (!currentPreviewObj.GetComponent<ShowTurntable>())
                currentPreviewObj.AddComponent<ShowTurntable>();
        }
    }

    /// <summary>
    /// Steps forward within the active owned list, stopping at Count - 1. With three owned masks,
    /// positions run 0..2.
    /// </summary>
    public void InvNextButton_Click()
    {
        if (currentMenu == ItemTypes.Mask)
        {
            if (curShopIndex < CoreSystem.PlayerMasks.Count - 1)
            {
                curShopIndex++;
                Load_InvMaskItem(CoreSystem.PlayerMasks[curShopIndex]);
            }
        }
        else if (currentMenu == ItemTypes.Gun)
        {
            if (curShopIndex < pGuns.Count - 1)
            {
                curShopIndex++;
                Load_PGunItem(pGuns[curShopIndex]);
            }
        }
        else if (currentMenu == ItemTypes.SGun)
        {
            if (curShopIndex < sGuns.Count - 1)
            {
                curShopIndex++;
                Load_SGunItem(sGuns[curShopIndex]);
            }
        }
        else if (currentMenu == ItemTypes.Attachment)
        {
            if (curShopIndex < CoreSystem.PlayerAttachments.Count - 1)
            {
                curShopIndex++;
                Load_InvAttachmentItem(CoreSystem.PlayerAttachments[curShopIndex]);
            }
        }
    }

    /// <summary>
    /// Reads the Primary flag of the gun whose item ID indexes ItemSystem.Guns.
    /// </summary>
    private bool CheckIsPrimary(int ID)
    {
        return CoreSystem.ItemSystem.Guns[ID].Primary;
    }

    /// <summary>
    /// Toggles the shown owned item as the default. Pressing on the current default clears it to an
    /// empty string, and pressing on any other item makes it the default.
    /// </summary>
    public void InvSelectButton_Click()
    {
        if (currentMenu == ItemTypes.Mask)
        {
            // The owned list is indexed by curShopIndex to recover the item ID before checking the
            // default.
            if (CoreSystem.ItemSystem.IsDefaultItem(ItemTypes.Mask, CoreSystem.PlayerMasks[curShopIndex]))
            {
                // An empty default name is the "none selected" state that the Show methods test
                // with Length.
                CoreSystem.SaveSystem.SetDefaultMask(string.Empty);
                invMaskButton.text = CoreSystem.LanguageSystem.TranslateOneThing("SELECT", Languages.ENGLISH, CoreSystem.currentLang);
            }
            else
            {
                CoreSystem.SaveSystem.SetDefaultMask(CoreSystem.ItemSystem.GetItemName(ItemTypes.Mask, CoreSystem.PlayerMasks[curShopIndex]));
                invMaskButton.text = CoreSystem.LanguageSystem.TranslateOneThing("SELECTED", Languages.ENGLISH, CoreSystem.currentLang);
            }
        }
        else if (currentMenu == ItemTypes.Gun)
        {
            if (CoreSystem.ItemSystem.IsDefaultItem(ItemTypes.Gun, pGuns[curShopIndex]))
            {
                CoreSystem.SaveSystem.SetDefaultPGun(string.Empty);
                invPGButton.text = CoreSystem.LanguageSystem.TranslateOneThing("SELECT", Languages.ENGLISH, CoreSystem.currentLang);
            }
            else
            {
                CoreSystem.SaveSystem.SetDefaultPGun(CoreSystem.ItemSystem.GetItemName(ItemTypes.Gun, pGuns[curShopIndex]));
                invPGButton.text = CoreSystem.LanguageSystem.TranslateOneThing("SELECTED", Languages.ENGLISH, CoreSystem.currentLang);
            }
        }
        else if (currentMenu == ItemTypes.SGun)
        {
            if (CoreSystem.ItemSystem.IsDefaultItem(ItemTypes.SGun, sGuns[curShopIndex]))
            {
                CoreSystem.SaveSystem.SetDefaultSGun(string.Empty);
                invSGButton.text = CoreSystem.LanguageSystem.TranslateOneThing("SELECT", Languages.ENGLISH, CoreSystem.currentLang);
            }
            else
            {
                CoreSystem.SaveSystem.SetDefaultSGun(CoreSystem.ItemSystem.GetItemName(ItemTypes.SGun, sGuns[curShopIndex]));
                invSGButton.text = CoreSystem.LanguageSystem.TranslateOneThing("SELECTED", Languages.ENGLISH, CoreSystem.currentLang);
            }
        }
        else if (currentMenu == ItemTypes.Attachment)
        {
            if (CoreSystem.ItemSystem.IsDefaultItem(ItemTypes.Attachment, CoreSystem.PlayerAttachments[curShopIndex]))
            {
                CoreSystem.SaveSystem.SetDefaultAttachment(string.Empty);
                invAttButton.text = CoreSystem.LanguageSystem.TranslateOneThing("SELECT", Languages.ENGLISH, CoreSystem.currentLang);
            }
            else
            {
                CoreSystem.SaveSystem.SetDefaultAttachment(CoreSystem.ItemSystem.GetItemName(ItemTypes.Attachment, CoreSystem.PlayerAttachments[curShopIndex]));
                invAttButton.text = CoreSystem.LanguageSystem.TranslateOneThing("SELECTED", Languages.ENGLISH, CoreSystem.currentLang);
            }
        }
    }

    /// <summary>
    /// Closes the inventory by emptying the gun lists built in InvMenu_Show and destroying the
    /// shared preview.
    /// </summary>
    public void InvCloseButton_Click()
    {
        // Clearing both lists here means the next InvMenu_Show rebuilds them from an empty state.
        pGuns.Clear();
        sGuns.Clear();
        Destroy(currentPreviewObj);
    }
    #endregion Inventory
}
