// The levels, built by the host when a level loads: each holds only the objects and fields that
// its scripts use, wired as the scripts expect. No scene files and no art: assets are blanks.
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity.Example;
using PathologicalGames;
using UnityEngine;

static partial class Host
{
    /// <summary>
    /// Holds every panel made by Panel, for Show to list the active ones. It is static, so it
    /// outlives a level load.
    /// </summary>
    static List<GameObject> panels = new List<GameObject>();
    /// <summary>
    /// Kept runs once per process, on the first Build, whatever level that is.
    /// </summary>
    static bool keptBuilt;

    static void Build(string level)
    {
        // Drops panels whose objects test false, which is how a destroyed Unity object compares,
        // so only live panels stay listed.
        panels.RemoveAll(p => !p);
        // The kept objects are made before the level's own objects, and only on the first call.
        if (!keptBuilt) Kept();
        switch (level)
        {
            // The Logo level's splash names Splash as its next level.
            case "Logo": Add<SplashManager>("SplashManager").nextLevel = "Splash"; break;
            case "Splash": Add<splashManager>("splashManager"); break;
            case "Home": Home(); break;
            case "Shop": Shop(); break;
            case "Game": Game(); break;
            case "Resume": Resume(); break;
            case "Demo": Demo(); break;
            // An unknown name builds nothing of its own. On the first call the kept objects are
            // still made.
            default: Console.WriteLine("no level " + level); break;
        }
    }

    /// <summary>What the Logo level starts and every later level keeps: sound, the SDK and the leaderboard's keeper.</summary>
    static void Kept()
    {
        // Set first, so that a later Build never makes a second set of these objects.
        keptBuilt = true;
        Add<AudioControll>("AudioControll");
        SDKManager sdk = Add<SDKManager>("SDKManager");
        // The chained assignment sets all three flags to true.
        sdk.enableLeaderboard = sdk.enableGA = sdk.showBannerAds = true;
        sdk.InterIds = new[] { "inter1", "inter2" };
        // The leaderboard keeper shares the SDKManager's object.
        Add<GetLeaderBoardControl>(sdk.gameObject);
        // Stored in Engine.Resources under these names, so a lookup of "may" or "cir" gives these
        // prefabs.
        Engine.Resources["may"] = Engine.Prefab("may", g => { Add<maycontrol>(g); Add<Animator>(g); });
        Engine.Resources["cir"] = Engine.Prefab("cir", g => Add<SpriteRenderer>(g));
    }

    // ---- helpers ----

