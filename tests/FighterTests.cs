/*
 * Drives every fighter class through movement, jumping, attacks, skills and hits, and checks the
 * bots' facing and attack choice, minions, projectiles, the armoured skill, skill-button timing
 * and health drain. Theory rows name a class, and the test looks up that type by name so one body
 * covers every class. Private fields are read by reflection through Get. Hit drops a tagged hitbox
 * just left of its target, so knockback is expected to point right.
 */
using UnityEngine;
using Xunit;

public class FighterTests : GameTest
{
    [Theory]
    [InlineData(1, "Fu")]
    [InlineData(2, "Hann")]
    [InlineData(3, "Kaguy")]
    [InlineData(4, "KillBee")]
    [InlineData(5, "MadaraRi")]
    [InlineData(6, "Songuku")]
    [InlineData(7, "Utaka")]
    public void PlayerFighterFollowsTheOnScreenControlsAndTakesHits(int pick, string name)
    {
        // Waiting 3 s lets the pad appear before any button is pressed.
        Fight("Boss", pla1: pick);
        Do("wait 3");
        GameObject f = Find(name + "(Clone)");
        Rigidbody2D body = f.GetComponent<Rigidbody2D>();
        Component fighter = f.GetComponent(typeof(Fu).Assembly.GetType(name));
        float x = f.transform.position.x;
        Do("cRight", "wait 0.2");
        // Within 0.2 s, cRight must move the fighter more than one unit and give it a positive x
        // scale. cThoi must then stop horizontal motion at once.
        Assert.True(f.transform.position.x > x + 1 && f.transform.localScale.x > 0);
        Do("cThoi");
        Assert.Equal(0f, body.velocity.x);
        Do("cLeft", "wait 0.2", "cThoi");
        // Starting from beyond x + 1, cLeft must bring the fighter back below x + 1 and flip its
        // scale negative.
        Assert.True(f.transform.position.x < x + 1 && f.transform.localScale.x < 0);
        float y = f.transform.position.y;
        Do("dJumpp", "wait 0.2");
        Assert.True(f.transform.position.y > y + 1);
        // A second jump press while airborne must set doubleJump.
        Do("dJumpp");
        Assert.True((bool)Get(fighter, "doubleJump"));
        Do("wait 2", "eAttackkkk");
        Assert.True((bool)Get(fighter, "att"));
        // The fighter last faced left, so the attack lunge must have negative x velocity.
        Assert.True(body.velocity.x < 0);
        Do("fSkill1");
        // Casting skill 1 must reset t1 to under 0.1.
        Assert.True((float)Get(fighter, "t1") < 0.1f);
        Do("wait 3");
        Hit(f, "bay1");
        Assert.True((bool)Get(fighter, "hurt"));
        // The hitbox sits on the left, so the knockback goes right, and cThoi must not cancel it
        // while the fighter is hurt.
        Assert.True(body.velocity.x > 0);
        Do("cThoi");
        Assert.True(body.velocity.x > 0);
        Assert.True(HealthPla.Mau < Scenes.TeamHealth);
        Assert.Equal(0, Engine.Errors);
    }

    [Theory]
    [InlineData(1, "FuPla")]
    [InlineData(2, "HannPl")]
    [InlineData(3, "IsoBPl")]
    [InlineData(4, "MadaRiPla")]
    [InlineData(5, "MatatabiiPl")]
    [InlineData(6, "SonGukuPl")]
    [InlineData(7, "UtakaPl")]
    public void PlayerSideBotFacesAndAttacksTheOpponentAndTakesHits(int pick, string name)
    {
        PlayerPrefs.SetInt("pla1", 1);
        // The bot under test fills the second player slot. Both opponents are pick 1, so the
        // target is "FuEne(Clone)".
        PlayerPrefs.SetInt("pla11", pick);
        PlayerPrefs.SetInt("pla2", 1);
        PlayerPrefs.SetInt("pla22", 1);
        Engine.Load("Fight2v2");
        Do("wait 0.3");
        BotFacesAttacksAndIsHurt(Find(name + "(Clone)"), typeof(Fu).Assembly.GetType(name), "FuEne(Clone)", "bay1");
    }

    [Theory]
    [InlineData(1, "FuEne")]
    [InlineData(2, "HanE")]
    [InlineData(3, "KaguyEn")]
    [InlineData(4, "SongukuEne")]
    [InlineData(5, "UtakaEn")]
    public void OpponentFacesAndAttacksThePlayerAndTakesHits(int pick, string name)
    {
        Fight("Fight1v1", pla1: 1, pla2: pick);
        Do("wait 0.3");
        BotFacesAttacksAndIsHurt(Find(name + "(Clone)"), typeof(Fu).Assembly.GetType(name), "Fu(Clone)", "bay");
    }

