/*
 * Checks the fight scenes end to end: when each side's picks appear, when the control pad follows,
 * and how team health, the result panels, the stage unlock and the pause menu behave. Each test
 * first stores the picks and stage in PlayerPrefs, then loads the scene, then drives it through
 * Program commands. Pairs of waits bracket a moment, with the object absent after the first wait
 * and present after the second. Fight, Find, Hit and Do come from GameTest, which starts each test
 * in the menu with the prefs cleared.
 */
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
    [Fact]
    public void OneOnOneSpawnsBothPicksThenControls()
    {
        // Pick 2 fills every player-side key and pick 3 every opponent key. The waits add up as
        // follows: spawns are absent at 0.2 s and present at 0.3 s, and the pad is absent at 2.7 s
        // and present at 2.8 s.
        Fight("Fight1v1", pla1: 2, pla2: 3);
        Do("wait 0.2");
        Assert.Null(Find("Hann(Clone)"));
        Do("wait 0.1");
        Assert.NotNull(Find("Hann(Clone)"));
        Assert.NotNull(Find("KaguyEn(Clone)"));
        Do("wait 2.4");
        Assert.Null(Find("HanControll(Clone)"));
        Do("wait 0.1");
        Assert.NotNull(Find("HanControll(Clone)"));
        // Engine.Errors must still be zero, so nothing went wrong during the whole timeline.
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void TwoOnTwoSpawnsFourPicks()
    {
        // Each key gets a different pick, so every slot can be told apart by its clone's name. The
        // keys are written before Engine.Load, in the same order Fight uses.
        PlayerPrefs.SetInt("pla1", 1);
        PlayerPrefs.SetInt("pla11", 2);
        PlayerPrefs.SetInt("pla2", 3);
        PlayerPrefs.SetInt("pla22", 4);
        Engine.Load("Fight2v2");
        Do("wait 0.3");
        foreach (string name in new[] { "Fu(Clone)", "HannPl(Clone)", "KaguyEn(Clone)", "SongukuEne(Clone)" }) Assert.NotNull(Find(name));
        Do("wait 2.5");
        Assert.NotNull(Find("FuuControll(Clone)"));
    }

    [Fact]
    public void ThreeOnThreeSpawnsSixPicks()
    {
        // pla3 and pla2 share pick 5 but sit on opposite sides, so they must produce two different
        // clones.
        PlayerPrefs.SetInt("pla1", 7);
        PlayerPrefs.SetInt("pla11", 3);
        PlayerPrefs.SetInt("pla3", 5);
        PlayerPrefs.SetInt("pla2", 5);
        PlayerPrefs.SetInt("pla22", 1);
        PlayerPrefs.SetInt("pla32", 2);
        Engine.Load("Fight3v3");
        Do("wait 0.3");
        foreach (string name in new[] { "Utaka(Clone)", "IsoBPl(Clone)", "MatatabiiPl(Clone)", "UtakaEn(Clone)", "FuEne(Clone)", "HanE(Clone)" }) Assert.NotNull(Find(name));
        Do("wait 2.5");
        Assert.NotNull(Find("UtakataControll(Clone)"));
    }

    [Fact]
    public void AdventureFightSpawnsInTurnAndAWinUnlocksTheNextStage()
    {
        // A tiepp of 2 makes the stage-2 card pressable. Adva, con1 and Adv2 then store stage 2
        // and open Adventure.
        PlayerPrefs.SetInt("tiepp", 2);
        Do("Adva", "con1", "Adv2");
        Assert.NotNull(Find("Fu(Clone)"));
        Assert.Equal("Stage2", Object.FindObjectOfType<chonDich>().im.sprite.name);
        Do("wait 2.5");
        Assert.NotNull(Find("FuuControll(Clone)"));
        // After 2.5 + 27.3 = 29.8 s the next opponent is still absent, and it must appear by 30.0
        // s.
        Do("wait 27.3");
        Assert.Null(Find("HanE(Clone)"));
        Do("wait 0.2");
        Assert.NotNull(Find("HanE(Clone)"));
        Do("cRight", "cThoi");
        // Casts all three skills once a second for at most 40 rounds, stopping as soon as the
        // opponent's health is no longer above zero.
        for (int i = 0; i < 40 && HealthEne.Mau > 0; i++) Do("fSkill1", "gSkill2", "hSkill3", "wait 1");
        Do("wait 1.1");
        Assert.True(Object.FindObjectOfType<ResultStage>().win.activeSelf);
        // Winning stage 2 raises tiepp from 2 to 3.
        Assert.Equal(3, PlayerPrefs.GetInt("tiepp"));
    }

    [Fact]
    public void BossFightSpawnsTheStagesEnemiesAtOnce()
    {
        // sprit 1 must bring in both opponents at the same moment, within 0.02 s of loading.
        Fight("Boss", sprit: 1);
        Do("wait 0.02");
        Assert.NotNull(Find("Fu(Clone)"));
        Assert.NotNull(Find("FuEne(Clone)"));
        Assert.NotNull(Find("KaguyEn(Clone)"));
        Assert.Equal("Stage1", Object.FindObjectOfType<chonBoss>().im.sprite.name);
        Do("wait 2.5");
        Assert.NotNull(Find("FuuControll(Clone)"));
        // Emptying the player's health must show the lose panel within 1.1 s.
        HealthPla.Mau = 0;
        Do("wait 1.1");
        Assert.True(Object.FindObjectOfType<ResultMenuFight>().lose.activeSelf);
    }

    [Fact]
    public void BossStageWithNoCaseSpawnsNoEnemyButStarts()
    {
        // With sprit 32 no object tagged "ene" may exist after 3 s. The player and the pad must
        // still appear.
        Fight("Boss", sprit: 32);
        Do("wait 3");
        Assert.Null(GameObject.FindGameObjectWithTag("ene"));
        Assert.NotNull(Find("Fu(Clone)"));
        Assert.NotNull(Find("FuuControll(Clone)"));
    }

    [Fact]
    public void TeamHealthIsFullWhenAFightStarts()
    {
        // Both healths are zeroed before loading, so the full values seen afterwards prove the
        // scene resets them itself.
        HealthPla.Mau = 0;
        HealthEne.Mau = 0;
        Fight("Fight1v1");
        Do("wait 0.02");
        Assert.Equal(Scenes.TeamHealth, HealthPla.Mau);
        Assert.Equal(Scenes.TeamHealth, HealthEne.Mau);
        Do("wait 0.5");
        // A "bay" hitbox on the opponent must take health off its team.
        Hit(Find("FuEne(Clone)"), "bay");
        Assert.True(HealthEne.Mau < Scenes.TeamHealth);
    }

    [Theory]
    [InlineData(0f, 5f, "win")]
    [InlineData(5f, 0f, "lose")]
    [InlineData(0f, 0f, "draw")]
    public void ResultPanelFollowsBothHealthsAndTheExitComesLater(float ene, float pla, string shown)
    {
        // Each row gives the two healths and the single panel expected. The panel must be hidden
        // 0.98 s after the healths are set and shown at 1.02 s. The exit button must be hidden at
        // 2.92 s and shown at 3.02 s.
        Fight("Boss");
        Do("wait 0.5");
        HealthEne.Mau = ene;
        HealthPla.Mau = pla;
        Do("wait 0.98");
        ResultMenuFight result = Object.FindObjectOfType<ResultMenuFight>();
        Assert.False(result.win.activeSelf || result.lose.activeSelf || result.draw.activeSelf);
        Do("wait 0.04");
        // Comparing the panels as three booleans also proves that the other two panels stay
        // hidden.
        Assert.Equal(new[] { shown == "win", shown == "lose", shown == "draw" }, new[] { result.win.activeSelf, result.lose.activeSelf, result.draw.activeSelf });
        Do("wait 1.9");
        Assert.False(result.thoat.activeSelf);
        Do("wait 0.1");
        Assert.True(result.thoat.activeSelf);
    }

    [Fact]
    public void AStageWinRaisesTheUnlockButNeverLowersIt()
    {
        // Starting from 10, a win on stage 1 must leave tiepp at 10 and a win on stage 10 must
        // raise it to 11.
        PlayerPrefs.SetInt("tiepp", 10);
        foreach (int stage in new[] { 1, 10 })
        {
            Engine.Load("Menu");
            Do("Adva", "con1", "Adv" + stage, "wait 0.5");
            HealthEne.Mau = 0;
            Do("wait 1.1");
            Assert.Equal(stage == 1 ? 10 : 11, PlayerPrefs.GetInt("tiepp"));
        }
        // With tiepp at 11, card index 10 must show in both stage lists. In the boss list, card
        // index 11 must stay hidden.
        Do("Ve", "Adva");
        Assert.True(Object.FindObjectOfType<TienStage>().but[10].activeSelf);
        Engine.Load("Menu");
        Do("Tet");
        Assert.True(Object.FindObjectOfType<TienLennn>().but[10].activeSelf);
        Assert.False(Object.FindObjectOfType<TienLennn>().but[11].activeSelf);
    }

    [Fact]
    public void PauseMenuSoundAndLeaving()
    {
        // AudiOff in the first fight sets the volume to 0. The scene is then reloaded to check the
        // sound buttons on a fresh pause menu.
        Fight("Boss");
        Do("wait 0.1", "AudiOff");
        Assert.Equal(0f, AudioListener.volume);
        Fight("Boss");
        Do("wait 0.02");
        Paume pause = Object.FindObjectOfType<Paume>();
        Assert.True(pause.nu1.activeSelf);
        Assert.False(pause.nut2.activeSelf);
        // AudiON brings the volume back to 1, and Dung opens the pause panel and freezes time.
        Do("AudiON", "Dung");
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(pause.pauMe.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Do("Tieppp");
        Assert.False(pause.pauMe.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // Leaving from the pause panel must reach the menu with time running again.
        Do("Dung", "Ve");
        Assert.Equal("Menu", Engine.Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PauseHoldsBackSpawnsAndHidesThePadUntilResumed()
    {
        Fight("Fight1v1");
        // While paused, 3 s of waits must spawn nothing. After Tieppp, 3 more seconds must bring
        // the player in.
        Do("Dung", "wait 3");
        Assert.Null(Find("Fu(Clone)"));
        Do("Tieppp", "wait 3");
        Assert.NotNull(Find("Fu(Clone)"));
        GameObject pad = Object.FindObjectOfType<FuuControll>().Chan;
        Assert.True(pad.activeSelf);
        Do("Dung");
        Assert.False(pad.activeSelf);
        // Pressing a hidden pad button only writes the "is hidden" line to the output.
        Do("cLeft");
        Assert.Contains("the cLeft button is hidden", lines);
        Do("Tieppp");
        Assert.True(pad.activeSelf);
    }
}
