/*
 * Plays the Bank, Museum and House levels through the Game harness, checking objectives,
 * navigation text, timers and the end window. Several tests set controller fields directly to
 * reach a route or an end state quickly: they null the bomb, set the blocker count, destroy the
 * hack point or force GameSucceded. The last tests check what a win or a loss does to money,
 * mission level and the next level button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void EnteringALevelShowsTheIntroDressesThePlayerAndGivesTheGuns()
    {
        var game = new Game();
        // The save defaults are set before Play, and the later asserts expect the level to dress
        // and arm the player from them.
        game.Save.SetDefaultCharacter("AMANDA");
        game.Save.SetDefaultSGun("SMG");
        game.Do("set LangDropdown TÜRKÇE");
        // Play with continued false stops at the intro, so the intro title is still in Output.
        game.Play("House", false);
        Assert.Contains("introTitle: Sessiz Ev", game.Output);
        Assert.Equal("ANA MENÜ", game.Text("MAIN MENU"));
        var player = game.Player;
        Assert.Equal("AmandaSkin", player.CharacterSkin.sharedMesh.name);
        Assert.Equal("Balaclava", player.MaskPoint.GetChild(0).name);
        Assert.True(player.itemCollider.enabled);
        Assert.Equal((1599, 899), (Screen.width, Screen.height));
        Assert.Equal(GameType.House, game.Core.curGameType);

        // Guns arrive with a delay after continuing: there are none at 1.4 seconds, and both are
        // there by 1.6 seconds. The secondary goes in slot 1 and is wielded.
        game.Do("click UISystem.ContinueGameBtn_Click", "wait 1.4");
        Assert.Empty(player.invComponent.Slots);
        game.Do("wait 0.2");
        Assert.Equal(("SMG", 40), (player.invComponent.Slots[1].type.name, player.invComponent.Slots[1].ammo));
        Assert.Equal(("PistolBandit", 12), (player.invComponent.Slots[0].type.name, player.invComponent.Slots[0].ammo));
        Assert.Equal(1, player.invComponent.WieldedSlot);
    }

    [Fact]
    public void TheMuseumGuidesToTheHackPointOrElseToTheRoofGlass()
    {
        var game = new Game();
        game.Play("Museum");
        Assert.Contains("navText: Hack Security Systems", game.Output);
        Assert.Contains("timerText: 5:00", game.Output);
        // The hack point is destroyed while the game is paused. The navigation text is set again
        // on resume, and with no hack point it points to the roof glass.
        game.Do("click UISystem.PauseGame");
        Object.Destroy(game.Player.MuseumController.hackPoint);
        Assert.Contains("navText: Cut The Glass", game.Do("click UISystem.ContinueGameBtn_Click"));
    }

    [Fact]
    public void TheBankOnTheBombRouteWithTheMedDoor()
    {
        var game = new Game();
        game.Play("Bank");
        // Waiting 1.1 seconds after ActionStarter is enough for the first civilian's OnAttack flag
        // to be set.
        game.Do("enter ActionStarter", "wait 1.1");
        Assert.True(game.Player.BankController.CivilGroup[0].GetBool("OnAttack"));
        Assert.Contains("navText: Go To The Door!", game.Do("enter SActionStarter"));
        // The med door reveals the vault. The bomb is then placed at the vault door, and the test
        // waits 2.5 seconds before opening the vault.
        game.Interact("MedDoor");
        Assert.Contains("shown: Vault", game.Output);
        Assert.Contains("fadeMsgContent: PLACE THE BOMB!", game.Do("enter VaultDoor"));
        Assert.Contains("shown: Bomb", game.Do("click PlayerSystem.Interaction_Do"));
        game.Do("wait 2.5");
        game.Interact("VaultOpen");
        Assert.True(game.Shown("OutdoorGroup"));
        // All three piles are taken, and the navigation then turns back to the door.
        foreach (var n in new[] { 1, 2, 3 }) game.Interact("MoneyPickup-" + n);
        Assert.Contains("navText: Go To The Door!", game.Output);
        Assert.Equal(12, game.Obj("BeforeRunPoint").layer);
        game.Interact("BeforeRunPoint");
        Assert.True(game.Shown("RunBlockerGroup"));
        // Entering RunPoint does not open the end window at once. The win title appears within the
        // next 3 seconds.
        game.Do("enter RunPoint");
        Assert.False(game.Shown("endWindow"));
        Assert.Contains("endTitle: YOU HIT IT!", game.Do("wait 3"));
    }

    [Fact]
    public void TheBankOnTheDrillRouteWithoutTheMedDoorRefusesTheEscapeWhileBlockersStand()
    {
        var game = new Game();
        game.Play("Bank");
        var bank = game.Player.BankController;
        // Nulling the bomb and the before-run point and showing the vault point puts the bank on
        // the drill route without the med door. A blockerCount of 1 keeps one blocker standing.
        bank.bombObject = null;
        bank.beforeRunPoint = null;
        bank.vaultPoint.gameObject.SetActive(true);
        bank.blockerCount = 1;
        Assert.Contains("navText: Go To Vault!", game.Do("enter SActionStarter"));
        game.Interact("VaultDoor");
        Assert.Equal("PLACE THE DRILL!", game.Text("progressTitle"));
        Assert.True(game.Shown("Drill") && game.Shown("OutdoorGroup"));
        game.Interact("VaultOpen");
        // The piles are taken out of order (3, 1, 2), and the take still completes.
        foreach (var n in new[] { 3, 1, 2 }) game.Interact("MoneyPickup-" + n);
        Assert.Contains("navText: Go To Car!", game.Output);
        Assert.Contains("fadeMsgContent: First, kill all enemies!", game.Do("enter RunPoint"));
        bank.blockerCount = 0;
        // The player leaves and re-enters RunPoint so the escape is checked again with
        // blockerCount at 0. The success image shows within 3 seconds.
        game.Do("exit RunPoint", "enter RunPoint", "wait 3");
        Assert.True(game.Shown("levelEndSucImage"));
    }

    [Fact]
    public void OnlyTheLastMoneyPileFinishesTheTake()
    {
        var game = new Game();
        game.Play("Bank");
        var bank = game.Player.BankController;
        // Picking pile 2 twice does not count twice. After 2, 2 and 1 the take is unfinished, and
        // pile 3, the last one missing, finishes it.
        Assert.False(bank.PickMoney(2));
        Assert.False(bank.PickMoney(2));
        Assert.False(bank.PickMoney(1));
        Assert.True(bank.PickMoney(3));
    }

    [Fact]
    public void TheMuseumFromTheHackToTheHelicopter()
    {
        var game = new Game();
        game.Play("Museum");
        // The hack takes 5 seconds, and then the navigation moves on to the roof glass.
        game.Interact("HackPoint");
        Assert.True(game.Shown("hackWindow"));
        Assert.Contains("navText: Cut The Glass", game.Do("wait 5"));
        game.Interact("RoofGlass");
        // Right after cutting starts, the rope point is still hidden. By 4.6 seconds the glass is
        // gone and the rope point can be used.
        Assert.False(game.Shown("RopeReleasePoint"));
        game.Do("wait 4.6");
        Assert.False(game.Shown("RoofGlass"));
        game.Interact("RopeReleasePoint");
        game.Do("wait 4.1");
        // After 4.1 seconds on the rope the player is expected near (0, 0, 20). Precision 3
        // compares the distance rounded to three decimals.
        Assert.Equal(0f, Vector3.Distance(new Vector3(0, 0, 20), game.Player.transform.position), 3);
        game.Interact("Glass");
        Assert.Contains("shown: JewelleryPickup", game.Do("wait 3.6"));
        game.Interact("JewelleryPickup");
        Assert.True(game.Player.MuseumController.taked && game.Shown("Helicopter"));
        // 1.6 seconds after RunPoint, the escape camera is on and vp_FPController has been removed
        // from the player. The win title follows 1.5 seconds later.
        game.Do("enter RunPoint", "wait 1.6");
        Assert.True(game.Shown("runCam"));
        Assert.Null(game.Player.GetComponent<vp_FPController>());
        Assert.Contains("endTitle: YOU HIT IT!", game.Do("wait 1.5"));
    }

    [Fact]
    public void TheMuseumIsLostWhenTimeRunsOutOrTheHackFails()
    {
        var game = new Game();
        game.Play("Museum");
        // The timer starts at 5:00, shows 4:59 after 1 second, and reaches 0:00 with a loss after
        // 300 seconds.
        Assert.Contains("timerText: 4:59", game.Do("wait 1"));
        game.Do("wait 299");
        Assert.Equal(("0:00", "YOU COULDN'T HIT!"), (game.Text("timerText"), game.Text("endTitle")));
        // Two more seconds leave the timer at 0:00, so it does not go below zero.
        game.Do("wait 2");
        Assert.Equal("0:00", game.Text("timerText"));

        game = new Game();
        game.Play("Museum");
        // Calling Hacked(false) directly shows the fail image without any wait.
        game.Player.MuseumController.Hacked(false);
        Assert.True(game.Shown("levelEndFailImage"));
    }

    [Fact]
    public void TheHouseWithNoiseTheGasBombTheTakeAndTheDoor()
    {
        var game = new Game();
        game.Play("House");
        // One hit on SoundStuff shows 34 percent attention as %34. The Bedroom interaction without
        // a Gas Bomb only warns.
        Assert.Contains("attentionText: %34", game.Do("hit SoundStuff"));
        Assert.Contains("miniMsgContent: You haven't Sleep Gas Bomb!", game.Do("enter Bedroom", "click PlayerSystem.Interaction_Do"));
        // Entering HouseDoor before the take does not end the level. After the take, the player
        // exits and re-enters the door to win.
        game.Do("enter HouseDoor");
        Assert.False(game.Shown("endWindow"));
        game.Interact("TakeblePickup");
        Assert.Contains("navText: Go Door", game.Output);
        Assert.Contains("endTitle: YOU HIT IT!", game.Do("exit HouseDoor", "enter HouseDoor"));
    }

    [Fact]
    public void FullAttentionLosesTheHouseUnlessTheGasHasWorked()
    {
        var game = new Game();
        game.Play("House");
        // Two hits leave the level running, and the third ends it in a loss.
        game.Do("hit SoundStuff", "hit SoundStuff");
        Assert.False(game.Shown("endWindow"));
        Assert.Contains("endTitle: YOU COULDN'T HIT!", game.Do("hit SoundStuff"));

        game = new Game();
        // With a Gas Bomb owned, the bedroom interaction starts a throw. Four seconds later the
        // progress still reads as throwing. 1.2 seconds after that, a third hit brings attention
        // to 100 without a loss.
        game.Save.AddEquipment("Gas Bomb");
        game.Play("House");
        game.Do("enter Bedroom", "click PlayerSystem.Interaction_Do", "hit SoundStuff", "hit SoundStuff", "wait 4");
        Assert.Equal("Gas Bomb is Throwing...", game.Text("progressTitle"));
        game.Do("wait 1.2", "hit SoundStuff");
        Assert.Equal(100, game.Player.HouseController.attention);
        Assert.False(game.Shown("endWindow"));
    }

    [Fact]
    public void PauseResumeSoundSwitchMainMenuAndReplay()
    {
        var game = new Game();
        game.Play("Museum");
        // While paused for 2 seconds the timer stays at 5:00. After resuming, 1 second brings it
        // to 4:59.
        game.Do("click UISystem.PauseGame", "wait 2");
        Assert.Equal("5:00", game.Text("timerText"));
        // Slider value 1 turns sound off. The test expects it to stay off after the slider is set
        // back to 0 once the game has resumed.
        game.Do("set soundSwitch 1");
        Assert.False(game.Core.SettingsSystem.GetSound());
        game.Do("click UISystem.ResumeGame", "set soundSwitch 0", "wait 1");
        Assert.False(game.Core.SettingsSystem.GetSound());
        Assert.Equal("4:59", game.Text("timerText"));
        // Replay reloads the same scene. GoMainMenu loads MainMenu and leaves a single MainMenu
        // object.
        Assert.Contains("[scene Museum]", game.Do("click UISystem.ReplayGame"));
        Assert.Contains("[scene MainMenu]", game.Do("click UISystem.GoMainMenu"));
        Assert.Single(Object.FindObjectsOfType<MainMenu>());
    }

    [Fact]
    public void AFirstWinPaysAndRaisesTheMissionAReplayPaysNothing()
    {
        var game = new Game();
        // From stat 70 on a fresh save, a first bank win is expected to give level 2, stat 0,
        // mission level 1 and $5000, so money goes from 2000 to 7000.
        game.Save.SetLevelStat(70);
        game.Play("Bank");
        game.Player.GameSucceded = true;
        Assert.Contains("shown: nextLevelBtn", game.Do("click UISystem.LoadEndWindow"));
        Assert.Equal((7000, 1, 2, 0), (game.Save.GetMoney(), game.Save.GetMissionLevel(), game.Save.GetLevel(), game.Save.GetLevelStat()));
        Assert.Equal("$5000", game.Text("endPriceTxt"));

        // Replaying and winning the bank again pays nothing and keeps the mission level. It hides
        // the price row but still offers the next level, the Museum.
        game.Do("click UISystem.ReplayGame");
        game.Player.GameSucceded = true;
        game.Do("click UISystem.LoadEndWindow");
        Assert.Equal((7000, 1), (game.Save.GetMoney(), game.Save.GetMissionLevel()));
        Assert.False(game.Shown("endPriceTxtRow"));
        Assert.True(game.Shown("nextLevelBtn"));
        Assert.Contains("[scene Museum]", game.Do("click UISystem.NextLevel_Click"));
    }

    [Fact]
    public void TheLastLevelAndALossShowNoNextLevelButton()
    {
        var game = new Game();
        game.Play("House");
        // House is the last level, so a win there shows no next level button. The mission level
        // reads 1 afterwards.
        game.Player.GameSucceded = true;
        game.Do("click UISystem.LoadEndWindow");
        Assert.Equal(1, game.Save.GetMissionLevel());
        Assert.False(game.Shown("nextLevelBtn"));

        // Losing the bank after that win shows the fail image with no next button and no stat row.
        // Money stays at 8000, so the House win paid 6000 and the loss paid nothing.
        game.Play("Bank");
        game.Do("click UISystem.LoadEndWindow");
        Assert.True(game.Shown("levelEndFailImage") && !game.Shown("nextLevelBtn") && !game.Shown("endStatPlusTxtRow"));
        Assert.Equal(8000, game.Save.GetMoney());
    }
}