    /// <summary>Puts the bot between its two sides facing away from its target; it must turn, then attack what stands in front.</summary>
    void BotFacesAttacksAndIsHurt(GameObject bot, System.Type type, string targetName, string hitTag)
    {
        GameObject target = Find(targetName);
        Component c = bot.GetComponent(type);
        float side = target.transform.position.x > 0 ? 1 : -1;
        bot.transform.position = new Vector3(0, -2.7f, 0);
        bot.transform.localScale = new Vector3(-side * 2.6f, 2.6f, 1);
        Do("wait 0.6");
        Assert.Equal((int)side, System.Math.Sign(bot.transform.localScale.x));
        Do("wait 3");
        // The target is put 1.5 units in front of wherever the bot now faces, so within 0.04 s
        // sightAtt must be set.
        target.transform.position = bot.transform.position + new Vector3(System.Math.Sign(bot.transform.localScale.x) * 1.5f, 0, 0);
        Do("wait 0.04");
        Assert.True((bool)Get(c, "sightAtt"));
        Hit(bot, hitTag);
        // A hit must set hurt and cancel any attack.
        Assert.True((bool)Get(c, "hurt"));
        Assert.False((bool)Get(c, "att"));
        // The bot's tag picks which team health to empty, so that after 1.2 s the bot is chet.
        if (bot.tag == "pla") HealthPla.Mau = 0;
        else HealthEne.Mau = 0;
        Do("wait 1.2");
        target.transform.position = bot.transform.position + new Vector3(System.Math.Sign(bot.transform.localScale.x) * 1.5f, 0, 0);
        Do("wait 0.04");
        // A dead bot with its target right in front still sees it but must not attack.
        Assert.True((bool)Get(c, "sightAtt") && (bool)Get(c, "chet"));
        Assert.False((bool)Get(c, "att"));
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void MinionsSpawnTurnToThePlayerTakeHitsAndGo()
    {
        // No minion exists at 2.9 s, and at least one exists by 3.1 s.
        Fight("Adventure");
        Do("wait 2.9");
        Assert.Empty(Object.FindObjectsOfType<Enemy>());
        Do("wait 0.2");
        Enemy minion = Object.FindObjectsOfType<Enemy>()[0];
        Transform player = Find("Fu(Clone)").transform;
        // A minion placed 3 units right of the player must turn left, toward it, within 0.6 s.
        minion.transform.position = player.position + new Vector3(3, 0, 0);
        Do("wait 0.6");
        Assert.True(minion.transform.localScale.x < 0);
        // Setting di must make the minion move left.
        minion.di = true;
        float x = minion.transform.position.x;
        Do("wait 0.2");
        Assert.True(minion.transform.position.x < x);
        // A "bay" hit must set die and launch the minion upward. After 7 s the minion must be
        // destroyed, which Unity's bool conversion reports as false.
        Hit(minion.gameObject, "bay");
        Assert.True(minion.die);
        Assert.True(minion.GetComponent<Rigidbody2D>().velocity.y > 0);
        Do("wait 7");
        Assert.False(minion);
    }

    [Fact]
    public void ShotsAndEffectsFlyAndSpawn()
    {
        Fight("Fight1v1", pla1: 1, pla2: 1);
        // After facing left, the fSkill1 shot must fly left and be flipped left.
        Do("wait 3", "cLeft", "cThoi", "fSkill1", "wait 0.3");
        Bay bay = Object.FindObjectOfType<Bay>();
        Assert.True(bay.GetComponent<Rigidbody2D>().velocity.x < 0 && bay.transform.localScale.x < 0);
        Fu fu = Object.FindObjectOfType<Fu>();
        // The skil2 prefab, spawned at (0, 3), must move right and downward on its first step.
        Chimm chimm = Object.Instantiate(fu.skil2, new Vector3(0, 3, 0), Quaternion.identity).GetComponent<Chimm>();
        Do("wait 0.04");
        Vector2 v = chimm.GetComponent<Rigidbody2D>().velocity;
        Assert.True(v.x > 0 && v.y < 0);
        PandaBo panda = Object.Instantiate(fu.bom, new Vector3(9, 0, 0), Quaternion.identity).GetComponent<PandaBo>();
        Do("wait 0.04");
        // The bom prefab spawned at x = 9 must stand at 8.4 after 0.04 s.
        Assert.Equal(8.4f, panda.transform.position.x);
        Do("wait 0.5");
        // After 0.5 s there must be seven Bay objects besides the one shot counted before. After
        // another 0.6 s the bomb must be gone.
        Assert.Equal(7, Object.FindObjectsOfType<Bay>().Length - 1);
        Do("wait 0.6");
        Assert.False(panda);
        // The Cat prefab of the third entry in selePla.pla must add exactly three Bay objects
        // between 0.9 s and 1.1 s.
        tetRa tet = Object.Instantiate(Object.FindObjectOfType<selePla>().pla[2].GetComponent<Kaguy>().Cat, new Vector3(), Quaternion.identity).GetComponent<tetRa>();
        Do("wait 0.9");
        int before = Object.FindObjectsOfType<Bay>().Length;
        Do("wait 0.2");
        Assert.Equal(before + 3, Object.FindObjectsOfType<Bay>().Length);
    }

    [Fact]
    public void FragmentsFlyFromTheirOwnersSide()
    {
        Fight("Fight1v1", pla1: 7);
        Do("wait 0.3", "wait 0.1");
        Utaka utaka = Object.FindObjectOfType<Utaka>();
        // A fragment spawned at the fighter's own position must take the Phai side and fly right.
        DanUta fragment = Object.Instantiate(utaka.No, utaka.transform.position, Quaternion.identity).GetComponent<DanUta>();
        Do("wait 0.1");
        Assert.True(fragment.Phai && fragment.GetComponent<Rigidbody2D>().velocity.x > 0);
    }

    [Theory]
    [InlineData("Boss", 6, "Songuku")]
    [InlineData("Boss", 7, "Utaka")]
    [InlineData("Fight2v2", 6, "SonGukuPl")]
    [InlineData("Fight2v2", 7, "UtakaPl")]
    [InlineData("Fight1v1", 4, "SongukuEne")]
    [InlineData("Fight1v1", 5, "UtakaEn")]
    public void ArmouredSkillOneShowsTheBombAnimationThenDropsTheBomb(string scene, int pick, string name)
    {
        // The same pick goes to both sides, and each row names the armoured class that this scene
        // creates for that pick.
        Fight(scene, pla1: pick, pla2: pick);
        Do("wait 1.3");
        Component fighter = Find(name + "(Clone)").GetComponent(typeof(Fu).Assembly.GetType(name));
        GameObject giap = (GameObject)Get(fighter, "Giap");
        giap.SetActive(true);
        // Skill3 runs before Skill1 with Giap active. Skill1 must then switch Giap's animator to
        // "boom", and a bom clone must exist 0.3 s later.
        fighter.GetType().GetMethod("Skill3").Invoke(fighter, null);
        fighter.GetType().GetMethod("Skill1").Invoke(fighter, null);
        Assert.Equal("boom", giap.GetComponent<Animator>().state);
        Do("wait 0.3");
        Assert.NotNull(Find("bom(Clone)"));
    }

    [Fact]
    public void SkillButtonShowsOnlyWhileItsTimerIsFullAndCastingHidesIt()
    {
        Fight("Boss");
        Do("wait 1");
        FuuControll pad = Object.FindObjectOfType<FuuControll>();
        // The pad does not exist yet at 1 s.
        Assert.Null(pad);
        Do("wait 2");
        pad = Object.FindObjectOfType<FuuControll>();
        Assert.True(pad.b1.activeSelf);
        // At 3 s only the first skill button is up.
        Assert.False(pad.b2.activeSelf || pad.b3.activeSelf);
        Do("fSkill1");
        Assert.False(pad.b1.activeSelf);
        // Pressing the now-hidden button only logs that it is hidden. The button must return
        // within 2 s.
        Do("fSkill1");
        Assert.Contains("the fSkill1 button is hidden", lines);
        Do("wait 2");
        Assert.True(pad.b1.activeSelf);
    }

    [Fact]
    public void LightHitDrainsOneASecondHeavyTwoStoppingAtZero()
    {
        Fight("Boss");
        Do("wait 1");
        GameObject fu = Find("Fu(Clone)");
        Hit(fu, "bay1");
        Do("wait 1.5");
        // A "bay1" hit must cost about 1 health over 1.5 s, within 0.95 to 1.1.
        Assert.InRange(HealthPla.Mau, Scenes.TeamHealth - 1.1f, Scenes.TeamHealth - 0.95f);
        Hit(fu, "box1");
        Do("wait 1.5");
        // A "box1" hit must cost about 2 more, for a total of 2.9 to 3.2 below full.
        Assert.InRange(HealthPla.Mau, Scenes.TeamHealth - 3.2f, Scenes.TeamHealth - 2.9f);
        // From 0.5, a heavy hit must stop at exactly 0 and never go below.
        HealthPla.Mau = 0.5f;
        Hit(fu, "box1");
        Do("wait 1.5");
        Assert.Equal(0f, HealthPla.Mau);
    }

    [Fact]
    public void SkillThreeBlocksMeleeButNotShots()
    {
        Fight("Boss");
        // After 6.5 s skill 3 is ready. While sk3 is set, a "danh1" hit must neither hurt the
        // fighter nor take health.
        Do("wait 6.5", "hSkill3");
        GameObject fu = Find("Fu(Clone)");
        Assert.True(fu.GetComponent<Fu>().sk3);
        Hit(fu, "danh1");
        Assert.False(fu.GetComponent<Fu>().hurt);
        Assert.Equal(Scenes.TeamHealth, HealthPla.Mau);
        // A "bay1" shot still hurts the fighter through skill 3.
        Hit(fu, "bay1");
        Assert.True(fu.GetComponent<Fu>().hurt);
    }
}
