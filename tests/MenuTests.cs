/*
 * Checks the main menu through the Game harness: first-start defaults, language from the device
 * and then from the save, the free money gift, settings, shops, inventory and the mission list.
 * Shop and inventory tests walk through items with Next and Previous clicks, then read button
 * texts and the save after buying or selecting. Some tests start a second Game on the first one's
 * SaveFile to act as a later launch of the same save.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstStartSavesTheDefaultsAndShowsThePlayerCard()
    {
        var game = new Game();
        var save = game.Save;
        Assert.Equal(2000, save.GetMoney());
        Assert.Equal(new[] { "TOB" }, save.GetItemNames(ItemTypes.Character));
        Assert.Equal(new[] { "Pistol Bandit" }, save.GetItemNames(ItemTypes.Gun));
        // An empty string means no secondary gun is set.
        Assert.Equal(("Balaclava", "Pistol Bandit", ""), (save.GetDefaultMask(), save.GetDefaultPGun(), save.GetDefaultSGun()));
        Assert.Equal((1, 0, 0), (save.GetLevel(), save.GetMissionLevel(), save.GetLevelStat()));
        Assert.True(game.Core.SettingsSystem.GetSound());
        Assert.Equal(0, game.Core.SettingsSystem.GetGraphic());
        Assert.Equal(new List<int> { 1080, 1920 }, save.GetIntList("Res"));
        Assert.Contains("moneyText: $2000", game.Output);
        Assert.Contains("levelStatText: 0 / 100", game.Output);
        Assert.Contains("rankText: NEWBIE", game.Output);
        // The menu preview is the first child of projectionView and shows the default character.
        // Its brow place is on layer 10 and sits directly under the preview.
        var preview = game.Obj("projectionView").transform.GetChild(0);
        Assert.Equal("TOB", preview.name);
        Assert.Equal(10, preview.GetComponent<CharacterPlaces>().browPlace.layer);
        Assert.Same(preview, preview.GetComponent<CharacterPlaces>().browPlace.transform.parent);
    }

    [Fact]
    public void ATurkishDeviceStartsInTurkishAndALaterStartKeepsTheSave()
    {
        var culture = CultureInfo.CurrentUICulture;
        // tr-TR is set only while the first Game starts, and en-US before the later one. The later
        // game's Turkish can then only come from the save.
        CultureInfo.CurrentUICulture = new CultureInfo("tr-TR");
        var first = new Game();
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        try
        {
            Assert.Equal("OYNA", first.Text("PLAY"));
            // Spending 500 on the first save shows $1500 on the later start, so the money carries
            // over as well.
            first.Save.GiveMoney(-500);
            var later = new Game(first.SaveFile);
            Assert.Equal(Languages.TÜRKÇE, later.Core.currentLang);
            Assert.Equal("MAĞAZA", later.Text("SHOP"));
            Assert.Contains("moneyText: $1500", later.Output);
        }
        finally { CultureInfo.CurrentUICulture = culture; }
    }

    [Fact]
    public void TheFreeMoneyGiftPaysOnceUntilTheNextLevelEnd()
    {
        var game = new Game();
        // The second click pays nothing: 2000 + 2000 = 4000. After 181 seconds in the House, the
        // gift can be shown again.
        game.Do("click MainMenu.FreeMoneyGift", "click MainMenu.FreeMoneyGift");
        Assert.Equal(4000, game.Save.GetMoney());
        game.Play("House");
        game.Do("wait 181");
        Assert.True(game.Save.IsAbleToShow());
    }

    [Fact]
    public void SettingsShowAndStoreSoundGraphicsAndLanguage()
    {
        var game = new Game();
        game.Do("click MainMenu.SettingsMenu_Show");
        // The sound slider reads 0 while sound is on. Setting it to 1 turns sound off, and
        // Graphics_Changed moves the graphic setting from 0 to 1.
        Assert.Equal(0f, game.Obj("SoundSwitch").GetComponent<UnityEngine.UI.Slider>().value);
        game.Do("set SoundSwitch 1", "click MainMenu.Graphics_Changed");
        Assert.False(game.Core.SettingsSystem.GetSound());
        Assert.Equal(1, game.Core.SettingsSystem.GetGraphic());

        // Turkish changes the labels and the rank text, NEWBIE becoming ACEMİ. Reopening settings
        // shows the chosen language in the caption, and switching back to English is saved.
        game.Do("set LangDropdown TÜRKÇE");
        Assert.Equal(("AYARLAR", "ACEMİ"), (game.Text("SETTINGS"), game.Text("rankText")));
        game.Do("click MainMenu.SettingsMenu_Show");
        Assert.Equal("TÜRKÇE", game.Text("LangCaption"));
        game.Do("set LangDropdown ENGLISH");
        Assert.Equal(("SETTINGS", Languages.ENGLISH), (game.Text("SETTINGS"), game.Core.SettingsSystem.GetLanguage()));
    }

    [Fact]
    public void SoundAndGraphicSwitchesFlip()
    {
        var settings = new Game().Core.SettingsSystem;
        // Passing 2 flips each switch instead of storing 2. Graphic 0 becomes 1 and sound on
        // becomes off, and the second pair of calls flips both back.
        settings.SetGraphic(2);
        settings.SetSound(2);
        Assert.Equal((1, false), (settings.GetGraphic(), settings.GetSound()));
        settings.SetGraphic(2);
        settings.SetSound(2);
        Assert.Equal((0, true), (settings.GetGraphic(), settings.GetSound()));
    }

    [Fact]
    public void DeleteAllDataGoesBackToAFirstStart()
    {
        var game = new Game();
        // The gift adds 2000 and the next attachment costs 1000, leaving 2000 + 2000 - 1000 =
        // 3000. Deleting all data restores $2000, only the M4 Rail attachment, in-memory
        // attachments {0} and the gift.
        game.Do("click MainMenu.FreeMoneyGift", "click MainMenu.AttachmentShop_Show", "click MainMenu.NextButton_Click", "click MainMenu.BuyNSelectButton_Click");
        Assert.Contains("moneyText: $3000", game.Output);
        var output = game.Do("click MainMenu.DeleteAllData");
        Assert.Contains("moneyText: $2000", output);
        Assert.Equal(new[] { "M4 Rail" }, game.Save.GetItemNames(ItemTypes.Attachment));
        Assert.Equal(new List<int> { 0 }, game.Core.PlayerAttachments);
        Assert.True(game.Save.IsAbleToShow());
    }

    [Fact]
    public void TheShopSellsSelectsAndWarns()
    {
        var game = new Game();
        // The next character costs more than $2000. With 2000 more it is bought and money falls
        // from 4000 to 1000, so it costs 3000. Selecting it and closing makes OLIVER the default
        // and the preview.
        var output = game.Do("click MainMenu.CharacterShop_Show", "click MainMenu.NextButton_Click", "click MainMenu.BuyNSelectButton_Click");
        Assert.Contains("miniMsgContent: YOU HAVEN'T ENOUGH MONEY!", output);
        game.Save.GiveMoney(2000);
        output = game.Do("click MainMenu.BuyNSelectButton_Click");
        Assert.Contains("chaButton: SELECT", output);
        Assert.Equal(1000, game.Save.GetMoney());
        game.Do("click MainMenu.BuyNSelectButton_Click", "click MainMenu.CloseButton_Click");
        Assert.Equal("OLIVER", game.Save.GetDefaultCharacter());
        Assert.Equal("OLIVER", game.Obj("projectionView").transform.GetChild(0).name);

        // Three Next clicks reach Rifle Swat, which needs level 2. One Previous goes back to Rifle
        // Bandit, which is bought, becomes the secondary default and puts gun ID 2 at
        // PlayerGuns[1].
        output = game.Do("click MainMenu.GunShop_Show", "click MainMenu.NextButton_Click", "click MainMenu.NextButton_Click", "click MainMenu.NextButton_Click");
        Assert.Contains("gunName: Rifle Swat", output);
        Assert.Contains("miniMsgContent: YOUR LEVEL ISN'T ENOUGH! REQUIRED LEVEL: 2", game.Do("click MainMenu.BuyNSelectButton_Click"));
        game.Save.GiveMoney(3000);
        output = game.Do("click MainMenu.PreviousButton_Click", "click MainMenu.BuyNSelectButton_Click");
        Assert.Contains("gunButton: PURCHASED", output);
        Assert.Equal(("Rifle Bandit", 2), (game.Save.GetDefaultSGun(), game.Core.PlayerGuns[1]));

        output = game.Do("click MainMenu.EquipmentShop_Show", "click MainMenu.NextButton_Click");
        Assert.Contains("equName: Gas Bomb", output);
        // The first mask after the default is Clown Mask, and buying it adds it to the owned
        // masks.
        game.Do("click MainMenu.MaskShop_Show", "click MainMenu.NextButton_Click", "click MainMenu.BuyNSelectButton_Click");
        Assert.Contains("maskButton: PURCHASED", game.Output);
        Assert.Contains("Clown Mask", game.Save.GetItemNames(ItemTypes.Mask));
    }

    [Fact]
    public void TheInventorySelectsAndDeselectsTheOwnedDefaults()
    {
        var game = new Game();
        // With no secondary gun owned, the secondary gun list shows the empty panel.
        var output = game.Do("click MainMenu.InvMenu_Show", "click MainMenu.InvSGunShop_Show");
        Assert.Contains("shown: invNoItemPanel", output);
        game.Do("click MainMenu.InvCloseButton_Click");

        // The test adds Pistol Swat to both the save and Core.PlayerGuns as ID 1, without a shop
        // purchase.
        game.Save.AddGun("Pistol Swat");
        game.Core.PlayerGuns.Add(1);
        game.Do("click MainMenu.InvMenu_Show", "click MainMenu.InvPGunShop_Show");
        Assert.Equal("SELECTED", game.Text("invPGButton"));
        // Selecting a gun that is not the default makes it the primary. Selecting it again clears
        // the primary to an empty string.
        output = game.Do("click MainMenu.InvNextButton_Click", "click MainMenu.InvSelectButton_Click");
        Assert.Contains("invPGButton: SELECTED", output);
        Assert.Equal("Pistol Swat", game.Save.GetDefaultPGun());
        game.Do("click MainMenu.InvSelectButton_Click");
        Assert.Equal("", game.Save.GetDefaultPGun());
        Assert.Contains("invPGName: Pistol Bandit", game.Do("click MainMenu.InvPreviousButton_Click"));

        // Buys the second mask and the second attachment in the shop, so the inventory holds two
        // of each.
        game.Do("click MainMenu.InvCloseButton_Click", "click MainMenu.MaskShop_Show", "click MainMenu.NextButton_Click", "click MainMenu.NextButton_Click",
            "click MainMenu.BuyNSelectButton_Click", "click MainMenu.AttachmentShop_Show", "click MainMenu.NextButton_Click", "click MainMenu.NextButton_Click",
            "click MainMenu.BuyNSelectButton_Click", "click MainMenu.CloseButton_Click");
        // Selecting the first mask clears the default mask. Moving next and selecting makes Skull
        // Mask the default.
        game.Do("click MainMenu.InvMaskShop_Show", "click MainMenu.InvSelectButton_Click");
        Assert.Equal("", game.Save.GetDefaultMask());
        game.Do("click MainMenu.InvNextButton_Click", "click MainMenu.InvSelectButton_Click");
        Assert.Equal(("Skull Mask", "Skull Mask"), (game.Text("invMaskName"), game.Save.GetDefaultMask()));
        // Selecting the first attachment sets M4 Rail as the default, and selecting the next one,
        // Silencer, replaces it.
        game.Do("click MainMenu.InvCloseButton_Click", "click MainMenu.InvAttachmentShop_Show", "click MainMenu.InvSelectButton_Click");
        Assert.Equal("M4 Rail", game.Save.GetDefaultAttachment());
        game.Do("click MainMenu.InvNextButton_Click", "click MainMenu.InvSelectButton_Click");
        Assert.Equal(("Silencer", "Silencer"), (game.Text("invAttName"), game.Save.GetDefaultAttachment()));
    }

    [Fact]
    public void MissionsOpenAtTheNextOneLockThoseBeyondAndPlayThroughTheLoader()
    {
        var game = new Game();
        // With mission level 1, the list opens on the second mission with the fail status. The
        // first mission shows success and the third is locked.
        game.Save.SetMissionLevel(1);
        var output = game.Do("click MainMenu.LevelsMenu_Show");
        Assert.Contains("levelNameText: Grand Museum", output);
        Assert.Contains("shown: failStatusImg", output);
        output = game.Do("click MainMenu.PreviousLevelButton_Click");
        Assert.Contains("levelNameText: City Bank", output);
        Assert.True(game.Shown("successStatusImg"));
        game.Do("click MainMenu.NextLevelButton_Click", "click MainMenu.NextLevelButton_Click");
        Assert.True(game.Shown("levelLockImage"));
        Assert.False(game.Shown("levelPlayImage"));

        // Playing stores the scene name under Loadlvl, and the Museum scene loads.
        Assert.Contains("[scene Museum]", game.Do("click MainMenu.PreviousLevelButton_Click", "click MainMenu.PlayLevelButton_Click"));
        Assert.Equal("Museum", PlayerPrefs.GetString("Loadlvl"));
    }

    [Fact]
    public void APaidSaveUnlocksEveryMission()
    {
        var game = new Game();
        // PaidUser is written to the first game's save and read by a new Game on the same file.
        // That game can then play the third mission, which is otherwise locked.
        PlayerPrefs.SetInt("PaidUser", 1);
        game = new Game(game.SaveFile);
        game.Do("click MainMenu.LevelsMenu_Show", "click MainMenu.NextLevelButton_Click", "click MainMenu.NextLevelButton_Click");
        Assert.Equal("Quiet House", game.Text("levelNameText"));
        Assert.True(game.Shown("levelPlayImage"));
    }
}
