/*
 * Tests the main menu end to end, with no global state carried between tests: each one calls
 * Game.Begin to start fresh, drives input through Game.Run scripts of clicks, key presses and
 * waits, then queries the scene with Game.Open, Game.Text and Game.Active. Save-file tests write
 * through DiskData.SaveToDisk, then construct a new DiskData and read DiskData.Instance. They
 * therefore expect the constructor to reload the saved file into the instance.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuOpensWithDiamondsAndSavedSettings()
    {
        Game.Begin();
        DiskData.Instance.musicActive = false;
        DiskData.Instance.SaveToDisk();
        // Constructing a new DiskData reloads the save before Program.Start builds the menu, so
        // the labels must come from the file.
        new DiskData();
        Program.Start();
        Assert.True(Game.Open("MainMenu"));
        // A fresh save starts with 10 diamonds.
        Assert.Equal("10", Game.Text("Diamonds"));
        Assert.Equal("Deactivated", Game.Text("MusicConfig"));
        Assert.Equal("Activated", Game.Text("SoundConfig"));
    }

    [Fact]
    public void EscapeStepsBackAndAsksBeforeQuitting()
    {
        Game.Begin();
        // Escape from the level list returns to the menu; the 0.02 second wait lets that step
        // finish before Options is clicked.
        Game.Run("click Play", "key Escape", "wait 0.02", "click Options");
        Assert.True(Game.Open("MainMenu") && Game.Open("Settings"));
        Assert.False(Game.Open("Niveles"));
        // The first Escape closes Settings and the second, with nothing left to close, opens the
        // quit confirmation.
        Game.Run("key Escape", "wait 0.02", "key Escape", "wait 0.02");
        Assert.False(Game.Open("Settings"));
        Assert.Equal("Sure you want to quit?", Game.Text("PopText"));
        Game.Run("click PopCancel");
        Assert.False(Game.Open("PopInfo"));
        Game.Run("key Escape", "wait 0.02", "click PopAccept");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void PopupWithOneButton()
    {
        Game.Begin();
        bool done = false;
        // MostrarSolo shows only the OK button, and its callback runs when that button is clicked.
        PopInfo.MostrarSolo("Shop", "Thanks", () => done = true);
        Assert.False(Game.Active("PopAccept"));
        Game.Run("click PopOk");
        Assert.True(done);
        Assert.False(Game.Open("PopInfo"));
    }

    [Fact]
    public void MusicAndSoundToggleMixerLabelsAndSave()
    {
        Game.Begin();
        Game.Run("click Options", "click Music", "click Sound");
        float volume;
        ManagerHook.Instance.masterMixer.GetFloat("MusicVol", out volume);
        // Turning music off drives the MusicVol mixer parameter to -80.
        Assert.Equal(-80, volume);
        Assert.Equal("Deactivated", Game.Text("SoundConfig"));
        Assert.Equal(Color.red, GameObject.Find("MusicConfig").GetComponent<Text>().color);
        new DiskData();
        Assert.False(DiskData.Instance.musicActive || DiskData.Instance.soundActive);
    }

    [Fact]
    public void FirstStartWritesDefaultsAndShopDiamondsAreSaved()
    {
        Game.Begin();
        Assert.True(File.Exists(Application.persistentDataPath + "/SpaceImpact.sav"));
        // Adding 5 to the default 10 gives the expected 15.
        DiskData.Instance.IncrementShopDiamond(5);
        ManagerHook.Instance.RefreshDiamondInfo();
        Assert.Equal("15", Game.Text("Diamonds"));
        new DiskData();
        Assert.Equal(15, DiskData.Instance.Diamantes);
        Assert.True(DiskData.Instance.musicActive && DiskData.Instance.soundActive);
    }

    [Fact]
    public void SaveFromAnotherDeviceKeepsLevelsAndSettingsButNoDiamonds()
    {
        Game.Begin();
        DiskData.Instance.FinishLevel(1, 40, 2);
        // The test expects the level to keep its first score of 40 after this second finish with
        // 90, as a single entry.
        DiskData.Instance.FinishLevel(1, 90, 3);
        DiskData.Instance.musicActive = false;
        DiskData.Instance.SaveToDisk();
        // Changing the device identifier makes the reload drop diamonds while keeping levels and
        // settings.
        SystemInfo.deviceUniqueIdentifier = "another device";
        new DiskData();
        Assert.Equal(0, DiskData.Instance.Diamantes);
        Assert.Equal(40, Assert.Single(DiskData.Instance.levels).score);
        Assert.False(DiskData.Instance.musicActive);
    }

    [Fact]
    public void TravelListShowsNewestFirst()
    {
        Game.Begin();
        DiskData.Instance.FinishLevel(1, 40, 2);
        DiskData.Instance.FinishLevel(2, 70, 3);
        // Opening the list again after leaving it rebuilds the rows from the two finished levels.
        Game.Run("click Play", "key Escape", "wait 0.02", "click Play");
        Transform rows = GameObject.Find("Registros").transform;
        Assert.Equal(2, rows.childCount);
        TravelSok newest = rows.GetChild(0).GetComponent<TravelSok>();
        Assert.Equal("2 70", newest.levelText.text + " " + newest.scoreText.text);
        // The third star shows for the 3-star level 2 but not for the 2-star level 1.
        Assert.True(newest.stars[2].enabled);
        Assert.False(rows.GetChild(1).GetComponent<TravelSok>().stars[2].enabled);
        Assert.Equal("Galaxy travel", Game.Text("GalaxyTravel"));
        Assert.False(GameObject.Find("NextLevel").GetComponent<Button>().interactable);
    }

    [Fact]
    public void NextLevelStopsMusicAndLoadsItsScene()
    {
        Game.Begin();
        Game.Run("click Play");
        Assert.Equal("Fly in next galaxy", Game.Text("NextLevelText"));
        AudioSource music = GameObject.Find("MusicBg").GetComponent<AudioSource>();
        CanvasGroup loading = GameObject.Find("Loading").GetComponent<CanvasGroup>();
        Game.Run("click NextLevel");
        Assert.False(music.isPlaying);
        // Full alpha means the loading overlay is visible while level 1 loads.
        Assert.Equal(1, loading.alpha);
        Assert.Equal(1, GameController.Instance.level);
    }
}
