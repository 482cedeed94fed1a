// The battle: level set-up, driving, shooting, enemies, pass and fail, pause and the game-over
// screen, played through typed commands. In each level the spawn point is at (0, 0, -2), a wall
// at z 7 hides the enemies at z 14 from it, and the first enemy stands at x 0.
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
    static GameObject Tank => GameObject.FindGameObjectWithTag("Player");

    [Fact]
    public void ALevelOpensWithTheTankOnTheSpawnPointAndTheCameraFollowsIt()
    {
        Play.ToBattle();
        Play.Near(new Vector3(0, 0, -2), Tank.transform.position);
        Assert.True(Play.Shown("ForestTheme"));
        Assert.False(Play.Shown("DesertTheme"));
        Assert.True(Play.Shown("Level1"));
        Assert.Equal("1", Play.Text("EnemyCount"));
        Play.Near(Tank.transform.position + new Vector3(0, 25, -25), Camera.main.transform.position);
        Play.Type("axis Vertical -1", "wait 0.5");
        Play.Near(Tank.transform.position + new Vector3(0, 25, -25), Camera.main.transform.position);
    }

    [Fact]
    public void DesertLevelsOpenTheDesertSetThroughTheModulo()
    {
        Play.ToBattle(level: 2, theme: "Desert");
        Assert.True(Play.Shown("DesertTheme"));
        Assert.False(Play.Shown("ForestTheme"));
        Assert.True(Play.Shown("DesertLevels(Clone)"));
        Assert.True(Play.Shown("Level2"));
        Assert.False(Play.Shown("Level1"));
        Assert.Equal("2", Play.Text("EnemyCount"));
    }

    [Fact]
    public void TheStickDrivesTheTankAndTurnsItsBodyAndLettingGoStopsIt()
    {
        Play.ToBattle();
        Play.Type("axis Horizontal 1", "wait 1");
        Play.Near(new Vector3(10, 0, -2), Tank.transform.position);
        Assert.Equal(90, Play.Find("Body").transform.eulerAngles.y, 1);
        Play.Type("axis Horizontal 0", "axis Vertical -1", "wait 0.5");
        Assert.Equal(180, Play.Find("Body").transform.eulerAngles.y, 1);
        Play.Type("axis Vertical 0", "wait 0.1");
        Vector3 stopped = Tank.transform.position;
        Play.Type("wait 1");
        Play.Near(stopped, Tank.transform.position, 0.01f);
    }

    [Fact]
    public void ATapTurnsTheGunAndItsShellBouncesUntilItsWallCountIsSpent()
    {
        Play.ToBattle();
        Play.Tap(new Vector3(0.5f, 0, 4));
        Assert.Equal(4.76, Play.Find("Gun").transform.eulerAngles.y, 1);
        GameObject shell = Play.Find("Shell(Clone)");
        Assert.True(Play.Shown("MuzzleEffect(Clone)"));
        Play.Type("wait 0.6");
        Assert.False(Play.Shown("MuzzleEffect(Clone)"));
        Play.Type("wait 0.6");
        Assert.True(shell.transform.forward.z < 0);
        Play.Type("wait 1.3");
        Assert.True(shell.transform.forward.z > 0);
        Play.Type("wait 1.5");
        Assert.False(shell);
        Assert.False(Play.Shown("WallStrikeEffect(Clone)"));
    }

    [Fact]
    public void AShellThatHitsTheEnemyPassesTheLevelAndAnAdComesBeforeTheGameOverScreen()
    {
        Play.ToBattle();
        Play.Type("axis Horizontal 1", "wait 1.7");
        Play.Tap(Play.Find("Enemy").transform.position);
        Play.Type("wait 2.5", "axis Horizontal 0");
        Assert.False(Play.Shown("Enemy"));
        Assert.Equal("0", Play.Text("EnemyCount"));
        Assert.True(Play.Shown("TankExplodeEffect(Clone)"));
        string said = Play.Said("wait 2");
        Assert.Contains("Ad: interstitial shown", said);
        Assert.False(Play.Shown("GamePlay"));
        Assert.False(Play.Shown("TankExplodeEffect(Clone)"));
        Assert.True(Play.Shown("PassPanel"));
        Assert.Equal(100, PlayerPrefs.GetInt(Constants.COINS, 500));
        Play.Type("click Next", "wait 2.1");
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.CURRENTLEVEL, 0));
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.MAXUNLOCKEDLEVEL, 0));
        Assert.Equal("2", Play.Text("EnemyCount"));
    }

    [Fact]
    public void AHomingMissileChasesAnEnemyAndTheCounterDropsByOneAndOneWithNoEnemyFliesOn()
    {
        Play.ToBattle(tank: 2, level: 2);
        Play.Type("axis Horizontal 1", "wait 1.7");
        Play.Tap(Play.Find("Enemy").transform.position + new Vector3(3, 0, 0));
        Assert.True(Play.Shown("Missile(Clone)"));
        Play.Type("wait 1.5", "axis Horizontal 0");
        Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
        Assert.Equal("1", Play.Text("EnemyCount"));
        Assert.True(Play.Shown("GamePlay"));

        Play.ToBattle(tank: 2);
        Play.Type("axis Horizontal 1", "wait 1.7");
        Play.Tap(Play.Find("Enemy").transform.position);
        Play.Type("wait 1.5", "axis Horizontal 0");
        Assert.Equal("0", Play.Text("EnemyCount"));
        Assert.DoesNotContain("Exception", Play.Said("tap 400 300", "wait 0.5"));
        Assert.True(Play.Shown("Missile(Clone)"));
    }

    [Fact]
    public void ABombLobbedOverTheWallPassesTheLevelWithNoAdOfflineAndHomeGoesToTheMenu()
    {
        Play.ToBattle(tank: 3);
        Play.Type("network off");
        Play.Tap(Play.Find("Enemy").transform.position);
        Assert.True(Play.Shown("Bomb(Clone)"));
        Play.Type("wait 2.5");
        Assert.False(Play.Shown("Enemy"));
        string said = Play.Said("wait 2");
        Assert.DoesNotContain("Ad:", said);
        Assert.True(Play.Shown("PassPanel"));
        Play.Type("click Home", "wait 2.1");
        Assert.True(Play.Shown("Menu"));
        Assert.False(Play.Shown("GameOver"));
    }

    [Fact]
    public void ABombOnAWallLeavesAWallStrikeForTwoSeconds()
    {
        Play.ToBattle(tank: 3);
        Play.Tap(new Vector3(0, 2, 7));
        Play.Type("wait 2");
        Assert.False(Play.Shown("Bomb(Clone)"));
        Assert.True(Play.Shown("WallStrikeEffect(Clone)"));
        Play.Type("wait 2");
        Assert.False(Play.Shown("WallStrikeEffect(Clone)"));
    }

    [Fact]
    public void AnEnemyFiresOnlyOnceItSeesThePlayerAndItsShellFailsTheLevel()
    {
        Play.ToBattle();
        Play.Type("wait 1");
        Assert.Equal(180, Play.Find("EnemyGun").transform.eulerAngles.y, 1);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));
        Play.Type("axis Horizontal 1", "wait 1.5", "axis Horizontal 0", "wait 0.5");
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Bullet"));
        Play.Type("wait 3");
        Assert.Null(Tank);
        Assert.Equal(Constants.FAILED, PlayerPrefs.GetString(Constants.LEVELSTATUS, ""));
        Play.Type("wait 2");
        Assert.True(Play.Shown("FailPanel"));
        Assert.False(Play.Shown("Next"));
        Play.Type("click Replay", "wait 2.1");
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.CURRENTLEVEL, 0));
        Assert.Equal("1", Play.Text("EnemyCount"));
        Assert.NotNull(Tank);
    }

    [Fact]
    public void AnEnemyMissileChasesThePlayer()
    {
        Play.ToBattle(level: 2);
        Play.Type("axis Horizontal -1", "wait 0.8");
        GameObject missile = Play.Find("EnemyMissile(Clone)");
        float distance = Vector3.Distance(missile.transform.position, Tank.transform.position);
        Play.Type("wait 0.3");
        Assert.True(Vector3.Distance(missile.transform.position, Tank.transform.position) < distance - 2);
        Play.Type("wait 1");
        Assert.Null(Tank);
    }

    [Fact]
    public void BombersLobABombEveryShootDelay()
    {
        Play.ToBattle(level: 3);
        Play.Type("axis Vertical -1");
        Assert.Single(GameObject.FindGameObjectsWithTag("Bomb"));
        Play.Type("wait 2.8");
        Assert.Single(GameObject.FindGameObjectsWithTag("Bomb"));
        Play.Type("wait 0.3");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bomb").Length);
        Assert.NotNull(Tank);
    }

    [Fact]
    public void PauseStopsGameTimeAndResumeUndoesIt()
    {
        Play.ToBattle();
        Play.Type("axis Horizontal 1", "wait 0.5", "click Pause");
        Vector3 paused = Tank.transform.position;
        Play.Type("wait 1");
        Assert.Equal(0, Time.timeScale);
        Play.Near(paused, Tank.transform.position, 0.01f);
        Assert.False(Play.Shown("Controls"));
        Assert.True(Play.Shown("PauseScreen"));
        Play.Type("click Resume", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Play.Shown("Controls"));
        Assert.False(Play.Shown("PauseScreen"));
        Assert.True(Tank.transform.position.x > paused.x + 4);
    }

    [Fact]
    public void RestartRebuildsTheSameLevelAndHomeReturnsToTheMenu()
    {
        Play.ToBattle(level: 2);
        Play.Type("axis Horizontal 1", "wait 0.5", "axis Horizontal 0", "click Pause", "click Restart", "wait 2.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        Play.Near(new Vector3(0, 0, -2), Tank.transform.position);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Assert.Equal("2", Play.Text("EnemyCount"));
        Play.Type("click Pause", "click Home", "wait 2.1");
        Assert.True(Play.Shown("Menu"));
        Assert.False(Play.Shown("GamePlay"));
        Assert.Null(Tank);
    }

    [Fact]
    public void NextAfterForestLevelTwentyGoesToTheDesertAndStopsAtForty()
    {
        Play.ToBattle(tank: 3, level: 20);
        Play.BombAllEnemies();
        Play.Type("wait 2", "click Next", "wait 2.1");
        Assert.Equal(21, PlayerPrefs.GetInt(Constants.CURRENTLEVEL, 0));
        Assert.Equal(21, PlayerPrefs.GetInt(Constants.MAXUNLOCKEDLEVEL, 0));
        Assert.True(Play.Shown("DesertLevels(Clone)"));
        Assert.True(Play.Shown("Level1"));

        Play.ToBattle(tank: 3, level: 20, theme: "Desert");
        Play.BombAllEnemies();
        Play.Type("wait 2", "click Next", "wait 2.1");
        Assert.Equal(40, PlayerPrefs.GetInt(Constants.CURRENTLEVEL, 0));
        Assert.Equal(40, PlayerPrefs.GetInt(Constants.MAXUNLOCKEDLEVEL, 0));
        Assert.True(Play.Shown("Level20"));
    }
}
