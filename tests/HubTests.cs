/*
 * Plays the hub through text commands sent to the game and checks the status line each batch
 * returns, covering movement, melee and thrown attacks, weapon cycling, the shop, hazards, lives,
 * checkpoints, coins, brain pieces and pausing. The tests also share static state (PlayerPrefs,
 * Time.timeScale, PopUp.isPaused), which the Play base constructor resets before each test, and
 * the assembly-wide setting in MenuTests runs them one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Each test starts in "Hub World" after the menu's Play button.</summary>
public class HubTests : Play
{
    public HubTests()
    {
        // Runs after the base constructor has cleared saved values and begun the game on the menu,
        // so every test here starts in the hub.
        Do("click Play");
    }

    /// <summary>
    /// Single throws unless exactly one PlayerMove exists, so each use also checks that the scene
    /// holds one player.
    /// </summary>
    static PlayerMove Player => Object.FindObjectsOfType<PlayerMove>().Single();

    [Fact]
    public void RunTurnAndJumpOnlyFromTheGround()
    {
        string run = Do("right 30");
        Assert.Contains("clip=run facing=right grounded=True", run);
        // Number reads the float after "x=" in the returned status, so this asks that running
        // right carried the player past x = 2.
        Assert.True(Number(run, "x") > 2);
        // The shoot point has to flip with the facing direction, on the right while facing right
        // and on the left after turning.
        Assert.True(GameObject.Find("shootPoint").transform.position.x > Player.transform.position.x);
        Assert.Contains("facing=left", Do("left"));
        Assert.True(GameObject.Find("shootPoint").transform.position.x < Player.transform.position.x);
        Assert.Contains("clip=idle", Do("wait 20"));

        string air = Do("space", "wait 20");
        Assert.Contains("clip=jump facing=left grounded=False", air);
        Assert.True(Number(air, "y") > 1.5f);
        // A second space while airborne must add no jump, so the upward velocity stays below 5
        // instead of gaining another impulse.
        Do("space");
        Assert.True(Player.GetComponent<Rigidbody2D>().velocity.y < 5);
        // After landing the player rests at y = 0.50, grounded and idle again.
        Assert.Contains("y=0.50 clip=idle facing=left grounded=True", Do("wait 60"));
    }

    [Fact]
    public void OlderControllerRunsAndJumps()
    {
        string run = Do("right 30");
        Assert.Contains("running=True jumping=False", run);
        // The regex allows an optional "(" before the number, so a status such as "old=(-27.50,
        // 0.50)" yields -27.50, the first component.
        Assert.True(Number(run, "old") > -28);
        Assert.Contains("jumping=True", Do("space"));
        Do("wait 10");
        Assert.True(Object.FindObjectsOfType<PlayerMoveOld>().Single().transform.position.y > 1);
    }

    [Fact]
    public void MeleeAttackHitsTheEnemyUntilItIsDestroyed()
    {
        Assert.Contains("attacks=1", Do("enter"));
        weaponInitiator attack = Object.FindObjectsOfType<weaponInitiator>().Single();
        string hit = Do("wait 1");
        Assert.Equal("stick", attack.SprRnd.sprite.name);
        Assert.Equal(2, attack.transform.localScale.x);
        Assert.Equal(0.5f, attack.spriteDisplay.localScale.y);
        Assert.Contains("clip=swing", hit);
        // One melee hit halves the enemy's 100 health to 50.
        Assert.Contains("enemies=[50/100]", hit);
        Assert.Contains("particles=2", hit);
        // The attack object is still counted 10 frames later and is gone after 20.
        Assert.Contains("attacks=1", Do("wait 10"));
        Assert.Contains("attacks=0", Do("wait 10"));
        Assert.Contains("clip=swing", Do("enter"));
        Assert.Contains("attacks=0", Do("wait 1"));
        Assert.Contains("clip=idle", Do("wait 10"));
        // The press after the swing clip has returned to idle lands the hit that leaves no enemies
        // listed.
        Do("enter", "wait 1");
        Assert.Contains("enemies=[]", Do("wait 1"));
    }

    [Fact]
    public void RangedAttackFliesFallsAndVanishesOnItsHit()
    {
        // Down switches to the thrown weapon before enter fires it.
        Do("down", "enter", "wait 1");
        Rigidbody2D body = Object.FindObjectsOfType<weaponInitiator>().Single().attackerRB2D;
        Assert.Equal(10, body.gravityScale);
        Assert.True(body.velocity.x > 0 && body.velocity.y < 0);
        // The thrown hit takes 30 of the enemy's 100 health, and the status shows the same attack
        // is no longer counted.
        Assert.Contains("enemies=[70/100] checkpoint=cp1 flags=[cp1] coinsLeft=2 pieces=[notCollected,notCollected] attacks=0", Do("wait 5"));
        Do("wait 60", "left", "enter", "wait 10");
        // Once the player faces left, the throw's horizontal velocity is negative.
        Assert.True(Object.FindObjectsOfType<weaponInitiator>().Single().attackerRB2D.velocity.x < 0);
    }

    [Fact]
    public void WeaponsCycleBothWaysAndTheShopAddsOne()
    {
        Assert.Contains("weapon=Coconut", Do("down"));
        Assert.Contains("weapon=Stick", Do("up"));
        // After 90 frames of waiting the weapon label is expected to read empty.
        Assert.Contains("weapon= ", Do("wait 90"));
        // Waiting 12 frames outlasts the delay after closing the shop, during which the game stays
        // paused (10 frames paused, unpaused by the 11th).
        Do("left 70", "e", "click Buy", "click Close", "wait 12");
        Assert.Contains("weapon=Banana", Do("down"));
        Do("enter", "wait 1");
        Assert.Equal("Banana", Object.FindObjectsOfType<weaponInitiator>().Single().currWeapon.name);
    }

    [Fact]
    public void HazardsTakeHeartsThenLivesAndTheLastLifeReloadsTheHub()
    {
        string hurt = Do("right 90");
        // A hazard costs one heart and sets dim.
        Assert.Contains("dim=True hearts=HH- lives=3", hurt);
        // While dim is still True a further hazard leaves the hearts unchanged; after 90 frames
        // dim is False.
        Assert.Contains("dim=True hearts=HH- ", Do("right 50"));
        Assert.Contains("dim=False hearts=HH- ", Do("wait 90"));

        // Losing the remaining hearts costs a life, refills the hearts to three and moves the
        // player back below x = 1.
        string dead = Do("right 20", "left 20", "wait 1");
        Assert.Contains("hearts=HHH lives=2 head=regularLives", dead);
        Assert.True(Number(dead, "x") < 1);
        Assert.Contains("lives=1 head=livesLow", Do("escape", "click Respawn"));
        // Respawning with one life left resets lives, coins, brains and weapon, as a new hub
        // would.
        Assert.Contains("lives=3 head=regularLives coins=0 brains=0 hud=True weapon=Stick paused=False", Do("click Respawn"));
    }

    [Fact]
    public void ShopHealRefillsUpToMaxHealth()
    {
        Do("left 70", "e", "click Heal", "click Close", "wait 12");
        // The heal bought at full health could not raise the hearts above three, so one hazard
        // leaves two.
        Assert.Contains("hearts=HH-", Do("right 160"));
        Assert.Contains("hearts=HHH", Do("left 170", "e", "click Heal"));
    }

    [Fact]
    public void NewCheckpointMovesTheFlagHealsAndIsTheRespawn()
    {
        Do("right 90", "wait 90");
        Assert.Contains("hearts=HH- ", Do("left 100"));
        string reached = Do("left 150");
        Assert.Contains("hearts=HHH ", reached);
        Assert.Contains("checkpoint=cp2 flags=[cp2]", reached);
        // Respawning returns the player to the newly reached checkpoint at x = -12.
        Assert.Contains("x=-12.00", Do("escape", "click Respawn"));
    }

    [Fact]
    public void CoinsAddTheirValueAndGo()
    {
        Assert.Contains("coins=1 ", Do("right 40"));
        string both = Do("right 30");
        // The first coin is worth 1 and the second 5, giving 6.
        Assert.Contains("coins=6 ", both);
        Assert.Contains("coinsLeft=0", both);
    }

    [Fact]
    public void BrainPiecesCountOnceAndStayCollected()
    {
        Assert.Contains("brains=2 ", Do("left 40"));
        // The key is set to 1 once both pieces are collected.
        Assert.Equal(1, PlayerPrefs.GetInt("isBP1-2Collected"));
        Assert.Contains("pieces=[]", Do("wait 60"));
        // Collected pieces come back marked collected after leaving to the menu and returning.
        Assert.Contains("pieces=[collected,collected]", Do("escape", "click Main Menu", "click Play"));
        Do("left 40");
        // Walking over the collected pieces again leaves the saved count at 2.
        Assert.Equal(2, PlayerPrefs.GetInt("BPCount"));
    }

    [Fact]
    public void PauseStopsTimeAndEscapeClosesAnyPanel()
    {
        Assert.Contains("hud=False weapon=Stick paused=True menu=pause", Do("escape"));
        Assert.Equal(0f, Time.timeScale);
        // With time stopped, holding right leaves the player at x = 0.
        Assert.Contains("x=0.00 ", Do("right 30"));
        Assert.Contains("menu=options", Do("click Options"));
        // Escape closes the options panel and resumes play outright.
        Assert.Contains("hud=True weapon=Stick paused=False menu=none", Do("escape"));
        Assert.Contains("paused=False menu=none", Do("escape", "click Resume"));
        Assert.Contains("paused=False", Do("escape", "click Main Menu", "click Play"));
        // Leaving to the menu and playing again restores timeScale to 1.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void InteractOpensTheShopOnlyInRangeWhileTimeRuns()
    {
        Assert.Contains("menu=none bubble=True", Do("left 70"));
        // While paused, e leaves the pause menu open instead of opening the shop.
        Assert.Contains("menu=pause", Do("escape", "e"));
        Assert.Contains("menu=shop", Do("escape", "e"));
        Assert.Contains("paused=True menu=shop", Do("click Close", "wait 10"));
        Assert.Contains("paused=False menu=none", Do("wait 1"));
        // Out of range neither the bubble appears nor e opens the shop.
        Assert.Contains("menu=none bubble=False", Do("left 60", "e"));
    }
}
