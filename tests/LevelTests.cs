/*
 * Plays level scenes through commands that tilt the head, wait or keep looking at a named object.
 * It checks spawning, walking, shooting, damage, pickups and the in-game menu by counting and
 * inspecting scene objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest {
    static Transform PlayerBody { get { return GameObject.FindGameObjectWithTag("Player").transform; } }

    [Fact]
    public void LeavingSpawnZonesArmsTheScriptedWaves() {
        Enter("Level1OptimizedV2");
        // No wave appears while the player stays at the start. About 1.3 seconds of walking
        // triggers the first scripted wave, which grows to three bunnies and then stops.
        Do("wait 3");
        Assert.Equal(0, Count("Bunny"));
        Do("tilt 30", "wait 1.3", "tilt 0", "wait 0.1");
        Assert.Equal(1, Count("Bunny"));
        Do("wait 5.2");
        Assert.Equal(3, Count("Bunny"));
        Do("wait 5");
        Assert.Equal(3, Count("Bunny"));
    }

    [Fact]
    public void TimedWavesSpawnEveryFourSeconds() {
        Enter("level2", 0, 1);
        Do("wait 3.9");
        Assert.Equal(0, Count("Bunny"));
        Do("wait 0.2");
        Assert.Equal(1, Count("Bunny"));
        Do("wait 4");
        Assert.Equal(2, Count("Bunny"));
    }

    [Fact]
    public void EnemiesChaseAttackDieSinkAndVanish() {
        Enter("level2", 0, 1);
        PlayerBody.position = new Vector3(0f, 0f, 19f);
        Do("wait 4.1");
        GameObject bunny = GameObject.Find("Bunny");
        Do("wait 4.8");
        // The player starts at z 19, so a bunny between 19 and 20.5 has come up to the player. Its
        // hits took only shield.
        Assert.InRange(bunny.transform.position.z, 19f, 20.5f);
        Assert.InRange(Player.currentShield, 0, 40);
        Assert.Equal(100, Player.currentHealth);
        Do("look Bunny 3.7");
        Assert.Equal(1, Data.enemiesKilled);
        Do("tilt -30", "wait 0.6");
        Assert.True(bunny.transform.position.y < 0f);
        Do("wait 1.9");
        Assert.True(bunny == null);
        Assert.Equal("level2", Scene);
    }

    [Fact]
    public void LookingAtAnEnemyFiresTheGunUntilLookingAway() {
        Enter("level2Couch", 1, 1);
        Do("wait 4.1", "look Bunny 1");
        EnemyHealth bunny = Find<EnemyHealth>("Bunny");
        // One second of looking took 40 of the 100 health, and the following wait took none.
        Assert.Equal(60f, bunny.currentHealth);
        Do("wait 2");
        Assert.Equal(60f, bunny.currentHealth);
        Do("look Bunny 2");
        // In this mode the kill adds 5 to the score but nothing to enemiesKilled.
        Assert.Equal(5, Data.score);
        Assert.Equal(0, Data.enemiesKilled);
        Assert.Equal("Score :5", Find<Text>("kills").text);
    }

    [Fact]
    public void EnemyTintDeepensByHealthBand() {
        Enter("level2", 0, 1);
        Do("wait 4.1");
        EnemyHealth bunny = Find<EnemyHealth>("Bunny");
        Material tint = bunny.GetComponentInChildren<SkinnedMeshRenderer>().materials[1];
        // Each hit of 25 moves health from 100 down a quarter, so the tint follows 75, 50, 25 and
        // 0 health.
        string[] bands = { "RGBA(1.000, 1.000, 1.000, 1.000)", "RGBA(1.000, 0.686, 0.686, 1.000)", "RGBA(1.000, 0.294, 0.294, 1.000)", "RGBA(1.000, 0.000, 0.000, 1.000)" };
        foreach (string band in bands) {
            bunny.TakeDamage(25, Vector3.zero);
            Assert.Equal(band, tint.color.ToString());
        }
        Assert.Equal(1, Data.enemiesKilled);
    }

    [Fact]
    public void CouchAttackCostsTenAndKillsTheEnemy() {
        Enter("level2Couch", 1, 1);
        PlayerBody.position = new Vector3(0f, 0f, 23f);
        Do("wait 5");
        // The enemy reached the player at z 23, took 10 from the shield and died, scoring 5.
        Assert.Equal(40, Player.currentShield);
        Assert.Equal(100, Player.currentHealth);
        Assert.Equal(5, Data.score);
    }

    [Fact]
    public void HeadPitchWalksForwardAndBackPastTheThresholds() {
        Enter("Level1OptimizedV2");
        Do("tilt 19", "wait 1");
        // A pitch of 19 degrees does not walk, while 21 walks about 3 units in one second. The
        // same thresholds below zero walk back.
        Assert.Equal(0f, PlayerBody.position.z);
        Do("tilt 21", "wait 1", "tilt 0", "wait 0.1");
        Assert.InRange(PlayerBody.position.z, 2.9f, 3.1f);
        Do("tilt -19", "wait 1");
        Assert.InRange(PlayerBody.position.z, 2.9f, 3.1f);
        Do("tilt -21", "wait 1", "tilt 0", "wait 0.1");
        Assert.InRange(PlayerBody.position.z, -0.1f, 0.1f);
    }

    [Fact]
    public void ShieldIsTakenBeforeHealthPerksRestoreAndZeroHealthDies() {
        Enter("Level1OptimizedV2");
        Player.TakeDamage(30);
        Player.TakeDamage(30);
        // Two hits of 30 empty the shield without touching health. The third comes off health, and
        // the slider shows 70.
        Assert.Equal(0, Player.currentShield);
        Assert.Equal(100, Player.currentHealth);
        Player.TakeDamage(30);
        Assert.Equal(70, Player.currentHealth);
        Assert.Equal(70f, Find<Slider>("healthSlider").value);
        Do("tilt 30", "wait 11", "tilt 0", "wait 0.1");
        // Eleven seconds of walking picks up perks, raising health to 95 and shield to 25 and
        // removing the health perk.
        Assert.Equal(95, Player.currentHealth);
        Assert.Equal(25, Player.currentShield);
        Assert.Null(GameObject.Find("HealthPerk"));
        Player.TakeDamage(25);
        Player.TakeDamage(95);
        // Twenty-five clears the shield and 95 the health, so a short wait loads Death.
        Do("wait 0.02");
        Assert.Equal("Death", Scene);
    }

    /// <summary>
    /// Looks at the first enemy kind that exists for two seconds, or walks forward when none is
    /// left, for up to 100 turns until the scene changes.
    /// </summary>
    [Fact]
    public void TwentyNineKillsThroughTheNineWavesWinTheStage() {
        Enter("Level1OptimizedV2");
        Do("look shotgunButton 1.1", "look machineGunButton 1.1");
        string[] names = { "Bunny", "BlackBunny", "GiantBunny" };
        for (int turn = 0; turn < 100 && Scene == "Level1OptimizedV2"; turn++) {
            string target = names.FirstOrDefault(name => Count(name) > 0);
            if (target == null) Do("tilt 30", "wait 2.7", "tilt 0");
            else Do("look " + target + " 2", "wait 2.6");
        }
        Assert.Equal("win", Scene);
        Assert.Equal(1, Data.desesrtLand.getStageStatus());
    }

    [Fact]
    public void InGameMenuSwitchesTowersPausesAndReturnsSavingTheScore() {
        Enter("Level1CouchOptimizedV2", 1, 0);
        Do("look shotgunButton 1.1");
        Assert.Null(GameObject.Find("pistol"));
        Assert.NotNull(GameObject.Find("shotgun"));
        Assert.NotNull(GameObject.Find("trees2"));
        Assert.Null(GameObject.Find("fences0"));
        Do("look machineGunButton 1.1");
        Assert.Null(GameObject.Find("shotgun"));
        Assert.NotNull(GameObject.Find("fences3"));
        Assert.Null(GameObject.Find("trees1"));
        Do("look pauseButton 1.1");
        Assert.True(Data.getGamePause());
        Assert.Equal("Resume Game", Find<Text>("pauseText").text);
        Do("look pauseButton 1.1");
        Assert.False(Data.getGamePause());
        Data.score = 15;
        Do("look mainMenuButton 1.1");
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(15, Data.greenLand.getStageHighScore());
        Transform spinning = GameObject.Find("MenuBunny").transform;
        float turned = spinning.eulerAngles.y;
        Do("wait 1");
        // The menu bunny turns about 30 degrees in one second. Precision 1 compares to one decimal
        // place.
        Assert.Equal(30f, spinning.eulerAngles.y - turned, 1);
    }

    [Fact]
    public void PauseStopsShootingSpawningAndChasing() {
        Enter("level2", 0, 1);
        Do("wait 4.1", "look pauseButton 1.1");
        Transform bunny = GameObject.Find("Bunny").transform;
        float z = bunny.position.z;
        Do("look Bunny 2", "wait 5");
        // While paused the bunny neither moves nor loses health, and no second one spawns.
        // Resuming restores chasing and spawning.
        Assert.Equal(z, bunny.position.z);
        Assert.Equal(100f, bunny.GetComponent<EnemyHealth>().currentHealth);
        Assert.Equal(1, Count("Bunny"));
        Do("look pauseButton 1.1");
        Assert.True(bunny.position.z < z);
        Assert.Equal(2, Count("Bunny"));
    }
}
