/*
 * Builds every scene and its prefabs in code, by creating GameObjects and setting the public
 * fields their scripts read. Register maps each scene name to a builder. Engine.Load runs that
 * builder after clearing the last scene, so these objects exist with their fields set before any
 * Start runs. Fighter fills a fighter's fields by reflection from the tables, building projectile
 * prefabs as it goes. Fill repeats a short list of prefabs into the fixed-length arrays the
 * selection scripts index, and Engine.Prefab keeps every template out of the running scene.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code, as the scene editor would: the objects the scripts look up, with
/// their public fields set. Prefabs are built with the scene and kept out of it. Art is blank.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Fighters sit on PlaLayer or EneLayer, and their LayerMask fields aim at the other side;
    /// GroundLayer is used by the floor and by masks named las.
    /// </summary>
    public const int PlaLayer = 8, EneLayer = 9, GroundLayer = 10;
    /// <summary>
    /// HealthPla and HealthEne copy this into Mau at Start. At one unit a second of light hits, a
    /// side lasts 10 seconds.
    /// </summary>
    public const float TeamHealth = 10f;

    /// <summary>
    /// Controls is in the same order as Players, and both are filled to the same length and wrap
    /// every 7. Index i of pla and contr therefore give a fighter and its own pad.
    /// </summary>
    static readonly Type[] Players = { typeof(Fu), typeof(Hann), typeof(Kaguy), typeof(KillBee), typeof(MadaraRi), typeof(Songuku), typeof(Utaka) };
    static readonly Type[] Controls = { typeof(FuuControll), typeof(HanControll), typeof(KaguyControl), typeof(BeeControl), typeof(MadaraControll), typeof(SongukuControll), typeof(UtakataControll) };
    static readonly Type[] Bots = { typeof(FuPla), typeof(HannPl), typeof(IsoBPl), typeof(MadaRiPla), typeof(MatatabiiPl), typeof(SonGukuPl), typeof(UtakaPl) };
    /// <summary>
    /// Five opponent types, so opponent arrays repeat every 5 entries.
    /// </summary>
    static readonly Type[] Opponents = { typeof(FuEne), typeof(HanE), typeof(KaguyEn), typeof(SongukuEne), typeof(UtakaEn) };

    /// <summary>Local positions of a fighter's child points, by field name: feet, shot points, sight line.</summary>
    static readonly Dictionary<string, Vector3> Points = new Dictionary<string, Vector3>
    {
        ["cek"] = new Vector3(0, -0.5f), ["cek1"] = new Vector3(0, -0.5f), ["cekBan"] = new Vector3(0.4f, 0),
        ["cekBo"] = new Vector3(0.4f, -0.2f), ["bong"] = new Vector3(0.3f, 0.3f), ["ceDa"] = new Vector3(0.4f, 0.2f),
        ["stat"] = new Vector3(0.3f, 0), ["endd"] = new Vector3(3f, 0), ["attt"] = new Vector3(0.7f, 0),
    };

    /// <summary>The inspector numbers the fighters share, by field name.</summary>
    static readonly Dictionary<string, object> Values = new Dictionary<string, object>
    {
        ["speed"] = 10f, ["jumpHigh"] = 12f, ["MaxAttTimer"] = 0.3f, ["max1"] = 2f, ["max2"] = 4f, ["max3"] = 6f,
        ["hu1"] = 1f, ["hu2"] = 1f, ["mauMax"] = 100f, ["activee"] = true,
    };

    /// <summary>Which effect script each projectile field is made from.</summary>
    static readonly Dictionary<string, Type> Effects = new Dictionary<string, Type>
    {
        ["skil1"] = typeof(Bay), ["skil2"] = typeof(Chimm), ["skil21"] = typeof(Bay), ["skil23"] = typeof(Bay),
        ["skil3"] = typeof(tetRa), ["bom"] = typeof(PandaBo), ["ultii"] = typeof(PandaBo), ["No"] = typeof(DanUta),
        ["clone"] = typeof(DanUta), ["DDa"] = typeof(Chimm), ["Cat"] = typeof(tetRa), ["Bang"] = typeof(tetRa), ["Lua"] = typeof(tetRa),
    };

    /// <summary>
    /// These keys are the names Load and scene requests look up; a requested name missing here only
    /// logs an error.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Menu", Menu);
        // MenuMode's c1 to c3 lead to the three pick screens and ve back to Menu.
        Engine.AddScene("Modes", () => Make<MenuMode>("MenuMode", m => { m.c1 = "Pick1v1"; m.c2 = "Pick2v2"; m.c3 = "Pick3v3"; m.ve = "Menu"; }));
        Engine.AddScene("Pick1v1", () => Pick(1));
        Engine.AddScene("Pick2v2", () => Pick(2));
        Engine.AddScene("Pick3v3", () => Pick(3));
        // The list script gets the fight scene in ten. The 33 cards go to the card holder, where
        // Program.Card reads them.
        Engine.AddScene("Stages", () => StageList<BangStage, TienStage>("Adventure", (b, t) => { b.ten = t; b.Tro = "Menu"; }, (c, cards) => c.but = cards));
        Engine.AddScene("Bosses", () => StageList<bangIm, TienLennn>("Boss", (b, t) => { b.ten = t; b.Tro = "Menu"; }, (c, cards) => c.but = cards));
        Engine.AddScene("Fight1v1", () => Fight(1));
        Engine.AddScene("Fight2v2", () => Fight(2));
        Engine.AddScene("Fight3v3", () => Fight(3));
        // Adventure and Boss reuse Fight with kinds 4 and 5.
        Engine.AddScene("Adventure", () => Fight(4));
        Engine.AddScene("Boss", () => Fight(5));
    }

    /// <summary>
    /// Fields are set at once, before the next Step calls the component's Start.
    /// </summary>
    static T Make<T>(string name, Action<T> set = null) where T : Component, new()
    {
        T c = new GameObject(name).AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Built inactive, so the frame loop and finds skip it until a script shows it.
    /// </summary>
    static GameObject Hidden(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// World position is the parent's plus the offset scaled by the parent's scale. On a 2.6-scaled
    /// fighter, an offset of (0.4, 0) lands 1.04 to the right.
    /// </summary>
    static GameObject Point(string name, Transform parent, Vector3 local)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = local;
        return go;
    }

    static void Menu()
    {
        Make<cameraScale>("Main Camera", c => { c.gameObject.AddComponent<Camera>(); c.width = 16; c.height = 9; });
        Make<Mainn>("Mainn", m => { m.ten1 = "Stages"; m.ten2 = "Modes"; m.ten3 = "Bosses"; });
        Make<VL>("VL");
        Make<Share>("Share");
        Make<admmobb>("admmobb");
        Make<VDgui>("VDgui", v => v.text = new Texture2D());
        Make<GameMana>("GameMana", g => g.dem = Hidden("Marker"));
        GameObject[] backs = new GameObject[4];
        // The four backgrounds are prefabs: backgroundd gets templates that are not in the scene.
        for (int i = 0; i < 4; i++) backs[i] = Engine.Prefab(new GameObject("Background" + (i + 1)));
        Make<backgroundd>("backgroundd", b => b.backk = backs);
    }

    static void Pick(int size)
    {
        // Each size adds pickers to the smaller one's. Size 1 builds two, size 2 four and size 3
        // all six, since 3 also passes the size >= 2 test.
        new GameObject("chosePla1").AddComponent<chosePla1>();
        new GameObject("chose2Pla2").AddComponent<chose2Pla2>();
        if (size >= 2)
        {
            new GameObject("chose2Pla11").AddComponent<chose2Pla11>();
            new GameObject("chose2Pla22").AddComponent<chose2Pla22>();
        }
        if (size == 3)
        {
            new GameObject("chosePla3").AddComponent<chosePla3>();
            new GameObject("chosePla32").AddComponent<chosePla32>();
        }
        // c1 leads to the fight of the same size, so Pick2v2 leads to Fight2v2.
        Make<MenuMode>("MenuMode", m => { m.c1 = "Fight" + size + "v" + size; m.ve = "Modes"; });
    }

    static void StageList<TList, TCards>(string fight, Action<TList, string> set, Action<TCards, GameObject[]> cards)
        where TList : Component, new() where TCards : Component, new()
    {
        Make<TList>(typeof(TList).Name, l => set(l, fight));
        // 33 hidden cards, matching the 33 stage sprites in Fight and the AdvN range that
        // Program.Card accepts.
        GameObject[] but = new GameObject[33];
        for (int i = 0; i < 33; i++) but[i] = Hidden("Card" + (i + 1));
        Make<TCards>(typeof(TCards).Name, c => cards(c, but));
        // A fighter picker is built here too, so pla1 can be chosen from the stage list.
        new GameObject("chosePla1").AddComponent<chosePla1>();
    }

    /// <summary>Fights: 1v1, 2v2 and 3v3 (1 to 3), the adventure fight (4) and the boss fight (5).</summary>
    static void Fight(int kind)
    {
        Make<HealthPla>("HealthPla", h => h.mauMax = TeamHealth);
        Make<HealthEne>("HealthEne", h => h.mauMax = TeamHealth);
        Make<Paume>("Paume", p => { p.menuCho = "Menu"; p.pauMe = Hidden("PauseMenu"); p.nu1 = Hidden("SoundOffButton"); p.nut2 = Hidden("SoundOnButton"); });
        // Result panels start hidden, and the result script for this kind gets them.
        GameObject win = Hidden("Win"), lose = Hidden("Lose"), draw = Hidden("Draw"), thoat = Hidden("Exit");
        // The floor spans x -20 to 20 with its top at y -4. Walls at x ±9.5 close the arena, with
        // the spawns at x -5 and 5 between them.
        Solid("Floor", new Vector3(0, -4.5f), new Vector2(40, 1), "Untagged", GroundLayer);
        Solid("WallLeft", new Vector3(-9.5f, 0), new Vector2(1, 20), "wall", 0);
        Solid("WallRight", new Vector3(9.5f, 0), new Vector2(1, 20), "wall", 0);
        Transform plaSpawn = Point("PlayerSpawn", null, new Vector3(-5, 0)).transform;
        Transform eneSpawn = Point("EnemySpawn", null, new Vector3(5, 0)).transform;
        // Player fighters, pads and bots each get 38 entries, so indexes 0 to 37 are valid.
        GameObject[] pla = Fill(38, Players, t => Fighter(t, "pla", PlaLayer, EneLayer));
        GameObject[] contr = Fill(38, Controls, Pad);
        GameObject[] bots = Fill(38, Bots, t => Fighter(t, "pla", PlaLayer, EneLayer));
        // 36 opponent entries in the boss fight and 38 elsewhere; entry i is Opponents[i % 5].
        GameObject[] ene = Fill(kind == 5 ? 36 : 38, Opponents, t => Fighter(t, "ene", EneLayer, PlaLayer));
        Sprite[] anh = new Sprite[33];
        for (int i = 0; i < 33; i++) anh[i] = new Sprite { name = "Stage" + (i + 1) };
        // Each kind gets one selection script, holding the arrays and both spawn points.
        if (kind == 1) Make<selePla>("selePla", s => { s.pla = pla; s.ene = ene; s.contr = contr; s.cekk = plaSpawn; s.check = eneSpawn; });
        if (kind == 2) Make<SelectPla2v2>("SelectPla2v2", s => { s.pla = pla; s.pla2 = bots; s.ene = ene; s.contr = contr; s.plaa = plaSpawn; s.enee = eneSpawn; });
        if (kind == 3) Make<SelectPla3v3>("SelectPla3v3", s => { s.pla = pla; s.pla2 = bots; s.ene = ene; s.contr = contr; s.plaa = plaSpawn; s.enee = eneSpawn; });
        if (kind == 4)
        {
            Make<SelectStage>("SelectStage", s => { s.pla = pla; s.contr = contr; s.ene = ene; s.cekk = plaSpawn; s.check = eneSpawn; });
            Make<chonDich>("chonDich", c => { c.anh = anh; c.im = new GameObject("EnemyPicture").AddComponent<Image>(); });
            Make<ResultStage>("ResultStage", r => { r.win = win; r.lose = lose; r.draw = draw; r.thoat = thoat; r.vee = "Stages"; });
            // Three minion prefabs for CreateEne, which spawns them at either point.
            GameObject[] minions = new GameObject[3];
            for (int i = 0; i < 3; i++) minions[i] = Minion("Enemy" + (i + 1));
            Make<CreateEne>("CreateEne", c => { c.Enemyy = minions; c.cekk = new[] { plaSpawn, eneSpawn }; });
        }
        if (kind == 5)
        {
            Make<SelecImp>("SelecImp", s => { s.pla = pla; s.contr = contr; s.ene = ene; s.cekk = plaSpawn; s.check = eneSpawn; });
            Make<chonBoss>("chonBoss", c => { c.anh = anh; c.im = new GameObject("BossPicture").AddComponent<Image>(); });
        }
        // Kind 4 has ResultStage, so only the other kinds get ResultMenuFight.
        if (kind != 4) Make<ResultMenuFight>("ResultMenuFight", r => { r.win = win; r.lose = lose; r.draw = draw; r.thoat = thoat; });
    }

    static GameObject[] Fill(int length, Type[] types, Func<Type, GameObject> make)
    {
        // Each type is built once and made a prefab, and the array repeats them in order. With 7
        // types and length 38, entry 10 is made[3], and entries 35 to 37 are made[0] to made[2].
        GameObject[] made = new GameObject[types.Length];
        for (int i = 0; i < types.Length; i++) made[i] = Engine.Prefab(make(types[i]));
        GameObject[] array = new GameObject[length];
        for (int i = 0; i < length; i++) array[i] = made[i % made.Length];
        return array;
    }

    static void Solid(string name, Vector3 position, Vector2 size, string tag, int layer)
    {
        GameObject go = new GameObject(name) { tag = tag, layer = layer };
        go.transform.position = position;
        go.AddComponent<BoxCollider2D>().size = size;
    }

    static GameObject Body(string name, string tag, int layer, float scale)
    {
        GameObject go = new GameObject(name) { tag = tag, layer = layer };
        go.transform.localScale = new Vector3(scale, scale, 1);
        // Fighters and minions share this body: gravity 3, a 0.5 by 1 box before scaling, and the
        // Animator and AudioSource their scripts use.
        go.AddComponent<Rigidbody2D>().gravityScale = 3;
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 1);
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        return go;
    }

    static GameObject Minion(string name)
    {
        GameObject go = Body(name, "ene", EneLayer, 2);
        Enemy enemy = go.AddComponent<Enemy>();
        // Scale 2 is set both on the transform, in Body, and in the Enemy's own ScaleX and ScaleY.
        enemy.ScaleX = 2;
        enemy.ScaleY = 2;
        enemy.MaxAttTimer = 0.3f;
        enemy.hu = 0.5f;
        return Engine.Prefab(go);
    }

    /// <summary>A fighter of either side: its public fields filled by name from the tables above.</summary>
    static GameObject Fighter(Type type, string tag, int layer, int otherLayer)
    {
        GameObject go = Body(type.Name, tag, layer, 2.6f);
        Component fighter = go.AddComponent(type);
        // Shots are tagged bay on the player side and bay1 on the other.
        string shot = tag == "pla" ? "bay" : "bay1";
        // The checks run in order, so a field named in Values is filled from there first. Its
        // boxed float or bool must match the field's type, or SetValue throws.
        foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (Values.TryGetValue(f.Name, out object v)) f.SetValue(fighter, v);
            else if (f.FieldType == typeof(Transform) && Points.ContainsKey(f.Name))
            {
                GameObject point = Point(f.Name, go.transform, Points[f.Name]);
                // Only the cek point gets an AudioSource.
                if (f.Name == "cek") point.AddComponent<AudioSource>();
                f.SetValue(fighter, point.transform);
            }
            else if (f.FieldType == typeof(Transform[]))
            {
                Transform[] points = new Transform[6];
                // Six points at x 0.4, with y from -0.6 to 0.9 in steps of 0.3.
                for (int i = 0; i < 6; i++) points[i] = Point(f.Name + i, go.transform, new Vector3(0.4f, 0.3f * i - 0.6f)).transform;
                f.SetValue(fighter, points);
            }
            else if (f.FieldType == typeof(LayerMask)) f.SetValue(fighter, (LayerMask)(1 << (f.Name == "las" ? GroundLayer : otherLayer)));
            else if (f.Name == "Giap") { GameObject giap = Hidden("Giap", go.transform); giap.AddComponent<Animator>(); f.SetValue(fighter, giap); }
            else if (Effects.TryGetValue(f.Name, out Type effect)) f.SetValue(fighter, Effect(effect, f.Name, type.Name, shot, tag));
        }
        return go;
    }

    /// <summary>A projectile made from one of the project's effect scripts, tagged for the side that fires it.</summary>
    static GameObject Effect(Type type, string name, string owner, string tag, string side)
    {
        // tag is the shooter side's shot tag and side is its fighter tag.
        GameObject go = Shot(name, tag);
        Component c = go.AddComponent(type);
        // This matches the name Instantiate gives a copy of the owner's prefab, such as Fu(Clone).
        string ten = owner + "(Clone)";
        if (c is Bay bay) { bay.ten = ten; bay.speed = 12; }
        // n is 1 on the player side and 2 on the other.
        if (c is Chimm chimm) { chimm.n = side == "pla" ? 1 : 2; chimm.speed = 10; }
        if (c is DanUta dan) { dan.ten = ten; dan.spi = new[] { new Sprite(), new Sprite() }; go.AddComponent<SpriteRenderer>(); }
        if (c is tetRa tet) tet.Inst = new[] { Bolt(ten, tag), Bolt(ten, tag), Bolt(ten, tag) };
        if (c is PandaBo panda)
        {
            panda.cho = 0.5f;
            panda.no = Bolt(ten, tag);
            panda.tran = new Transform[7];
            // Seven points from x -3 to 3 at y 1 above the effect.
            for (int i = 0; i < 7; i++) panda.tran[i] = Point("tran" + i, go.transform, new Vector3(i - 3, 1)).transform;
        }
        // Effect and bolt prefabs leave the scene here, before Fill turns the fighter itself into
        // a prefab.
        return Engine.Prefab(go);
    }

    static GameObject Shot(string name, string tag)
    {
        GameObject go = new GameObject(name) { tag = tag };
        // With no gravity and a trigger box, a shot keeps its course and overlaps things instead
        // of being stopped.
        go.AddComponent<Rigidbody2D>().gravityScale = 0;
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(0.5f, 0.5f);
        return go;
    }

    static GameObject Bolt(string owner, string tag)
    {
        GameObject go = Shot("bolt", tag);
        Bay bay = go.AddComponent<Bay>();
        bay.ten = owner;
        bay.speed = 8;
        return Engine.Prefab(go);
    }

    /// <summary>A controls prefab: the pad Chan and the three skill buttons.</summary>
    static GameObject Pad(Type type)
    {
        // Each controls type must declare public fields Chan, b1, b2 and b3, or GetField gives
        // null and SetValue throws. Fill turns the pad into a prefab afterward.
        GameObject go = new GameObject(type.Name);
        Component c = go.AddComponent(type);
        foreach (string name in new[] { "Chan", "b1", "b2", "b3" })
            type.GetField(name).SetValue(c, Point(name, go.transform, new Vector3()));
        return go;
    }
}
