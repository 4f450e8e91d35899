/*
 * Checks the menu scenes: where each button leads, what each picker writes to PlayerPrefs, which
 * stage cards the tiepp value unlocks, and the back key, banner, tap and share extras. Results are
 * read from Engine.Scene, PlayerPrefs, Application.opened and Application.quit, and from the lines
 * the engine writes to the output. Because a button leaves the menu, the menu is reloaded before
 * the next button is tried.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuLoadsOpensQuitsAndErases()
    {
        Do("Adva");
        Assert.Equal("Stages", Engine.Scene);
        Engine.Load("Menu");
        Do("Fightt");
        Assert.Equal("Modes", Engine.Scene);
        Engine.Load("Menu");
        Do("Tet");
        Assert.Equal("Bosses", Engine.Scene);
        Engine.Load("Menu");
        // More and Ratee together must open two addresses. The second must contain "details?id=".
        Do("More", "Ratee");
        Assert.Equal(2, Application.opened.Count);
        Assert.Contains("details?id=", Application.opened[1]);
        PlayerPrefs.SetInt("tiepp", 5);
        // Dele must remove tiepp, so only the first stage card shows afterwards.
        Do("Dele", "Adva");
        Assert.False(PlayerPrefs.HasKey("tiepp"));
        Assert.True(Object.FindObjectOfType<TienStage>().but[0].activeSelf);
        Assert.False(Object.FindObjectOfType<TienStage>().but[1].activeSelf);
        Engine.Load("Menu");
        Do("Quitt");
        Assert.True(Application.quit);
    }

    [Fact]
    public void ModeMenuLoadsEachMode()
    {
        string[] expected = { "Pick1v1", "Pick2v2", "Pick3v3", "Menu" };
        // Buttons and expected scenes are paired by index.
        string[] buttons = { "VS1", "VS2", "VS3", "VEE" };
        for (int i = 0; i < 4; i++)
        {
            Engine.Load("Modes");
            Do(buttons[i]);
            Assert.Equal(expected[i], Engine.Scene);
        }
    }

    [Fact]
    public void PickersClearTheirKeyOnStartAndStoreTheirNumber()
    {
        string[] pickers = { "chosePla1", "chose2Pla11", "chosePla3", "chose2Pla2", "chose2Pla22", "chosePla32" };
        string[] keys = { "pla1", "pla11", "pla3", "pla2", "pla22", "pla32" };
        // Every key is first set to 9. Opening the pick screen must clear each key to 0.
        foreach (string key in keys) PlayerPrefs.SetInt(key, 9);
        Do("Fightt", "VS3");
        for (int i = 0; i < 6; i++)
        {
            Assert.Equal(0, PlayerPrefs.GetInt(keys[i]));
            // Each picker gets its own number from 30 up. For example, "chosePla1.con30" must
            // store 30 under pla1.
            Do(pickers[i] + ".con" + (i + 30));
            Assert.Equal(i + 30, PlayerPrefs.GetInt(keys[i]));
        }
        Do("VS1");
        Assert.Equal("Fight3v3", Engine.Scene);
    }

    [Fact]
    public void AdventureStageListShowsUnlockedCardsAndStoresTheStage()
    {
        // A tiepp of 3 must show cards 0 to 2 and hide card 3. The stage stays 0 because the prefs
        // were cleared.
        PlayerPrefs.SetInt("tiepp", 3);
        Do("Adva");
        Assert.True(Object.FindObjectOfType<TienStage>().but[2].activeSelf);
        Assert.False(Object.FindObjectOfType<TienStage>().but[3].activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("stage"));
        // Pressing a hidden card only writes a line and must leave the scene unchanged.
        Do("Adv4");
        Assert.Contains("the Adv4 button is hidden", lines);
        Assert.Equal("Stages", Engine.Scene);
        Do("con1", "Adv2");
        Assert.Equal(2, PlayerPrefs.GetInt("stage"));
        Assert.Equal("Adventure", Engine.Scene);
        Engine.Load("Stages");
        Do("Vee");
        Assert.Equal("Menu", Engine.Scene);
    }

    [Fact]
    public void BossStageListShowsUnlockedCardsAndStoresTheStage()
    {
        // A tiepp of 2 in the boss list shows cards 0 and 1. Adv2 there must store sprit 2 and
        // open Boss.
        PlayerPrefs.SetInt("tiepp", 2);
        Do("Tet");
        Assert.True(Object.FindObjectOfType<TienLennn>().but[1].activeSelf);
        Assert.False(Object.FindObjectOfType<TienLennn>().but[2].activeSelf);
        Do("con1", "Adv2");
        Assert.Equal(2, PlayerPrefs.GetInt("sprit"));
        Assert.Equal("Boss", Engine.Scene);
        Engine.Load("Bosses");
        Do("Vee");
        Assert.Equal("Menu", Engine.Scene);
    }

    [Fact]
    public void BackKeyQuits()
    {
        Do("wait 0.1");
        Assert.False(Application.quit);
        // Escape quits, while a plain wait does not.
        Do("key Escape");
        Assert.True(Application.quit);
    }

    [Fact]
    public void MenuExtras()
    {
        // The marker and the bottom banner must stay off at 0.5 s and be on by 1.5 s.
        Do("wait 0.5");
        GameObject marker = Object.FindObjectOfType<GameMana>().dem;
        Assert.Equal(16f / 9f, Camera.main.aspect, 3);
        Assert.False(marker.activeSelf);
        Assert.DoesNotContain(lines, l => l.StartsWith("banner"));
        Do("wait 1");
        Assert.True(marker.activeSelf);
        Assert.Contains(lines, l => l.StartsWith("banner") && l.EndsWith("requested at Bottom"));
        // "an" must hide the banner and the marker, and the marker must stay off afterwards.
        Do("wait 1", "an");
        Assert.Contains(lines, l => l.StartsWith("banner") && l.EndsWith("hidden"));
        Assert.False(marker.activeSelf);
        Do("wait 2");
        Assert.False(marker.activeSelf);
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name.StartsWith("Background"));
        // A tap at (10, 10) must miss but1, and a tap at (50, 50) must press it.
        Do("tap 10 10");
        Assert.DoesNotContain("but1", lines);
        Do("tap 50 50");
        Assert.Contains("but1", lines);
        Do("Sharre");
        Assert.Single(Application.opened);
    }

    [Fact]
    public void UnknownSceneAndCommandChangeNothing()
    {
        // Pointing ten1 at a scene that does not exist makes Adva count one error and stay in
        // Menu. "Nothing" and "wait x" each write one unknown-command line.
        Object.FindObjectOfType<Mainn>().ten1 = "Nowhere";
        Do("Adva", "Nothing", "wait x");
        Assert.Equal("Menu", Engine.Scene);
        Assert.Equal(1, Engine.Errors);
        Assert.Equal(2, lines.FindAll(l => l.StartsWith("unknown command")).Count);
    }
}
