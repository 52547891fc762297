/*
 * Plays levels through the host's commands and checks what the game's controllers, enemies, guns
 * and health bar do, each test starting from the fresh boot GameTest gives. Most tests open a
 * level from the menu with StartLevel, then advance time with wait commands or with Until, which
 * runs 1/60-second frames, and check the game's statics, objects found by name and the labels
 * GUI.drawn holds. Host commands such as call and gui press methods and on-screen buttons,
 * standing in for clicks and animation events. Some tests set statics or fields by hand first, to
 * shorten a wait or to force a branch.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : GameTest
{
    static GameObject Enemy1 => Object("Enemy1");

    /// <summary>
    /// Kills by damage rather than by a shot, so no bullet, slow motion or hit zone takes part.
    /// </summary>
    static void Kill(string enemy) => Object(enemy).GetComponent<DamageManager>().ApplyDamage(100, Vector3.zero, 0, 0);

    // Job 12
    [Fact]
    public void CountdownEndsWithTheFailedScreen()
    {
        StartLevel();
        Assert.True(Drawn("90"));
        // Setting savetime to 2 lets the countdown, drawn as 90 at the start, run out in about two
        // seconds: after one second it should show 1, and 1.1 s more passes zero.
        GameController.savetime = 2;
        Run("wait 1");
        Assert.True(Drawn("1"));
        Run("wait 1.1");
        Assert.True(GameController.isGameOver);
        Assert.True(Drawn("failed") && Drawn(": 0") && Drawn("restart") && Drawn("menu"));
        Run("gui restart");
        Assert.False(GameController.isGameOver);
        // RestartButton brings up the pause screen, as the next test checks, and its menu button
        // should return to scene 0.
        Run("call GameController.RestartButton", "gui menu");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    // Job 13
    [Fact]
    public void PauseStopsTheLevelUntilResume()
    {
        StartLevel();
        Run("call GameController.RestartButton");
        var x = Enemy1.transform.position.x;
        Run("wait 1");
        Assert.True(Drawn("paused"));
        Assert.Equal(x, Enemy1.transform.position.x);
        Run("gui resume", "wait 1");
        // The enemy walks about one unit per second, so one second gives 0.9 to 1.1.
        Assert.InRange(Enemy1.transform.position.x - x, 0.9f, 1.1f);
        // Restarting from the pause screen starts the level over, so after a second Enemy1 should
        // again be near x 1, with timeScale back at 1.
        Run("call GameController.RestartButton", "gui restart", "wait 1");
        Assert.False(Drawn("paused"));
        Assert.InRange(Enemy1.transform.position.x, 0.9f, 1.1f);
        Assert.Equal(1, Time.timeScale);
    }

    // Job 14
    [Fact]
    public void LastKillCompletesTheMissionAndUnlocksTheNextLevel()
    {
        StartLevel();
        Run("call Gun.Fire", "wait 2.5", "call Gun.Fire", "wait 3");
        Assert.True(GameController.isMissionComplete);
        // The score is timeleft truncated plus 6, so with 80.4 s left the label would read ": 86".
        Assert.True(Drawn("complete") && Drawn(": " + ((int)GameController.timeleft + 6)));
        // A map1levels value of 1 is what makes the map's second level button (child 1)
        // interactable.
        Assert.Equal(1, PlayerPrefs.GetInt("map1levels"));
        Run("gui menu");
        Assert.True(Menu.Map1Levels.activeSelf);
        Assert.True(Menu.map1.transform.GetChild(1).GetComponent<UnityEngine.UI.Button>().interactable);
    }

    [Fact]
    public void LevelNotStartedFromTheMenuRecordsNoMapProgress()
    {
        // Load(1) opens build index 1 directly, skipping the menu, so Level is recorded but
        // map1levels and MyMenu.Complete stay 0.
        Load(1);
        Kill("Enemy1");
        Kill("Enemy2");
        Run("wait 0.1");
        Assert.True(GameController.isMissionComplete);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(0, PlayerPrefs.GetInt("map1levels"));
        Assert.Equal(0, MyMenu.Complete);
        Run("gui next");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    // Job 15
    [Fact]
    public void GunChangerWrapsToTheFirstGun()
    {
        StartLevel();
        Run("call GameController.TempGunChangerButton");
        Assert.NotNull(Object("Gun3"));
        Assert.Null(Object("Gun2"));
        // The first press swaps in Gun3 with no Gun2 left, and after eight presses in all the
        // cycle is back at Gun1, with only one gun of allGuns active.
        for (int i = 0; i < 7; i++) Run("call GameController.TempGunChangerButton");
        Assert.NotNull(Object("Gun1"));
        Assert.Single(Find<GameController>().allGuns, g => g.activeSelf);
    }

    // Job 16
    [Fact]
    public void ShotKillsTheEnemyInSlowMotion()
    {
        StartLevel();
        Run("call Gun.Fire");
        var bullet = Object("Bullet(Clone)");
        Assert.True(Gun.fire && Gun.hitenemy);
        Assert.Null(Object("cameraPos").transform.parent);
        Run("wait 0.3");
        Assert.True(bullet.GetComponent<Rigidbody>().velocity.z > 0);
        Assert.NotEqual(0, bullet.transform.GetChild(0).eulerAngles.z);
        Until(() => Enemy1 == null);
        // Slow motion runs at 0.4 right after the kill, and 1.5 s later timeScale is 1 again, with
        // the bullet and cameraPos gone.
        Assert.Equal(0.4f, Time.timeScale);
        Assert.NotNull(Object("Blood(Clone)"));
        Run("wait 1.5");
        Assert.Null(Object("Bullet(Clone)"));
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Object("cameraPos"));
    }

    [Fact]
    public void MissedShotEndsOnTheGround()
    {
        StartLevel();
        // Waiting 1.5 s first lets Enemy1 walk about 1.5 units from its start, so the shot should
        // miss.
        Run("wait 1.5", "call Gun.Fire");
        Assert.False(Gun.hitenemy);
        Until(() => !Gun.fire);
        Run("wait 1");
        Assert.Null(Object("Bullet(Clone)"));
        Assert.NotNull(Enemy1);
        // The log holds the captured console output; a shot that ends on the ground must not log
        // an error.
        Assert.DoesNotContain("Error", Log());
    }

    [Fact]
    public void ShotEndsOnAnUntaggedObject()
    {
        StartLevel();
        new GameObject("Wall").AddComponent<CapsuleCollider>().transform.position = new Vector3(0, 1, 6);
        Run("wait 1.5", "call Gun.Fire", "wait 1.5");
        Assert.Null(Object("Bullet(Clone)"));
    }

    [Fact]
    public void CameraAnimationEventRunsTheSlowMotion()
    {
        StartLevel();
        // Calling camerSlowMo.stop directly stands in for the camera animation's event.
        Run("call Gun.Fire", "call camerSlowMo.stop");
        Assert.Equal(0.8f, Time.timeScale);
        Assert.True(Gun.EndSlowMobullet);
        Assert.True(Object("Bullet(Clone)").GetComponent<LineRenderer>().enabled);
        Assert.False(Object("cameraPos").GetComponent<Animator>().enabled);
    }

    // Job 17
    [Fact]
    public void HitZonePassesTheDamageAndArmsReturnFire()
    {
        StartLevel();
        Run("call Gun.Fire");
        // A hit through the default hit zone leaves 50 of the 100 hp that Kill's damage removes in
        // full.
        Assert.Equal(50, Enemy1.GetComponent<DamageManager>().hp);
        Assert.Equal("hit", AudioSource.playedAtPoint.name);
        Assert.True(FireBackTest.isHitBody);
        Assert.NotNull(Object("HitParticle(Clone)"));
        Run("call GameController.RestartButton", "gui restart");
        Assert.False(FireBackTest.isHitBody);
    }

    [Fact]
    public void HitZoneDamageIsTruncatedAndMap6Level2DoesNotFireBack()
    {
        StartLevel(6, 2);
        Enemy1.transform.GetChild(0).GetComponent<FireBackTest>().DamageMult = 0.333f;
        Run("call Gun.Fire");
        // 84 means 16 taken: 50 × 0.333 = 16.65, truncated to 16, where 50 is what the default hit
        // takes in the test above.
        Assert.Equal(84, Enemy1.GetComponent<DamageManager>().hp);
        Assert.False(FireBackTest.isHitBody);
    }

    // Job 18
    [Fact]
    public void HitEnemyFiresBackThenWalksAgain()
    {
        StartLevel();
        // isHitBody is set by hand so the enemies fire back without a shot being fired.
        FireBackTest.isHitBody = true;
        Until(() => ScoreManager.PlayerHealth < 1);
        Assert.True(Drawn("blood"));
        var enemy = GameObject.FindGameObjectsWithTag("EnemyRoot").Single(e => e.GetComponent<Animation>().playing != "mp40WalkWithGun");
        Assert.Contains(enemy.GetComponent<Animation>().playing, new[] { "mp40MP40SqatFire", "Standing_Fire_Gun" });
        Until(() => Object("EnemyBullet(Clone)") != null);
        Assert.Equal("fire", AudioSource.playedAtPoint.name);
        Until(() => enemy.GetComponent<Animation>().playing == null);
        var distance = enemy.transform.position.magnitude;
        Run("wait 0.5");
        // Once the firing clip stops, the enemy should walk closer to the origin again.
        Assert.True(enemy.transform.position.magnitude < distance);
    }

    // Job 19
    [Fact]
    public void EnemiesPatrolAndStopForTheShot()
    {
        StartLevel();
        Run("wait 0.5");
        // Half a second at about one unit per second puts Enemy1 near x 0.5.
        Assert.InRange(Enemy1.transform.position.x, 0.4f, 0.6f);
        Run("call Gun.Fire");
        var enemy2 = Object("Enemy2");
        var x = enemy2.transform.position.x;
        Run("wait 0.5");
        Assert.Equal(x, enemy2.transform.position.x);
        Assert.Equal(0.2f, enemy2.GetComponent<Animation>()["mp40WalkWithGun"].speed);
        // Clearing capsulecollider by hand should turn off Enemy2's collider within one short
        // wait.
        Gun.capsulecollider = false;
        Run("wait 0.02");
        Assert.False(enemy2.GetComponent<CapsuleCollider>().enabled);
    }

    // Job 20
    [Fact]
    public void DeadEnemyIsReplacedByADeadBody()
    {
        StartLevel();
        Kill("Enemy1");
        Run("wait 0.05");
        Assert.Null(Enemy1);
        Assert.Equal(1, GameController.enemyDown);
        Assert.Contains(Object("DeadBody(Clone)").GetComponent<Animation>().playing, new[] { "Death1", "Death2" });
        // Enemy2 is still alive, so killing Enemy1 alone does not complete the mission.
        Assert.False(GameController.isMissionComplete);
    }

    // Job 21
    [Fact]
    public void EnemyInTheFailZoneEndsTheLevel()
    {
        StartLevel(6, 5);
        Run("wait 8");
        Assert.True(Triggerlevelfail.blastactive);
        // After 8 s on map 6 level 5 the blast is armed but the game is not over yet; the failed
        // screen comes within 4 s more.
        Assert.False(GameController.isGameOver);
        Run("wait 4");
        Assert.True(GameController.isGameOver);
        Assert.True(Drawn("failed"));
    }

    [Fact]
    public void FailZoneIgnoresWhatIsNotAnEnemy()
    {
        StartLevel();
        // The player is not an enemy, so after it is moved to (12, 1, 27), five seconds should
        // pass with no blast and no game over.
        Object("Player").transform.position = new Vector3(12, 1, 27);
        Run("wait 5");
        Assert.False(GameController.isGameOver);
        Assert.False(Triggerlevelfail.blastactive);
    }

    // Job 22
    [Fact]
    public void EmptyHealthEndsOnlyHealthModeLevels()
    {
        StartLevel(4);
        ScoreManager.PlayerHealth = 0;
        Run("wait 0.1");
        // Map 4 does not end on empty health. Map 1, whose level starts with health 1, ends the
        // game as soon as health reaches 0.
        Assert.False(GameController.isGameOver);
        Run("gui restart");
        Load(0);
        StartLevel(1);
        Assert.Equal(1, ScoreManager.PlayerHealth);
        ScoreManager.PlayerHealth = 0;
        Run("wait 0.1");
        Assert.True(GameController.isGameOver);
        Assert.True(Drawn("failed"));
    }

    // Job 23
    [Fact]
    public void HealthBarTurnsRedAndEmpties()
    {
        StartLevel();
        var slider = Find<UnityEngine.UI.Slider>();
        // Each Damage call takes 10: eight calls give 100 − 80 = 20 with the fill still white, the
        // ninth turns it red, and the tenth empties it and logs that the game is over.
        for (int i = 0; i < 8; i++) Run("call HealthBar.Damage");
        Assert.Equal(20, slider.value);
        Assert.Equal(Color.white, Find<UnityEngine.UI.Image>().color);
        Run("call HealthBar.Damage");
        Assert.Equal(Color.red, Find<UnityEngine.UI.Image>().color);
        Run("call HealthBar.Damage");
        Assert.Equal(0, slider.value);
        Assert.Contains("Game is over", Log());
    }
}