    static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        // The parent and tag are set before the active state, so an inactive object is still
        // placed and tagged.
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        if (tag != null) g.tag = tag;
        g.SetActive(active);
        return g;
    }

    static T Add<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }
    /// <summary>
    /// Makes a new object, optionally under a parent, and puts the component on it.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component { return Obj(name, parent).AddComponent<T>(); }
    static UILabel Label(string name, GameObject parent = null) { return Add<UILabel>(name, parent); }

    /// <summary>
    /// Panels start inactive unless asked otherwise, and each one is recorded so Show can list it
    /// while it is active.
    /// </summary>
    static GameObject Panel(string name, GameObject parent = null, bool active = false)
    {
        GameObject g = Obj(name, parent, null, active);
        panels.Add(g);
        return g;
    }

    /// <summary>
    /// Makes n blanks named with an index. For example, Blanks&lt;Material&gt;("character", 2)
    /// gives character0 and character1.
    /// </summary>
    static T[] Blanks<T>(string name, int n) where T : UnityEngine.Object, new()
    {
        return Enumerable.Range(0, n).Select(i => new T { name = name + i }).ToArray();
    }

    /// <summary>
    /// n textures of 4 by 4 pixels, with no content.
    /// </summary>
    static Texture2D[] Textures(int n) { return Enumerable.Range(0, n).Select(i => new Texture2D(4, 4)).ToArray(); }
    /// <summary>
    /// n inactive root objects named name0, name1 and so on.
    /// </summary>
    static GameObject[] Off(string name, int n) { return Enumerable.Range(0, n).Select(i => Obj(name + i, null, null, false)).ToArray(); }

    static SkeletonAnimation Skeleton(GameObject g)
    {
        SkeletonAnimation s = Add<SkeletonAnimation>(g);
        // The blank data asset takes the object's name, so the skeleton can be told apart in
        // output.
        s.skeletonDataAsset = new SkeletonDataAsset { name = g.name };
        return s;
    }

    static GameObject Cam()
    {
        // Tagged MainCamera and placed at z -10. The player, made at local z 10 under this camera,
        // therefore sits at world z 0.
        GameObject c = Obj("Camera", null, "MainCamera");
        Add<Camera>(c);
        c.transform.position = new Vector3(0, 0, -10);
        return c;
    }

    /// <summary>The pet on show in Home, Shop and Resume, as ButtonControll and closeShopbutton set it.</summary>
    static SkeletonAnimation Pet()
    {
        // Carries the collider, kinematic body and Animator that Buttons and closeShopbutton fetch
        // with GetComponent.
        GameObject g = Obj("pet");
        Add<BoxCollider2D>(g);
        Add<Rigidbody2D>(g).isKinematic = true;
        Add<Animator>(g);
        return Skeleton(g);
    }

    static ButtonControll Buttons()
    {
        // Used by Home, Game and Resume. Game keeps only its loading panel.
        ButtonControll b = Add<ButtonControll>("ButtonControll");
        b._thu = Pet();
        // Three pet data assets, pet0 to pet2.
        b._skedata1 = Blanks<SkeletonDataAsset>("pet", 3);
        b._rig = b._thu.GetComponent<Rigidbody2D>();
        b._ani = b._thu.GetComponent<Animator>();
        // The energy and loading panels start hidden, as Panel makes them.
        b.energy = Panel("energy");
        b._loading = Panel("loading");
        return b;
    }

    /// <summary>The panels of both menus: settings with the music and sound switches, FAQ, the gem shop.</summary>
    static GameObject[] Menus()
    {
        // Returns settings, FAQ and gem shop in that order. Home and Game read them as menus[0],
        // [1] and [2].
        GameObject settings = Panel("settings"), gems = Panel("gemshop");
        // One switch each for "bg" and "sound". Each is a child of settings with its own sprite
        // and a knob object.
        foreach (string str in new[] { "bg", "sound" })
        {
            buttonsoundControl s = Add<buttonsoundControl>(str, settings);
            s._str = str;
            s._thisspr = Add<UISprite>(s.gameObject);
            s._sprchil = Obj(str + "knob", s.gameObject);
        }
        // The gem shop's close button is given the gem shop itself as its object.
        Add<closebutton>("closegemshop", gems)._obj = gems;
        return new[] { settings, Panel("FAQ"), gems };
    }

    /// <summary>
    /// Each name makes a label. Names not matched below get a bare label with no script.
    /// </summary>
    static void Texts(params string[] which)
    {
        foreach (string t in which)
        {
            UILabel l = Label(t);
            if (t == "gemText") Add<GemTextControl>(l.gameObject).lb = l;
            if (t == "goldText") Add<lbcontrol>(l.gameObject);
            if (t == "energyText") Add<energyText>(l.gameObject)._lb = l;
            if (t == "energyCount") Add<textnangluoncontrol>(l.gameObject)._lb = l;
            if (t == "energyTimer") Add<textTimeEner>(l.gameObject)._lb = l;
            // scoreBonus makes two labels: this one for the score bonus and a separate goldBonus
            // label for the gold bonus.
            if (t == "scoreBonus")
            {
                goldBonus b = Add<goldBonus>(l.gameObject);
                b.lbscorebonus = l;
                b.lbgoldbonus = Label("goldBonus");
            }
        }
    }

    // ---- Home ----

    static void Home()
    {
        Cam();
        ButtonControll b = Buttons();
        GameObject[] menus = Menus();
        b.panelsetting = menus[0];
        b.FQApanel = menus[1];
        GameObject gems = menus[2];
        // Outside the energy panel, the opengemshop button points at the gem shop.
        Add<openbutton>("opengemshop")._obj = gems;
        // All three are children of the energy panel: a buy button that refers to the gem shop, a
        // close button for the panel itself, and a swap whose an is energy and hien is the gem
        // shop.
        Add<buttonbuyEnergy>("buttonbuyEnergy", b.energy).hine = gems;
        Add<closebutton>("closeenergy", b.energy)._obj = b.energy;
        openandclose swap = Add<openandclose>("energytogems", b.energy);
        swap.an = b.energy;
        swap.hien = gems;
        // The leaderboard panel is handed to ButtonControll.
        b._leaderBoard = Board();
        ChangSpriteChar c = Add<ChangSpriteChar>("character");
        c._ske = Skeleton(c.gameObject);
        // Two character data assets and two materials, character0 and character1.
        c._skeData = Blanks<SkeletonDataAsset>("character", 2);
        c._mat = Blanks<Material>("character", 2);
        // Eight mission targets, read by MainstartControl at mission - 1. Mission 1 gives "Run 50
        // m", mission 4 "Collect 10 gold coins", and mission 7 "Stomp 3 enemies". The mission
        // number cycles from 8 back to 1.
        Add<MainstartControl>(Label("mission").gameObject)._missionvalue = new[] { 50, 100, 200, 10, 20, 30, 3, 5 };
        UILabel m = Label("missionText");
        Add<textmissionControl>(m.gameObject).lb = m;
        Texts("gemText", "goldText", "energyText", "energyCount", "energyTimer", "scoreBonus");
        // The scrolling script shares the background's MeshRenderer object.
        Add<scrollbgControl>(Add<MeshRenderer>("background").gameObject).speed = 1;
        for (int i = 0; i < 2; i++)
        {
            GameObject g = Obj("ground" + i);
            Add<SpriteRenderer>(g);
            Add<groundstartcontrol>(g);
            // Two ground pieces sit at x 0 and 8.77, side by side at y -3.
            g.transform.position = new Vector3(i * 8.77f, -3, 0);
        }
    }

    /// <summary>
    /// LeaderBoadControl sits on the board panel, so its OnEnable check of Chang runs each time the
    /// board is shown.
    /// </summary>
    static GameObject Board()
    {
        GameObject board = Panel("leaderboard");
        Add<LeaderBoadControl>(board);
        Add<FacebookInGame>("FacebookInGame", board);
        Add<closebutton>("closeleaderboard", board)._obj = board;
        // Eleven entries, index 0 to 10. Each has name and score labels and an avatar sprite as
        // children.
        for (int i = 0; i < 11; i++)
        {
            ItemLeaderBoard item = Add<ItemLeaderBoard>("entry" + i, board);
            item.index = i;
            item._name = Label("name" + i, item.gameObject);
            item._Score = Label("score" + i, item.gameObject);
            item._image = Add<UI2DSprite>("avatar" + i, item.gameObject);
        }
        return board;
    }

    // ---- Shop ----

    static void Shop()
    {
        // The shop camera carries camerashopControl.
        Add<camerashopControl>(Cam());
        // The shop starts shown. The calltogold and calltogem prompts start hidden.
        GameObject shop = Panel("shop", null, true), toGold = Panel("calltogold"), toGem = Panel("calltogem");
        Texts("gemText", "goldText", "scoreBonus");
        string[] tabs = { "items", "pets", "characters", "gold" };
        // Four pages under the shop. Only the first, items, starts active.
        GameObject[] pages = tabs.Select((t, i) => Panel(t, shop, i == 0)).ToArray();
        UISprite[] heads = tabs.Select(t => Add<UISprite>("tab" + t, shop)).ToArray();
        // Each tab is given its own page, plus the other three pages and heads in tab order. For
        // example, for i = 1 (pets) panel1 to panel3 are items, characters and gold.
        for (int i = 0; i < tabs.Length; i++)
        {
            GridButtoncontrol g = Add<GridButtoncontrol>(heads[i].gameObject);
            GameObject[] p = pages.Where((x, k) => k != i).ToArray();
            UISprite[] h = heads.Where((x, k) => k != i).ToArray();
            g.thispanel = pages[i];
            g.panel1 = p[0]; g.panel2 = p[1]; g.panel3 = p[2];
            g.grid1 = h[0]; g.grid2 = h[1]; g.grid3 = h[2];
        }
        // Seven item and pet-item rows on the items page. Each has no choice pref and values 4 to
        // 9.
        foreach (string id in new[] { "lvitembay", "lvitemnamcham", "lviteminvi", "lvitembig", "lvthu1", "lvthu2", "lvthu3" })
            Row(id, pages[0], null, toGold, new float[] { 4, 5, 6, 7, 8, 9 });
        // The first values are goldBonus's defaults (pet 5%, character 10%), so opening a tab changes no bonus.
        float[] pet = { 5, 6, 7, 8, 9, 10 }, character = { 10, 11, 12, 13, 14, 15 };
        // Three pet rows use the SLpet pref. Their value controls, returned by Row, become
        // changbonuspet's _text.
        Add<changbonuspet>("changbonuspet", pages[1])._text = new[] { "lvpet1", "lvpet2", "lvpet3" }.Select(id => Row(id, pages[1], "SLpet", toGold, pet)).ToArray();
        // Two character rows use SLnv, with values 10 to 15.
        Add<changbonusnv>("changbonusnv", pages[2])._text = new[] { "lvnv1", "lvnv2" }.Select(id => Row(id, pages[2], "SLnv", toGold, character)).ToArray();
        // The current-bonus script sits on a label on the characters page. It shares the character
        // values and shows the next bonus in a second label.
        curentbonus cur = Add<curentbonus>(Label("curentbonus", pages[2]).gameObject);
        cur.value = character;
        cur._lbl = Label("nextbonus", pages[2]);
        buttonUgreadOver over = Add<buttonUgreadOver>("upgradebonus", pages[2]);
        // Six upgrade prices, doubling from 500 to 16000. The same curentbonus is shared with
        // closeShop below.
        over.prices = new[] { 500, 1000, 2000, 4000, 8000, 16000 };
        over._cur = cur;
        over._lb = Label("upgradeprice", over.gameObject);
        over.hien = toGold;
        // Gem-for-gold button: 10 gems and 1000 gold, with calltogem as its hien.
        buttonbutgoldControl buy = Add<buttonbutgoldControl>("buygold", pages[3]);
        buy.gem = 10;
        buy.gold = 1000;
        buy.hien = toGem;
        // The gold page has its own energy buy button, pointing at calltogem.
        Add<buttonbuyEnergy>("buttonbuyEnergy", pages[3]).hine = toGem;
        closeShopbutton close = Add<closeShopbutton>("closeShop", shop);
        close._this = shop;
        // closeShop gets a second character skeleton and its own pet. It uses the same data-asset
        // names as ButtonControll, and its body and Animator are fetched from that pet.
        close._nv = Skeleton(Obj("character"));
        close._thu = Pet();
        close._skeData = Blanks<SkeletonDataAsset>("character", 2);
        close._skedata1 = Blanks<SkeletonDataAsset>("pet", 3);
        close._rig = close._thu.GetComponent<Rigidbody2D>();
        close._ani = close._thu.GetComponent<Animator>();
        close._cur = cur;
    }

    /// <summary>A shop row: its button, price, value and bar. choice names the pref of a pet or
    /// character row (null for an item time); the value labels feed the bonuses.</summary>
    static textvalueControl Row(string id, GameObject page, string choice, GameObject toGold, float[] values)
    {
        // For id lvpet1 this makes "rowlvpet1" on the page and the button "lvpet1" under it.
        GameObject row = Obj("row" + id, page), button = Obj(id, row);
        Add<UISprite>(row);
        Add<UISprite>(button);
        Add<BoxCollider>(button);
        UpgreadButton up = Add<UpgreadButton>(button);
        up.IdValue = id;
        up.calltoGold = toGold;
        up._gold = Obj("goldicon" + id, row);
        // Only pet and character rows, which have a choice pref, are checked.
        up.check = choice != null;
        if (up.check)
        {
            up._namepre = choice;
            // The default choice is the first row of its kind: lvnv1 for SLnv and lvpet1 for
            // SLpet.
            up._defaulvalue = choice == "SLnv" ? "lvnv1" : "lvpet1";
        }
        up.lbSprice = Label("price" + id, row);
        textSpriceControl price = Add<textSpriceControl>(up.lbSprice.gameObject);
        // Six prices, doubling from 100 to 3200.
        price.price = new[] { 100, 200, 400, 800, 1600, 3200 };
        price.valueID = id;
        // push stops an item row at maxvl and a pet or character row at maxvl - 1: where the price reads "max".
        up.maxvl = up.check ? price.price.Length : price.price.Length - 1;
        up.lbValuee = Label("value" + id, row);
        textvalueControl value = Add<textvalueControl>(up.lbValuee.gameObject);
        value.value = values;
        value.valueId = id;
        up.lbBar = Label("bar" + id, row);
        TextBarControl bar = Add<TextBarControl>(up.lbBar.gameObject);
        // Six bar steps of 1 to 6, with a top of 6.
        bar.value = new[] { 1, 2, 3, 4, 5, 6 };
        bar.valueId = id;
        bar.maxValue = 6;
        up.spr = Add<UISprite>("fill" + id, row);
        // The fill sprite's barControl reads the bar control above and the same id.
        barControl fill = Add<barControl>(up.spr.gameObject);
        fill.contr = bar;
        fill.valueID = id;
        // The value control is returned so the pet and character lists can collect them.
        return value;
    }

    // ---- Game ----

    static void Game()
    {
        GameObject cam = Cam();
        // Three inactive background-effect objects for the camera script.
        Add<CameraControl>(cam).eff = Off("bgeffect", 3);
        Add<collisionControl>(cam);
        // A trigger box on the camera, 12.8 by 7.2 units, centred on the view.
        BoxCollider2D view = Add<BoxCollider2D>(cam);
        view.isTrigger = true;
        view.size = new Vector2(12.8f, 7.2f);
        ChangBg bg = Add<ChangBg>("ChangBg");
        bg.Eff = Off("bgparticles", 3);
        bg._material = Blanks<Material>("background", 4);
        // Four materials, each with its own array of three blank textures.
        bg.mang0 = Textures(3); bg.mang1 = Textures(3); bg.mang2 = Textures(3); bg.mang3 = Textures(3);
        SpawnPool pool = Add<SpawnPool>("PoolGame");
        // Host.Hit spawns from the pool named "game", and that pool exists only in this level.
        // Elsewhere, hit prints "no player here".
        pool.poolName = "game";
        pool.prefabs = GamePrefabs();
        pool = Add<SpawnPool>("PoolEff");
        pool.poolName = "eff";
        // Six plain effects share Effect. effeat is added separately because it also has a
        // particle child and four colours.
        pool.prefabs = new[] { "effhoavang", "efnhay", "effdoublejump", "effquaidie", "Smoke", "efftien" }.Select(n => Engine.Prefab(n, Effect)).ToList();
        pool.prefabs.Add(Engine.Prefab("effeat", g =>
        {
            Effect(g);
            Add<ParticleSystem>(Obj("particles", g));
            Add<effeatControll>(g)._CL = new[] { new Color(1, 0.8f, 0.2f), new Color(0.9f, 0.2f, 0.2f), new Color(0.5f, 0.5f, 1), new Color(0.3f, 1, 0.3f) };
        }));

        ButtonControlPlay b = Add<ButtonControlPlay>("ButtonControlPlay");
        // A full ButtonControll set is built, with pet and energy panel, but only its loading
        // panel is taken.
        b._loading = Buttons()._loading;
        // The play panel starts shown and the pause panel hidden. so3Control on the pause panel
        // refers back to the play panel.
        b.PanlePlay = Panel("play", null, true);
        b.PausePanel = Panel("pause");
        Add<so3Control>(b.PausePanel).PanelPlayl = b.PanlePlay;
        GameObject[] menus = Menus();
        b.panelsetting = menus[0];
        b.FQApanel = menus[1];
        GameObject gems = menus[2];
        // The calltogem prompt can swap to the gem shop or close itself.
        b.CallToGem = Panel("calltogem");
        openandclose swap = Add<openandclose>("calltogemshop", b.CallToGem);
        swap.an = b.CallToGem;
        swap.hien = gems;
        Add<closebutton>("closecalltogem", b.CallToGem)._obj = b.CallToGem;
        b.PanelHS = Panel("gameover");
        // The game-over panel holds the revive-cost label and a clock that refers to calltogem and
        // the gem shop.
        Add<panelGameoverControl>(b.PanelHS).text = Label("revivecost", b.PanelHS);
        clockControl clock = Add<clockControl>(b.PanelHS);
        clock.txt = Label("clock", b.PanelHS);
        clock._calltoGem = b.CallToGem;
        clock._ShopGem = gems;
        GameObject pause = Obj("pauseButton", b.PanlePlay);
        Add<UISprite>(pause);
        // The pause button uses a 3D BoxCollider, unlike the 2D colliders of the game pieces.
        b.PauseButton = Add<BoxCollider>(pause);

        Add<RoadTextcontrol>(Label("road").gameObject);
        UILabel bonus = Label("bonusscore");
        Add<bonusscoreText>(bonus.gameObject)._lb = bonus;
        // The bonus label is hidden only after its script is attached. PlayerControl reaches the
        // script through the label at _bonustext.
        bonus.gameObject.SetActive(false);
        UILabel reward = Label("missionreward");
        Add<missionlbControl>(reward.gameObject).lb = reward;
        GameObject box = Panel("missionbox");
        missonBoxControll mb = Add<missonBoxControll>(box);
        UILabel text = Label("missionText", box), count = Label("missionCount", box);
        Add<textmissionControl>(text.gameObject).lb = text;
        Add<textPermissionControl>(count.gameObject).lb = count;
        mb.lb1 = text.gameObject;
        mb.lb2 = count.gameObject;
        // Both mission labels start hidden inside the mission box.
        mb.lb1.SetActive(false);
        mb.lb2.SetActive(false);
        GameObject popup = Panel("petpopup");
        Add<effquaiControl>(popup)._spr = Add<UISprite>(popup);

        ManageMap map = Add<ManageMap>("ManageMap");
        // With one chunk prefab, Random.Range(0, 1) in callmap always picks it.
        map.map = new[] { Engine.Prefab("chunk", g => Chunk(g)) };
        map.bar = Add<UISprite>("treasurebar");
        map.maxTreasure = 100;
        GameObject first = Obj("chunk");
        // The ground's local x of 8.75 puts the first ground's centre at world x 0. Its 17.5-wide
        // box then spans -8.75 to 8.75.
        first.transform.position = new Vector3(-8.75f, 0, 0);
        GameObject ground = Chunk(first);

        // As a child of the camera at (0, 0, -10), local (-3.5, -2, 10) places the player at world
        // (-3.5, -2, 0), and the player moves with the camera.
        GameObject p = Obj("player", cam, "Player");
        p.transform.localPosition = new Vector3(-3.5f, -2, 10);
        p.layer = LayerMask.NameToLayer("Player");
        PlayerControl pc = Add<PlayerControl>(p);
        pc._ske = Skeleton(p);
        Add<Rigidbody2D>(p).gravityScale = 3;
        // The 1.5-high box puts its bottom 0.75 below the centre, which is where CheckGround is
        // placed at local y -0.75.
        Add<BoxCollider2D>(p).size = new Vector2(0.45f, 1.5f);
        Add<MeshRenderer>(p);
        pc.PanelPlay = b.PanlePlay;
        pc.PanelHS = b.PanelHS;
        pc.missbox = box;
        pc.lbScore = Label("score");
        pc._bonustext = bonus.GetComponent<bonusscoreText>();
        pc.efnamcham = Obj("efnamcham", p, null, false);
        pc.efbigbody = Obj("efbigbody", p, null, false);
        pc.effly = Obj("effly", p, null, false);
        pc.effrun = Obj("effrun", p, null, false);
        pc.effthu = popup;
        pc.effPar = Obj("effects").transform;
        // Two sets of four skeleton data assets: player1_0 to player1_3 and player2_0 to
        // player2_3.
        pc._Data1 = Blanks<SkeletonDataAsset>("player1_", 4);
        pc._Data2 = Blanks<SkeletonDataAsset>("player2_", 4);
        pc.speed = 6;
        pc._jump = 12;
        pc._doublejump = 10;
        pc.shadow = Obj("shadow", p).transform;
        pc.CheckGround = Obj("checkground", p).transform;
        pc.CheckGround.localPosition = new Vector3(0, -0.75f, 0);
        pc.CheckDear = Obj("checkdear", p).transform;
        b.player = pc;
        // The loading script drives the player's own skeleton, with five data assets and two
        // materials.
        loaddingMeshPlay load = Add<loaddingMeshPlay>("loadding");
        load._ske = pc._ske;
        load._data = Blanks<SkeletonDataAsset>("player", 5);
        load.mat = Blanks<Material>("player", 2);
        // The player starts in contact with the first chunk's ground, as the host's touch command
        // would make it.
        Engine.Touch(p, ground);
    }

    /// <summary>A map chunk 17.5 units long from its position: ground, coins, a charging enemy, its end.</summary>
    static GameObject Chunk(GameObject root)
    {
        // Tagged "map", 17.5 by 1 and centred at local x 8.75, so it spans 0 to 17.5 from the
        // chunk's position at y -3.
        GameObject ground = Obj("Ground", root, "map");
        ground.transform.localPosition = new Vector3(8.75f, -3, 0);
        Add<BoxCollider2D>(ground).size = new Vector2(17.5f, 1);
        SprireGroundControl look = Add<SprireGroundControl>(ground);
        look._spr = Add<SpriteRenderer>(ground);
        look.spr = Blanks<Sprite>("ground", 4);
        // Three coins of type 1 at local x 12, 13 and 14, at y -1.5.
        for (int i = 0; i < 3; i++) Coin(Obj("coin", root), 1).transform.localPosition = new Vector3(12 + i, -1.5f, 0);
        GameObject chong = Enemy(Obj("chong", root));
        chong.transform.localPosition = new Vector3(10, -2, 0);
        // chongcontrol is given the skeleton that Enemy put on the same object.
        Add<chongcontrol>(chong)._ske = chong.GetComponent<SkeletonAnimation>();
        GameObject end = Obj("End", root);
        // A trigger at local x 15 carries EndMapControl, which asks ManageMap for the next chunk.
        end.transform.localPosition = new Vector3(15, 0, 0);
        Add<EndMapControl>(end);
        Add<BoxCollider2D>(end).isTrigger = true;
        // The ground is returned so Game can put the player in contact with it.
        return ground;
    }

    static GameObject Coin(GameObject g, int type)
    {
        Add<SpriteRenderer>(g);
        Add<BoxCollider2D>(g).isTrigger = true;
        coinControll c = Add<coinControll>(g);
        // type is 1, 2 or 3 for the coin, coinSL and coinG prefabs, each with three blank sprites.
        c.type = type;
        c.spr = Blanks<Sprite>("coin", 3);
        return g;
    }

    static GameObject Enemy(GameObject g)
    {
        // Tagged "enemy", with a solid box and a body. Its trigger child is both named and tagged
        // "collider", which is what Host.Hit looks for on "hit collider".
        g.tag = "enemy";
        enemyControl e = Add<enemyControl>(g);
        e._ske = Skeleton(g);
        e._thisCol = Add<BoxCollider2D>(g);
        e._rig = Add<Rigidbody2D>(g);
        Add<MeshRenderer>(g);
        e._ChilCol = Add<BoxCollider2D>(Obj("collider", g, "collider"));
        e._ChilCol.isTrigger = true;
        return g;
    }

    /// <summary>A pooled piece that goes back to the pool once it leaves the screen.</summary>
    static GameObject Piece(GameObject g, string tag, bool trigger)
    {
        g.tag = tag;
        Add<SpriteRenderer>(g);
        Add<BoxCollider2D>(g).isTrigger = trigger;
        Add<deactiveOBJ>(g);
        // Only "obs" pieces get obsControl. danlua is tagged "obs", so it carries both obsControl
        // and danluaControl.
        if (tag == "obs") Add<obsControl>(g);
        return g;
    }

    static List<GameObject> GamePrefabs()
    {
        // These prefab names are the names Spawn takes in the "game" pool. For example, "hit
        // coinfly" spawns this coinfly and its tagged child touches the player.
        List<GameObject> list = new List<GameObject>
        {
            Engine.Prefab("coin", g => Coin(g, 1)),
            Engine.Prefab("coinSL", g => Coin(g, 2)),
            Engine.Prefab("coinG", g => Coin(g, 3)),
            Engine.Prefab("coinfly", g =>
            {
                GameObject c = Obj("coinflyitem", g, "coinfly");
                Add<Animator>(c);
                Add<SpriteRenderer>(c);
                Add<BoxCollider2D>(c).isTrigger = true;
                Add<coinflycontrol>(c);
            }),
            Engine.Prefab("enemy", g => Enemy(g)),
            Engine.Prefab("obs", g => Piece(g, "obs", false)),
            Engine.Prefab("map", g => Piece(g, "map", false)),
            Engine.Prefab("danlua", g => Add<danluaControl>(Piece(g, "obs", false))),
            Engine.Prefab("itemthu", g => Add<itemthuControl>(Piece(g, "itemthu", true))._spr = Blanks<Sprite>("pet", 3)),
            Engine.Prefab("warning", g => { Add<SpriteRenderer>(g); Add<warningcontrol>(g); }),
        };
        // Each item prefab is tagged with its own name and is a trigger. The foreach variable is
        // new on each pass, so each lambda keeps its own name.
        foreach (string item in new[] { "item-bay", "namcham", "item-invi", "item-big" })
            list.Add(Engine.Prefab(item, g => Piece(g, item, true)));
        return list;
    }

    static void Effect(GameObject g)
    {
        Add<SpriteRenderer>(g);
        // Every pooled effect has a sprite and effdespawm.
        Add<effdespawm>(g);
    }

    // ---- Resume ----

    static void Resume()
    {
        GameObject daily = Panel("daily");
        // Five day boxes, day1 to day5, one for each value 0 to 4 of the indexbonus that
        // MainstartControl advances modulo 5.
        dailybonusControl d = Add<dailybonusControl>(daily);
        d.button = Add<UISprite>("collect", daily);
        d._box = Enumerable.Range(1, 5).Select(i => Add<UISprite>("day" + i, daily)).ToArray();
        dailyBoxControl box = Add<dailyBoxControl>("dailybox", daily);
        // The daily box refers to a BoxCollider on the daily panel and starts at zero scale.
        box.dailyPar = Add<BoxCollider>(daily);
        box.transform.localScale = Vector3.zero;
        resultControl r = Add<resultControl>("result");
        r.lbScore = Label("resultScore", r.gameObject);
        r.lbgold = Label("resultGold", r.gameObject);
        r.lbroad = Label("resultRoad", r.gameObject);
        r.lbbest = Label("resultBest", r.gameObject);
        r.lbscorebonus = Label("resultScoreBonus", r.gameObject);
        r.lbgoldbonus = Label("resultGoldBonus", r.gameObject);
        // The result labels are children of the result object, which also refers to the daily
        // panel.
        r.paneldaily = daily;
        // Resume also shows the pet and has a loading panel through Buttons.
        Buttons();
    }

    // ---- Demo: the plug-ins' demo scripts ----

    static void Demo()
    {
        GameObject cam = Cam();
        // The camera is raised to y 2 and turns around an object named center at the origin.
        cam.transform.position = new Vector3(0, 2, -10);
        Add<CFX_Demo_RotateCamera>(cam).rotationCenter = Obj("center").transform;
        GameObject fx = Panel("effect", null, true);
        Add<ParticleSystem>(fx);
        Add<ParticleSystem>(Obj("sparks", fx));
        Add<CFX3_AutoStopLoopedEffect>(fx);
        CFX3_Demo_Translate move = Add<CFX3_Demo_Translate>(fx);
        move.speed = 2;
        move.axis = Vector3.right;
        Add<CFX_ShurikenThreadFix>(fx);
        // The effect's auto-destruct only deactivates it. The burst below has its own stop after 1
        // second and its own auto-destruct, under a holder that goes once it has no children.
        Add<CFX_AutoDestructShuriken>(fx).OnlyDeactivate = true;
        GameObject holder = Panel("holder", null, true), burst = Obj("burst", holder);
        Add<CFX_AutodestructWhenNoChildren>(holder);
        Add<ParticleSystem>(burst);
        Add<CFX3_AutoStopLoopedEffect>(burst).effectDuration = 1;
        Add<CFX_AutoDestructShuriken>(burst);

        // Four items, ids 1 to 4, with two per slot. The equipment starts with ids 1 and 2, Sword
        // and Shield.
        Add<InvDatabase>("database").items = new List<InvBaseItem>
        {
            new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon },
            new InvBaseItem { id = 2, name = "Shield", slot = InvBaseItem.Slot.Shield },
            new InvBaseItem { id = 3, name = "Axe", slot = InvBaseItem.Slot.Weapon },
            new InvBaseItem { id = 4, name = "Buckler", slot = InvBaseItem.Slot.Shield },
        };
        InvEquipment equipment = Add<InvEquipment>("equipment");
        Add<EquipItems>(equipment.gameObject).itemIDs = new[] { 1, 2 };
        Add<EquipRandomItem>("randomItem").equipment = equipment;
        // One slot display each for Weapon and Shield, each with a child label.
        foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield })
        {
            UIEquipmentSlot s = Add<UIEquipmentSlot>("slot" + slot);
            s.equipment = equipment;
            s.slot = slot;
            s.label = Label("label" + slot, s.gameObject);
        }
        // Three SDK example menus. The host's gui command clicks their OnGUI buttons by label.
        Add<AccessTokenMenu>("AccessTokenMenu");
        Add<AppEvents>("AppEvents");
        Add<AppLinks>("AppLinks");
    }
}
