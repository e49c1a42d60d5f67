/*
 * xUnit tests that start the game on the second level with Game.Level2 (or on the first with
 * Game.Begin), drive it with text commands such as clicks, pointer presses and drags, key presses
 * and waits, and then check on-screen text, which objects can be found, whether panels are open,
 * and save data. Save data is checked by building a new DiskData, which reads the save folder
 * again. The tests share static state such as GameController.Instance, DiskData.Instance and the
 * stub's object list, so the assembly attribute in Game.cs makes them run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Instantiate appends "(Clone)" to the name, so this counts spawned copies of an object named
    /// Shot; only root objects are counted, so a shot placed under a parent would not be counted.
    /// </summary>
    static int Shots()
    {
        return SceneManager.GetActiveScene().GetRootGameObjects().Count(g => g.name == "Shot(Clone)");
    }

    /// <summary>
    /// After 3.1 s the first wave has arrived; Hit(10) is more than the LIFE: 4 shown at the start,
    /// so the player is dead.
    /// </summary>
    static Player Dead()
    {
        Player player = Game.Level2("wait 3.1");
        player.Hit(10);
        return player;
    }

    [Fact]
    public void WavesComeThreeSecondsAfterTheStart()
    {
        // The checks at 2.9 s and 3.1 s bracket the moment the first wave appears. Only Wave1
        // appears then, not Wave2.
        Game.Level2("wait 2.9");
        Assert.Equal("SCORE: 0 LIFE: 4", Game.Text("Score") + " " + Game.Text("Life"));
        Assert.False(Game.Active("Wave1"));
        Game.Run("wait 0.2");
        Assert.True(Game.Active("Wave1"));
        Assert.False(Game.Active("Wave2"));
    }

    [Fact]
    public void TouchPadFliesTheShipInsideTheBoundaryWithTilt()
    {
        // Dragging 50 units up on the pad moves the ship up and tilts it past -90 on z. Two more
        // seconds push it to the y limit of 4. After the pad is released, the tilt returns to -90.
        Rigidbody ship = Game.Level2("down TouchPad 0 0", "drag TouchPad 0 50", "wait 0.3").GetComponent<Rigidbody>();
        Assert.True(ship.position.y > 0.5f && ship.rotation.eulerAngles.z < -90);
        Game.Run("wait 2", "up TouchPad", "wait 0.2");
        Assert.Equal(4, ship.position.y, 3);
        Assert.Equal(-90, ship.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void FireZoneAndSpaceFireAtTheWeaponRate()
    {
        // The range 4 to 5 lets one second of holding fire give either count, depending on where
        // shots fall against the frame times.
        Game.Level2("down FireZone 0 0", "wait 1", "up FireZone");
        int shots = Shots();
        Assert.InRange(shots, 4, 5);
        // After the 0.5 s pause, a single Space press must add exactly one shot.
        Game.Run("wait 0.5", "key Space", "wait 0.02");
        Assert.Equal(shots + 1, Shots());
    }

    [Fact]
    public void WeaponsSpendMunitionAndFallBackToTheFirst()
    {
        Player player = Game.Level2("click Weapon2", "wait 0.02");
        Assert.Equal(Color.red, GameObject.Find("Weapon2Text").GetComponent<Text>().color);
        // Five shots 1.1 s apart empty weapon 2, so it shows 0 and its button is disabled. Weapon
        // 0 shows ∞.
        for (int k = 0; k < 5; k++)
        {
            Game.Run("key Space", "wait 1.1");
        }
        Assert.Equal("0 ∞", Game.Text("Munition2") + " " + Game.Text("Munition0"));
        Assert.False(GameObject.Find("Weapon2").GetComponent<Button>().interactable);
        // Choosing an empty weapon leaves the current weapon at index 0.
        player.ChangeWeapon(2);
        Assert.Equal(0, player.currentWeapondIndex);
        // Adding 2000 still shows 999, so the count or its text stops at 999.
        player.IncrementWeaponMunition(1, 2000);
        Game.Run("wait 0.02");
        Assert.Equal("999", Game.Text("Munition1"));
    }

    [Fact]
    public void MissileDestroysEveryRockInItsRadius()
    {
        // One missile fired once the first wave is in gives 30 points and removes Rock2 along with
        // the other rocks near it.
        Game.Level2("click Weapon2", "wait 3.5", "key Space", "wait 2");
        Assert.Equal("SCORE: 30", Game.Text("Score"));
        Assert.False(Game.Active("Rock2"));
    }

    [Fact]
    public void StarMeteorGivesOneStarOnce()
    {
        Player player = Game.Level2("down FireZone 0 0", "wait 8", "up FireZone");
        Assert.Equal("SCORE: 30", Game.Text("Score"));
        // The star from the meteor must not come back after an ad restart. The star count stays at
        // 1 while Wave2 still arrives.
        player.Hit(10);
        Game.Run("click AdRestart", "wait 3.1");
        Assert.True(Game.Active("Wave2"));
        Assert.False(Game.Active("Star1"));
        Assert.Equal(1, GameController.Instance.stars);
    }

    [Fact]
    public void HitsLowerTheShieldUntilTheShipDies()
    {
        // The hit taken by 7.5 s leaves LIFE: 3. A second hit right after it has no effect. One
        // second later, Hit(3) takes the last 3 and kills the ship.
        Player player = Game.Level2("wait 7.5");
        Assert.Equal("LIFE: 3", Game.Text("Life"));
        player.Hit(3);
        Assert.Equal("LIFE: 3", Game.Text("Life"));
        Game.Run("wait 1");
        player.Hit(3);
        Assert.False(Game.Active("Player"));
        Assert.True(Game.Open("DeadPanel") && Game.Active("DiamondRestart"));
    }

    [Fact]
    public void RestartGoesBackToTheCheckPoint()
    {
        // One shot of weapon 1 takes its munition from 30 to 29. Restarting then restores the
        // score, the munition and the wave from the checkpoint, which is the state at Wave5 with
        // score 30, not the state at the moment of death.
        Player player = Game.Level2("down FireZone 0 0", "wait 8", "up FireZone", "wait 8.5", "click Weapon1", "key Space", "wait 2");
        Assert.Equal("SCORE: 50 29", Game.Text("Score") + " " + Game.Text("Munition1"));
        player.Hit(10);
        Game.Run("click AdRestart", "wait 0.1");
        Assert.Equal("SCORE: 30 30", Game.Text("Score") + " " + Game.Text("Munition1"));
        Assert.True(Game.Active("Wave5"));
        Assert.False(Game.Active("Wave1"));
    }

    [Fact]
    public void DiamondRestartSpendsOneDiamond()
    {
        Dead();
        Game.Run("click DiamondRestart");
        Assert.False(Game.Open("DeadPanel"));
        Assert.Equal("LIFE: 4", Game.Text("Life"));
        // A new DiskData reads the save again, so the spent diamond (10 down to 9) must already be
        // written to disk.
        new DiskData();
        Assert.Equal(9, DiskData.Instance.Diamantes);
    }

    [Fact]
    public void AdRestartAfterTheWholeAd()
    {
        Dead();
        Game.Run("click AdRestart", "wait 0.02");
        Assert.True(Game.Active("Player"));
        Assert.Equal(1, SpAnalytic.GameSession._adsRestart);
        Assert.Equal(10, DiskData.Instance.Diamantes);
    }

    [Fact]
    public void RestartAndFinishActOnlyOnce()
    {
        Dead();
        GameController game = GameController.Instance;
        // Finishing while dead does not advance the level. The second RestartGame call does
        // nothing, so the 100 points stay. Of the two FinishGame calls, only one moves the level
        // from 1 to 2.
        game.FinishGame();
        Assert.Equal(1, DiskData.Instance.CurrentLevel);
        game.RestartGame();
        game.IncreaseScore(100);
        game.RestartGame();
        Assert.Equal("SCORE: 100", Game.Text("Score"));
        game.FinishGame();
        game.FinishGame();
        Assert.Equal(1, game.stars);
        Assert.Equal(2, DiskData.Instance.CurrentLevel);
    }

    [Fact]
    public void NoDiamondRestartWithoutDiamonds()
    {
        Player player = Game.Level2("wait 3.1");
        // Ten calls spend every diamond. After that the DiamondRestart button is hidden, and
        // calling RestartByDiamonts directly leaves the dead panel open.
        for (int k = 0; k < 10; k++)
        {
            DiskData.Instance.DisminuirDiamantes();
        }
        player.Hit(10);
        Assert.False(Game.Active("DiamondRestart"));
        GameController.Instance.RestartByDiamonts();
        Assert.True(Game.Open("DeadPanel"));
    }

    [Fact]
    public void FinishShowsTheStarsOneASecondAndSaves()
    {
        Player player = Game.Level2("down FireZone 0 0", "wait 8", "up FireZone", "down TouchPad 0 0", "drag TouchPad 0 50", "wait 1.5", "up TouchPad");
        // The 70 added points and the earlier play earn two stars. These appear one per second and
        // are saved as the level's stars.
        GameController.Instance.IncreaseScore(70);
        Game.Run("wait 17.5");
        Assert.True(Game.Open("FinishPanel"));
        Assert.True(GameObject.Find("FinishStar0").GetComponent<Image>().enabled);
        Assert.False(GameObject.Find("FinishStar1").GetComponent<Image>().enabled);
        Game.Run("wait 2");
        Assert.True(GameObject.Find("FinishStar1").GetComponent<Image>().enabled);
        Assert.Equal(16.27f, player.transform.position.x, 2);
        new DiskData();
        Assert.Equal(2, DiskData.Instance.levels[1].stars);
    }

    [Fact]
    public void BackToMenuSendsTheSession()
    {
        Dead();
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // The Analytics stub prints through Debug.Log, so the session event is read from captured
        // console output.
        Console.SetOut(output);
        Game.Run("click DeadMenu", "wait 0.02");
        Console.SetOut(console);
        Assert.Contains("Analytics PartidaSession: muertes=1, adsRestart=0, diamontRestart=0", output.ToString());
        Assert.True(Game.Open("MainMenu"));
    }

    [Fact]
    public void TutorialFreezesTimeUntilTheNextPromptIsAsked()
    {
        Game.Begin();
        // Level 1 has no FinishLevel call before it, so the tutorial plays. While each prompt is
        // shown, a 1 s wait does not advance Time.time. Clicking its OK button and waiting brings
        // up the next prompt, and after the fourth the time scale is back to 1.
        Game.Run("click Play", "click NextLevel", "wait 5.1");
        string[] waits = { "3.1", "5.1", "5.1" };
        for (int k = 1; k <= 3; k++)
        {
            float frozen = Time.time;
            Game.Run("wait 1");
            Assert.Equal(frozen, Time.time);
            Game.Run("click TutoOk" + k, "wait " + waits[k - 1]);
            Assert.False(Game.Active("Tuto" + k));
            Assert.True(Game.Active("Tuto" + (k + 1)));
        }
        Game.Run("click TutoOk4");
        Assert.False(Game.Active("Tuto4"));
        Assert.Equal(1, Time.timeScale);
    }
}
