/*
 * Tests single parts against a running game: the fade message timer, translation lookups, item and
 * level lookups, the progress bar and the navigation distance. Most tests call the systems on
 * CoreScript or PlayerSystem directly instead of going through clicks.
 */
using System;
using UnityEngine;
using Xunit;

public class PartsTests
{
    [Fact]
    public void AFadeMessageHidesAfterThreeSecondsOfGameTime()
    {
        var game = new Game();
        game.Play("Bank");
        // Only unpaused time counts. Four paused seconds leave the message up, and it hides
        // between 2.9 and 3.1 seconds after resuming.
        game.Do("enter SActionStarter", "click UISystem.PauseGame", "wait 4");
        Assert.True(game.Shown("fadeMsgBox"));
        game.Do("click UISystem.ResumeGame", "wait 2.9");
        Assert.True(game.Shown("fadeMsgBox"));
        Assert.Contains("hidden: fadeMsgBox", game.Do("wait 0.2"));
    }

    [Fact]
    public void TranslateOneThingLooksUpTurkishAndThrowsOnAMissingKey()
    {
        var language = new Game().Core.LanguageSystem;
        // Translating to the same language returns the text unchanged. A key missing from the
        // table throws NullReferenceException rather than returning the input.
        Assert.Equal("Kasayı Aç!", language.TranslateOneThing("Open The Vault!", Languages.ENGLISH, Languages.TÜRKÇE));
        Assert.Equal("Open The Vault!", language.TranslateOneThing("Open The Vault!", Languages.ENGLISH, Languages.ENGLISH));
        Assert.Throws<NullReferenceException>(() => language.TranslateOneThing("Unknown", Languages.ENGLISH, Languages.TÜRKÇE));
        Assert.Equal(Languages.ENGLISH, language.GetDeviceLang());
    }

    [Fact]
    public void ItemsAreFoundByNameOrByIDAndOwnedByName()
    {
        var game = new Game();
        var items = game.Core.ItemSystem;
        // With an empty name the prefab is found by ID, and mask 1 is Clown Mask. A name takes
        // precedence over the ID.
        Assert.Equal("Clown Mask", items.GetItemPrefab(ItemTypes.Mask, 1, "").name);
        Assert.Equal("Balaclava", items.GetItemPrefab(ItemTypes.Mask, 1, "Balaclava").name);
        Assert.Equal("SMG", items.GetItemPrefab(ItemTypes.SGun, 5).name);
        game.Save.AddGun("Shotgun");
        // After Shotgun is added, the owned guns are IDs 0 and 4. Shotgun counts as owned under
        // SGun and is the secondary default, but under Gun only ID 0, the primary Pistol Bandit,
        // is a default.
        Assert.Equal(new[] { 0, 4 }, items.GetItems(ItemTypes.Gun));
        Assert.True(items.GetHasItem(ItemTypes.SGun, 4));
        Assert.False(items.GetHasItem(ItemTypes.Equipment, items.GetItemID(ItemTypes.Equipment, "Gas Bomb")));
        game.Save.SetDefaultSGun("Shotgun");
        Assert.True(items.IsDefaultItem(ItemTypes.SGun, 4));
        Assert.False(items.IsDefaultItem(ItemTypes.Gun, 4));
        Assert.True(items.IsDefaultItem(ItemTypes.Gun, 0));
    }

    [Fact]
    public void ALevelIsCompletedBelowTheMissionLevelAndFoundBySceneName()
    {
        var game = new Game();
        var levels = game.Core.LevelSystem;
        game.Save.SetMissionLevel(1);
        // Mission level 1 marks level 0 completed. When a scene name is given the level is found
        // by that name, so Museum, ID 1, is not completed.
        Assert.True(levels.GetLevelCompleted(0));
        Assert.False(levels.GetLevelCompleted(0, "Museum"));
        Assert.Equal("Büyük Müze", levels.GetLevelName(0, "Museum", Languages.TÜRKÇE));
        Assert.Equal(30, levels.GetLevelStatPlus(0, "House"));
        Assert.Equal(("House", 2), (levels.GetLevelSceneName(2), levels.GetLevelID("House")));
    }

    [Fact]
    public void TheProgressBarRunsToAHundredThenResetsAndHides()
    {
        var game = new Game();
        game.Play("Bank");
        var ui = game.Core.UIController;
        // At speed 0.05 the bar is near 50 after 2.5 seconds. Once past 100 it drops to 0 and the
        // progress object hides.
        ui.ProgressStart("Glass Cutting...", 0.05f, ui.curProgress);
        game.Do("wait 2.5");
        Assert.InRange(ui.curProgress.value, 45f, 55f);
        game.Do("wait 2.6");
        Assert.Equal(0f, ui.curProgress.value);
        Assert.False(game.Shown("progressObject"));
    }

    [Fact]
    public void NavigationKeepsTheDistanceCurrentUntilHidden()
    {
        var game = new Game();
        game.Play("House");
        var navigation = game.Player.navSystem;
        // After the player moves, the distance text is updated by the next 0.1 second wait. Hiding
        // the navigation closes its window.
        navigation.StartNavigation("Go Door", game.Obj("Bedroom").transform);
        game.Player.transform.position = new Vector3(5, 0, 4);
        Assert.Contains("navDistance: 6m", game.Do("wait 0.1"));
        navigation.HideNavigation();
        Assert.False(game.Shown("navWindow"));
    }
}
