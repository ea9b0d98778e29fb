/*
 * Plays the game's scenes through Host by level index and typed commands (click, tap, press, wait,
 * hit, show, prefs), then checks the lines written to the console, PlayerPrefs values and object
 * state reached through Engine. Play points Console at this test's writer, starts a level, runs an
 * optional setup and then the commands, while Then sends further commands on the same run and
 * returns only the text they produced. Engine, Time, PlayerPrefs, Screen, Console and weapon
 * statics are shared by every test, so the assembly attribute forces tests to run one at a time,
 * and a test that changes Screen puts it back.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game is played through the host: its scenes, its typed commands and what the
/// stand-ins print.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new GameTests for each test, so each test gets its own writer; Console.SetOut
    /// is process-wide, which is one more reason runs must not overlap.
    /// </summary>
    StringWriter output = new StringWriter();

    /// <summary>Loads the level, runs the setup after its first frame, then the commands; returns what was printed.</summary>
    string Play(int level, Action setup, params string[] commands)
    {
        Console.SetOut(output);
        // Cleared so that a second Play in the same test returns only the new level's output, not
        // the earlier run's.
        output.GetStringBuilder().Clear();
        Host.Start(level);
        if (setup != null) setup();
        foreach (string command in commands) Host.Command(command);
        return output.ToString();
    }

    string Then(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands) Host.Command(command);
        return output.ToString();
    }

    /// <summary>
    /// Regex.Escape makes the parentheses in names such as Bullet(Clone) match literally; matches
    /// do not overlap.
    /// </summary>
    static int Count(string text, string line) { return Regex.Matches(text, Regex.Escape(line)).Count; }

    static GameObject Find(string name) { return Engine.Find(name); }

    /// <summary>
    /// First throws if no object is tagged Drone yet, which is why the callers wait a few seconds
    /// before asking.
    /// </summary>
    static string FirstDrone() { return Engine.objects.First(g => g.tag == "Drone").name; }

    /// <summary>Raises the weapon event, as a pick-up does.</summary>
    static void Equip(int id) { PowerUpPickup.DownGradeWeapon(id); }

    static string Text(string name) { return Find(name).GetComponent<tk2dTextMesh>().text; }

    [Fact]
    public void T1_PanelsRollInAndOutAndEachClickSoundsOnce()
    {
        // Each panel opens with a click and a tap at 400,300 closes help and credits, but not the
        // sign-in panel, which only its CloseButton closes; three button clicks give exactly three
        // menuSelect sounds.
        string o = Play(0, null, "click HelpButton", "tap 400 300", "click CreditsButton", "tap 400 300",
            "click GooglePlayButton", "tap 400 300");
        Assert.Contains("HelpPanel animator trigger Enter", o);
        Assert.Contains("HelpPanel animator trigger Exit", o);
        Assert.Contains("CreditsText animator trigger CreditRollIn", o);
        Assert.Contains("CreditsText animator trigger CreditRollOut", o);
        Assert.Contains("SignInPanel animator trigger Enter", o);
        Assert.DoesNotContain("SignInPanel animator trigger Exit", o);
        Assert.Equal(3, Count(o, "sound menuSelect"));
        o = Then("click CloseButton");
        Assert.Contains("SignInPanel animator trigger Exit", o);
        Assert.Equal(1, Count(o, "sound menuSelect"));
    }

    [Fact]
    public void PanelsAreExclusiveAndTheStartWaitsForThemToClose()
    {
        // With the help panel open, the other panels must not open and Return must not start the
        // game, even after 2.5 s.
        string o = Play(0, null, "click HelpButton", "click CreditsButton", "click GooglePlayButton", "press Return", "wait 2.5");
        Assert.DoesNotContain("CreditRollIn", o);
        Assert.DoesNotContain("SignInPanel animator trigger Enter", o);
        Assert.DoesNotContain("level 2 loaded", o);
        o = Then("click HelpButton", "click TerminalOpenButton", "press Return", "wait 2.5");
        Assert.DoesNotContain("level 2 loaded", o);
        // Only once every panel and the terminal are closed does Return load level 2, within 2.1
        // s.
        o = Then("click TerminalCloseButton", "press Return", "wait 2.1");
        Assert.Contains("level 2 loaded", o);
    }

    [Fact]
    public void T2_TheStartButtonStartsTheGameWithinTwoSeconds()
    {
        // Tap at y=60 counts from the bottom, which GUI.Button flips to 480-60=420 from the top;
        // the level must not load by 1.5 s but must by 2 s.
        string o = Play(0, null, "tap 400 60", "wait 1.5");
        Assert.Contains("Intro animator trigger LoadLevel", o);
        Assert.Contains("Snow drift (-10, -1.1, 0)", o);
        Assert.DoesNotContain("level 2 loaded", o);
        Assert.Contains("level 2 loaded", Then("wait 0.5"));
        Assert.True(Find("Hero"));
    }

    [Fact]
    public void T3_LeaderboardAndAchievementsToggleTheSignInPanelWhenNotSignedIn()
    {
        Assert.Contains("SignInPanel animator trigger Enter", Play(0, null, "click LeaderBoardButton"));
        Assert.Contains("SignInPanel animator trigger Exit", Then("click AchievmentsButton"));
    }

    [Fact]
    public void T4_TheTerminalOpensAndClosesMovingTheTitleAside()
    {
        string o = Play(0, null, "click TerminalOpenButton");
        Assert.Contains("Terminal animator trigger OpenTerminal", o);
        Assert.Contains("MainTitleText animator trigger left", o);
        o = Then("click TerminalCloseButton");
        Assert.Contains("Terminal animator trigger CloseTerminal", o);
        Assert.Contains("MainTitleText animator trigger enterFromLeft", o);
    }

    [Fact]
    public void T5_TheShopSellsAWeaponForItsPrice()
    {
        // 2000 gears less the price leaves 900, so the first level of Weapon2 costs 1100, and the
        // next level is then offered at 2200.
        string o = Play(0, () => PlayerPrefs.SetInt("TotalGearsCollected", 2000), "wait 0.1", "click Weapon2");
        Assert.Equal(1f, PlayerPrefs.GetFloat("Weapon2LVL"));
        Assert.Equal(900, PlayerPrefs.GetInt("TotalGearsCollected"));
        Assert.Contains("TotalGears shows \"900\"", o);
        Assert.Contains("Weapon2Button shows \"UPGRADE\"", o);
        Assert.Contains("Weapon2Level shows \"LV.1\"", o);
        Assert.Contains("Weapon2Price shows \"2200\"", o);
    }

    [Fact]
    public void APurchaseIsRefusedWhenShortAndPastLevelThree()
    {
        // 499 gears is too little for Weapon0 at level 0, so neither the level nor the gears
        // change.
        Play(1, () => PlayerPrefs.SetInt("TotalGearsCollected", 499), "wait 0.1", "click Weapon0");
        Assert.Equal(0f, PlayerPrefs.GetFloat("Weapon0LVL"));
        Assert.Equal(499, PlayerPrefs.GetInt("TotalGearsCollected"));
        string o = Play(1, () =>
        {
            PlayerPrefs.SetInt("TotalGearsCollected", 10000);
            PlayerPrefs.SetFloat("Weapon0LVL", 2);
        }, "wait 0.1", "click Weapon0", "wait 0.1", "click Weapon0");
        Assert.Equal(3f, PlayerPrefs.GetFloat("Weapon0LVL"));
        Assert.Equal(8500, PlayerPrefs.GetInt("TotalGearsCollected"));
        Assert.Contains("Weapon0Button shows \"MAX\"", o);
        Assert.Equal(0.75f, Find("Weapon0RateOfFire").GetComponent<tk2dUIProgressBar>().Value);
    }

    [Fact]
    public void T6_SpaceSetsTheSnowDrift()
    {
        Assert.Contains("Snow drift (-10, -1.1, 0)", Play(0, null, "press Space"));
    }

    [Fact]
    public void T7_GuiScalesToTheScreenAndTheCopyFollowsItsSource()
    {
        // Twice the 854x480 default, so the GUI scaling shows; the finally block restores the size
        // because Screen is static and later tests rely on it.
        Screen.width = 1708;
        Screen.height = 960;
        try
        {
            Play(0, null, "wait 0.1");
            Assert.Equal(new Rect(654, 80, 400, 120).ToString(), Find("StartButton").GetComponent<GUITexture>().pixelInset.ToString());
            Assert.Equal(80, Find("Title").guiText.fontSize);
            Assert.Equal(new Vector3(0.5f, 0.8f, 0).ToString(), Find("Title").transform.position.ToString());
            // The shadow text must copy its source within 0.1 s of the change.
            Find("Title").guiText.text = "PAUSED";
            Then("wait 0.1");
            Assert.Equal("PAUSED", Find("TitleShadow").guiText.text);
        }
        finally
        {
            Screen.width = 854;
            Screen.height = 480;
        }
    }

    [Fact]
    public void G1_TheHeroRunsTheCameraFollowsAndATapOnTheLeftJumps()
    {
        // After 1 s the hero's x lies between 8.5 and 9.5, and the camera must sit 5 units ahead
        // of it, to 3 decimals.
        Play(2, null, "wait 1");
        Vector3 hero = Find("Hero").transform.position;
        Assert.InRange(hero.x, 8.5f, 9.5f);
        Assert.Equal(hero.x + 5, Find("Camera").transform.position.x, 3);
        // x=100 is in the left part of the 854-wide screen, where a tap jumps, and the hero must
        // then rise above y=-2.5.
        Assert.Contains("sound jump", Then("tap 100 200", "wait 0.2"));
        Assert.True(Find("Hero").transform.position.y > -2.5f);
    }

    [Fact]
    public void TheHeroJumpsOnceMoreInTheAirAndAgainOnlyAfterLanding()
    {
        // Space jumps, the pad button PlayStation_X jumps once more in the air, and the third
        // press, still airborne, must give no sound, so exactly two jumps.
        string o = Play(2, null, "wait 0.1", "press Space", "wait 0.2", "press PlayStation_X", "wait 0.2", "press Space");
        Assert.Equal(2, Count(o, "sound jump"));
        Assert.Contains("sound jump", Then("wait 1", "press Space"));
    }

    [Fact]
    public void G2_AShotFiresTheWeaponsSpreadBulletsThatLiveForItsRange()
    {
        Play(2, null, "wait 0.1");
        // Weapon 1 fires three bullets at y-velocities -1.5, 0 and 1.5, and all three must be
        // removed within 0.4 s.
        Equip(1);
        string o = Then("wait 0.1", "press Mouse1");
        Assert.Contains("sound ShotgunShot", o);
        Assert.Contains("HeroEffects animator trigger fireShotgun", o);
        Assert.Equal(3, Count(o, "spawned Bullet(Clone)"));
        Assert.Equal(new[] { -1.5f, 0f, 1.5f }, Engine.objects.Where(g => g.name == "Bullet(Clone)").Select(g => g.rigidbody2D.velocity.y));
        Assert.Equal(3, Count(Then("wait 0.4"), "removed Bullet(Clone)"));
    }

    [Fact]
    public void TheRateOfFireFollowsTheBoughtLevel()
    {
        Play(2, () => PlayerPrefs.SetFloat("Weapon0LVL", 3), "wait 0.1");
        Equip(0);
        // At level 3 these inputs must give exactly two pistol shots, the last one 0.25 s after
        // the others.
        string o = Then("wait 0.1", "tap 800 200", "press PlayStation_Square", "wait 0.25", "press Mouse1");
        Assert.Equal(2, Count(o, "sound PistolShot"));
        Play(2, () => PlayerPrefs.SetFloat("Weapon0LVL", 1), "wait 0.1");
        Equip(0);
        // At level 1, a second press 0.3 s after the first must still be refused, so only one
        // shot.
        o = Then("wait 0.1", "press Mouse1", "wait 0.3", "press Mouse1");
        Assert.Equal(1, Count(o, "sound PistolShot"));
    }

    [Fact]
    public void G3_ADroneHitNearTheHeroLosesHealthAndDiesAtZero()
    {
        Play(2, null, "wait 0.1");
        Equip(2);
        Then("wait 3");
        string drone = FirstDrone();
        int kills = DroneAI.killCount;
        // This hit comes before the drone is near the hero, so it must not register.
        string o = Then("press Mouse1", "hit Bullet(Clone) " + drone);
        Assert.DoesNotContain("DroneEffects animator trigger electric", o);
        Then("wait 8");
        // One hit per health point: each must flash the drone and remove the bullet, and the
        // health bar keeps an x scale above 1 until the last hit.
        for (int hp = Find(drone).GetComponent<DroneAI>().healthPoints; hp > 0; hp--)
        {
            o = Then("press Mouse1", "hit Bullet(Clone) " + drone, "wait 0.3");
            Assert.Contains("DroneEffects animator trigger electric", o);
            Assert.Contains("removed Bullet(Clone)", o);
            Assert.True(hp == 1 || Find(drone).GetComponent<DroneAI>().HealthBar.transform.localScale.x > 1);
        }
        Assert.Contains(drone + " animator trigger die", o);
        // The killing hit plays the explosion at volume 0.25, raises killCount by exactly one and
        // the drone is removed within 1 s.
        Assert.Contains("sound enemyExplosion at volume 0.25", o);
        Assert.Equal(kills + 1, DroneAI.killCount);
        Assert.Contains("removed " + drone, Then("wait 1"));
    }

    [Fact]
    public void G4_TheFirstHitShocksAndClearsTheDronesTheSecondKnocksOut()
    {
        Play(2, null, "wait 0.1");
        Equip(3);
        Then("wait 3");
        // While weapon 3 is equipped, a drone touching the hero sends out a shock, kills the drone
        // and drops the hero back to the pistol, weapon id 0.
        string o = Then("hit Hero " + FirstDrone());
        Assert.Contains("sound shock", o);
        Assert.Contains("Shockwave particles play", o);
        Assert.Contains("HeroEffects animator trigger electric", o);
        Assert.Contains("animator trigger die", o);
        Assert.Contains("HUDText shows \"Pistol Equipped\"", o);
        Assert.Equal(0, WeaponChanger.CurrentWeaponId);
        Then("wait 7");
        // A second touch, 7 s later, knocks the hero out: his collider turns into a trigger, Space
        // no longer jumps, and the Knocked Out text must not be cleared within 5 s.
        o = Then("hit Hero " + FirstDrone(), "wait 5", "press Space");
        Assert.Contains("Hero animator trigger isDead", o);
        Assert.Contains("HUDText shows \"Knocked Out\"", o);
        Assert.DoesNotContain("HUDText shows \"\"", o);
        Assert.DoesNotContain("sound jump", o);
        Assert.True(Find("Hero").collider2D.isTrigger);
        // A further touch after the knock-out must not play the death trigger again.
        Assert.DoesNotContain("isDead", Then("hit Hero " + FirstDrone()));
    }

    [Fact]
    public void G5_ACoinTouchedIsRemovedAndAddsItsWorthToTheSavedGears()
    {
        string o = Play(2, null, "wait 0.1");
        // The first 0.1 s must spawn between 3 and 9 coins of either kind.
        Assert.InRange(Count(o, "spawned Coin(Clone)") + Count(o, "spawned GoldCoin(Clone)"), 3, 9);
        o = Then("hit Hero Coin(Clone)", "prefs");
        Assert.Contains("sound coinPickup", o);
        Assert.Contains("removed Coin(Clone)", o);
        // The prefs command prints every saved value, so TotalGearsCollected must read 1 after one
        // plain coin.
        Assert.Contains("pref TotalGearsCollected = 1", o);
    }

    [Fact]
    public void G6_OnlyBoughtWeaponsDropAndAPickUpEquipsItsWeapon()
    {
        // With no weapon bought, 30 s of drones must drop no pick-up at all.
        string o = Play(2, null, "wait 30");
        Assert.Contains("has spawned", o);
        Assert.DoesNotContain("Pickup(Clone)", o);
        Play(2, () => PlayerPrefs.SetFloat("Weapon3LVL", 2), "wait 0.1");
        // CurrentWeaponId is static and outlives the earlier run, so it is reset to the pistol
        // before waiting.
        WeaponChanger.CurrentWeaponId = 0;
        // Waits up to 20 times 5 s and stops as soon as the pick-up exists.
        for (int i = 0; i < 20 && !Find("SpreadPickup(Clone)"); i++) Then("wait 5");
        o = Then("hit Hero SpreadPickup(Clone)");
        Assert.Contains("HUDText shows \"Spread Equipped\"", o);
        Assert.Contains("activated Spread", o);
        // Taking the pick-up equips Spread at the bought level, 2.
        Assert.Equal(2f, WeaponUpgradeRead.WeaponLVL);
    }

    [Fact]
    public void AShotPickUpFallsToTheGroundAndIsTakenThere()
    {
        Play(2, () => PlayerPrefs.SetFloat("Weapon3LVL", 1), "wait 0.1");
        Equip(2);
        for (int i = 0; i < 20 && !Find("SpreadPickup(Clone)"); i++) Then("wait 5");
        // A bullet hitting the pick-up knocks it down; within 3 s it must have stopped sideways
        // and rest near y=-3, to 1 decimal.
        Then("press Mouse1", "hit Bullet(Clone) SpreadPickup(Clone)", "wait 3");
        GameObject pickup = Find("SpreadPickup(Clone)");
        Assert.Equal(0f, pickup.rigidbody2D.velocity.x);
        Assert.Equal(-3f, pickup.transform.position.y, 1);
        Assert.Contains("HUDText shows \"Spread Equipped\"", Then("hit Hero SpreadPickup(Clone)"));
    }

    [Fact]
    public void G7_BulletTimeSlowsForItsDurationAndTheTextHides()
    {
        // Touching SlowDown halves the time scale to 0.5 and shows its message.
        string o = Play(2, null, "wait 0.1", "hit Hero SlowDown");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Contains("HUDText shows \"Slow Down\"", o);
        // The text clears by 8.1 s while the slow-down still runs; by 10.1 s the SlowDown object
        // is gone and the scale is back to 1.
        Assert.Contains("HUDText shows \"\"", Then("wait 8.1"));
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Contains("removed SlowDown", Then("wait 2"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void G8_ThePlatformLetsTheHeroUpFromBelowAndHoldsHimFromAbove()
    {
        // At 2.6 s the hero is below the platform, so entering its zone must switch the top
        // collider off to let him through.
        Play(2, null, "wait 2.6", "hit Hero PlatformZone");
        Assert.False(Find("PlatformTop").collider2D.enabled);
        // After jumping for 0.3 s he enters the zone from above, so the collider must be on again,
        // and 0.4 s later he stands on it at y=-1.45, to 2 decimals.
        Then("press Space", "wait 0.3", "hit Hero PlatformZone");
        Assert.True(Find("PlatformTop").collider2D.enabled);
        Then("wait 0.4");
        Assert.Equal(-1.45f, Find("Hero").transform.position.y, 2);
    }

    [Fact]
    public void G9_TheDestructorRemovesObjectsWithTheirParentAndEndsTheRun()
    {
        // The destructor removes a coin itself, and for PlatformTop removes its parent Platform;
        // the hero touching it loads level 1.
        string o = Play(2, null, "wait 0.1", "hit Destructor Coin(Clone)", "hit Destructor PlatformTop");
        Assert.Contains("removed Coin(Clone)", o);
        Assert.Contains("removed Platform", o);
        Assert.Contains("level 1 loaded", Then("hit Hero Destructor"));
    }

    [Fact]
    public void G10_EscapePausesAndResumes()
    {
        Play(2, null, "wait 0.1");
        Equip(0);
        Then("wait 0.5", "press Escape");
        float x = Find("Hero").transform.position.x;
        // While paused the scale is 0, jump and fire make no sound and the hero's x must not
        // change at all.
        string o = Then("press Space", "press Mouse1", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.DoesNotContain("sound", o);
        Assert.Equal(x, Find("Hero").transform.position.x);
        Then("press Escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("sound jump", Then("press Space"));
    }

    [Fact]
    public void G11_PassingTheGateUnarmedSlowsDronesAndKeepsTheWeapon()
    {
        // Passing the gate unarmed at 3.1 s gives drones originalSpeed 0.2, and a drone touching
        // the hero then shows no Equipped message.
        Play(2, null, "wait 3.1", "hit Hero NoWeaponGate");
        string drone = FirstDrone();
        Assert.Contains("originalSpeed = 0.2", Then("show " + drone));
        Assert.DoesNotContain("Equipped", Then("hit Hero " + drone));
        Play(2, null, "wait 0.1");
        Equip(1);
        // With weapon 1, passing the gate keeps drone speed at 1, and a drone touch drops the hero
        // back to the pistol.
        Then("wait 3", "hit Hero NoWeaponGate");
        Assert.Contains("originalSpeed = 1", Then("show " + FirstDrone()));
        Assert.Contains("Pistol Equipped", Then("hit Hero " + FirstDrone()));
    }

    [Fact]
    public void O1_TheGameOverTerminalHidesTheTextsAndShowsThemAfterAQuarterSecond()
    {
        // In level 1, opening the terminal plays the dead hero's trigger and hides the texts.
        string o = Play(1, null, "click TerminalOpenButton");
        Assert.Contains("DeadHero animator trigger isDead", o);
        Assert.Contains("deactivated Texts", o);
        Assert.Contains("Terminal animator trigger OpenTerminal", o);
        // After closing, the texts must still be hidden at 0.1 s and shown again by 0.3 s.
        o = Then("click TerminalCloseButton", "wait 0.1");
        Assert.Contains("Terminal animator trigger CloseTerminal", o);
        Assert.DoesNotContain("activated Texts", o);
        Assert.Contains("activated Texts", Then("wait 0.2"));
    }

    [Fact]
    public void O2_HomeAndReplayLoadTheirLevelsAndEveryButtonClicks()
    {
        Play(1, null);
        // Each of these two buttons makes one menuSelect sound and loads no level.
        string o = Then("click LeaderBoardButton", "click AchievmentsButton");
        Assert.Equal(2, Count(o, "sound menuSelect"));
        Assert.DoesNotContain("loaded", o);
        o = Then("click ReplayButton");
        Assert.Contains("sound menuSelect", o);
        Assert.Contains("level 2 loaded", o);
        // Replay loads level 2 and Home loads level 0.
        Assert.Contains("level 0 loaded", Play(1, null, "click HomeButton"));
    }

    [Fact]
    public void S1_EveryLevelStartsAtNormalSpeed()
    {
        // Dying while slowed, or while paused and then replaying, must still leave the next level
        // at scale 1 with jumping working.
        Play(2, null, "hit Hero SlowDown", "hit Hero Destructor");
        Assert.Equal(1f, Time.timeScale);
        Play(2, null, "press Escape", "hit Hero Destructor", "click ReplayButton", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("sound jump", Then("press Space"));
    }

    [Fact]
    public void WeaponFiveTakesItsOwnBoughtLevel()
    {
        Play(2, () =>
        {
            PlayerPrefs.SetFloat("Weapon0LVL", 1);
            PlayerPrefs.SetFloat("Weapon5LVL", 3);
        }, "wait 0.1");
        Equip(0);
        Equip(5);
        Assert.Equal(3f, WeaponUpgradeRead.WeaponLVL);
    }

    [Fact]
    public void ADroneShotDeadIsNotKilledAgainByTheHeroHit()
    {
        Play(2, null, "wait 0.1");
        Equip(2);
        Then("wait 11");
        string drone = FirstDrone();
        // Shoots one drone down with one hit per health point, so that its collider is off before
        // the hero is touched.
        for (int hp = Find(drone).GetComponent<DroneAI>().healthPoints; hp > 0; hp--) Then("press Mouse1", "hit Bullet(Clone) " + drone, "wait 0.3");
        var alive = Engine.objects.Where(g => g.tag == "Drone" && g.collider2D.enabled).ToList();
        int kills = DroneAI.killCount;
        // Touching the last live drone must raise killCount once for each drone whose collider was
        // still on, so the drone shot dead is not counted again.
        Then("hit Hero " + alive.Last().name);
        Assert.Equal(kills + alive.Count, DroneAI.killCount);
    }

    [Fact]
    public void TheAlbinoShareFollowsSpawnAlbinoPercent()
    {
        // Runs as setup, after the first frame, so the spawner already exists; at 0 percent, 30 s
        // must bring at least 5 drones and no albino one.
        Play(2, () => Find("DroneSpawner").GetComponent<DroneSpawnerScript>().spawnAlbinoPercent = 0);
        string o = Then("wait 30");
        Assert.True(Count(o, "spawned Drone(Clone)") >= 5);
        Assert.DoesNotContain("spawned AlbinoDrone", o);
    }

    [Fact]
    public void ALaterMessageIsNotHiddenByAnEarlierOnesTimer()
    {
        Play(2, null, "wait 0.1");
        Equip(0);
        // Equipping at 0.1 s starts a timer for its message; SlowDown's text, shown at about 3.1
        // s, must still be there 3 s later, after that earlier timer would have run out.
        Then("wait 3", "hit Hero SlowDown", "wait 3");
        Assert.Equal("Slow Down", Text("HUDText"));
    }
}
