// The game's scenes as Unity would load them, built in code by the start: each object holds the
// project's real components with the public fields, tags and gaze handlers that the scene holds.
// Art and sound are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Load runs each builder with Engine.building set, which makes Wake do nothing, and only
/// then wakes the root objects. That is why the fields, buttons and child objects set here are all
/// in place before any component's Awake or OnEnable runs.
/// </summary>
public static class Scenes {
    /// <summary>
    /// A name with no builder makes Engine.Load print an error and keep the current scene. Story
    /// and couch variants share one builder and differ only by gameType (0 story, 1 couch). Level 2
    /// and level 3 get the same timed-wave layout.
    /// </summary>
    public static void Register() {
        Engine.Register("splash", Splash);
        Engine.Register("preMainMenu", PreMainMenuScene);
        Engine.Register("putVrON", PutVrOn);
        Engine.Register("MainMenu", MainMenu);
        Engine.Register("storyModeTutorial", () => Tutorial(0));
        Engine.Register("couchModeTutorial", () => Tutorial(1));
        // Only the two level-1 names pass scripted as true, which builds trigger zones and fixed
        // spawn points instead of the timed Spawner.
        Engine.Register("Level1OptimizedV2", () => Level(0, true));
        Engine.Register("Level1CouchOptimizedV2", () => Level(1, true));
        Engine.Register("level2", () => Level(0, false));
        Engine.Register("level2Couch", () => Level(1, false));
        Engine.Register("level3", () => Level(0, false));
        Engine.Register("level3Couch", () => Level(1, false));
        Engine.Register("Death", Death);
        Engine.Register("win", Win);
    }

    /// <summary>
    /// With a null parent the object stays a root. Roots are what Engine.Load wakes after building,
    /// and what the next load destroys unless they are kept on load.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, string tag = "Untagged") {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        return go;
    }

    /// <summary>
    /// Only roots are placed this way, so the position given is the world position.
    /// </summary>
    static GameObject Make(string name, Vector3 position, string tag = "Untagged") {
        GameObject go = Make(name, null, tag);
        go.transform.position = position;
        return go;
    }

    /// <summary>
    /// The text is empty unless one is given; it sits under the parent, so it is hidden whenever
    /// the parent is inactive.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "") {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The maximum is fixed at 100, so the value is the share of the bar filled at the start: the
    /// shield's 50 shows half a bar.
    /// </summary>
    static Slider Bar(string name, Transform parent, float value) {
        Slider bar = Make(name, parent).AddComponent<Slider>();
        bar.maxValue = 100f;
        bar.value = value;
        return bar;
    }

    /// The slider that fills while its button is held, hidden until then.
    static GameObject HoldSlider(string name, Transform parent, float seconds) {
        // The length of the hold in seconds becomes the slider's maximum. For example, the
        // tutorial's next slider gets 3 and the death menu's sliders get 2.
        GameObject go = Make(name, parent);
        go.AddComponent<Slider>().maxValue = seconds;
        // Starting inactive, the slider is skipped by Wake and hidden until something activates
        // it.
        go.SetActive(false);
        return go;
    }

    /// A button whose event trigger calls enter and exit as the gaze comes and goes.
    static GameObject Button(string name, Transform parent, Action enter, Action exit = null) {
        // The delegates are bound to the controller instance that the caller created just before,
        // so a controller must exist before its buttons. Exit may stay null, which GazeInput
        // checks before calling it.
        GameObject go = Make(name, parent);
        GazeTrigger trigger = go.AddComponent<GazeTrigger>();
        trigger.enter = enter;
        trigger.exit = exit;
        return go;
    }

    /// <summary>
    /// Every builder calls this exactly once, so each scene has one object tagged MainCamera for
    /// Camera.main to find. Its GazeInput is the one whose target Program.Look sets. In levels it
    /// is parented under the head, so it turns with CardboardHead's pitch.
    /// </summary>
    static GameObject MainCamera(Transform parent = null) {
        GameObject go = Make("Main Camera", parent, "MainCamera");
        go.AddComponent<Camera>();
        go.AddComponent<GazeInput>();
        return go;
    }

    static void Splash() {
        MainCamera();
        // Kept across scenes: source 0 is the menu music, source 1 the game music.
        GameObject data = Make("DataHandler", null, "DataHandler");
        data.AddComponent<AudioSource>();
        data.AddComponent<AudioSource>();
        data.AddComponent<DataHandler>();
        Make("Splash").AddComponent<splash>();
    }

    static void PreMainMenuScene() {
        MainCamera();
        GameObject menu = Make("PreMainMenu");
        menu.AddComponent<AudioSource>();
        PreMainMenu controller = menu.AddComponent<PreMainMenu>();
        // The icon on show tells the sound's state; looking at it switches the sound.
        controller.audioOn = Button("audioOn", menu.transform, controller.toggleAudioOff);
        controller.audioOff = Button("audioOff", menu.transform, controller.toggleAudioOn);
        // Only the audioOn icon is visible at the start.
        controller.audioOff.SetActive(false);
        Button("exit", menu.transform, controller.exitGame);
        Button("continue", menu.transform, controller.loadLevel);
    }

    static void PutVrOn() {
        MainCamera();
        // The slider and the text are children of the countdown object, so they are woken and
        // destroyed with it.
        putOnVr countdown = Make("PutOnVr").AddComponent<putOnVr>();
        countdown.startTime = 5;
        countdown.slider = Make("countdownSlider", countdown.transform).AddComponent<Slider>();
        countdown.slider.maxValue = 5f;
        countdown.text = Label("countdownText", countdown.transform);
    }

    static void MainMenu() {
        MainCamera();
        // MenuBunny is its own root, outside the menu hierarchy.
        Make("MenuBunny").AddComponent<MenuRotating>().speed = 30f;
        GameObject menu = Make("MainMenu");
        menu.AddComponent<AudioSource>();
        MainMenuController controller = menu.AddComponent<MainMenuController>();
        Transform t = menu.transform;
        // Each button calls the Enter and Exit pair that its controller method names show, for
        // example storyEnter and storyExit for the story button.
        controller.storyMode = Button("story", t, controller.storyEnter, controller.storyExit);
        controller.couchMode = Button("couch", t, controller.couchEnter, controller.couchExit);
        controller.Exit = Button("exit", t, controller.exitEnter, controller.exitExit);
        controller.back = Button("back", t, controller.backEnter, controller.backExit);
        controller.stage1 = Button("stage1", t, controller.stage1Enter, controller.stage1Exit);
        controller.stage2 = Button("stage2", t, controller.stage2Enter, controller.stage2Exit);
        controller.stage3 = Button("stage3", t, controller.stage3Enter, controller.stage3Exit);
        // The stage labels are children of their stage buttons, so they stay hidden as long as the
        // buttons are.
        controller.stage1Text = Label("stage1Text", controller.stage1.transform);
        controller.stage2Text = Label("stage2Text", controller.stage2.transform);
        controller.stage3Text = Label("stage3Text", controller.stage3.transform);
        controller.stage1HighScore = Label("stage1HighScore", controller.stage1.transform);
        controller.stage2HighScore = Label("stage2HighScore", controller.stage2.transform);
        controller.stage3HighScore = Label("stage3HighScore", controller.stage3.transform);
        // stage1Lock lies over the second stage button and stage2Lock over the third.
        controller.stage1Lock = Make("stage1Lock", controller.stage2.transform);
        controller.stage2Lock = Make("stage2Lock", controller.stage3.transform);
        // Sliders 1 to 3 are two-second holds; sliders 4 to 7 take three seconds.
        controller.slider1 = HoldSlider("slider1", t, 2f);
        controller.slider2 = HoldSlider("slider2", t, 2f);
        controller.slider3 = HoldSlider("slider3", t, 2f);
        controller.slider4 = HoldSlider("slider4", t, 3f);
        controller.slider5 = HoldSlider("slider5", t, 3f);
        controller.slider6 = HoldSlider("slider6", t, 3f);
        controller.slider7 = HoldSlider("slider7", t, 3f);
        // At load only the story, couch and exit buttons are active. GazeInput ignores a target
        // that is not activeInHierarchy, so gazing at a hidden stage button does nothing until it
        // is shown.
        foreach (GameObject stagePanel in new[] { controller.back, controller.stage1, controller.stage2, controller.stage3 })
            stagePanel.SetActive(false);
    }

    static void Tutorial(int gameType) {
        MainCamera();
        GameObject tutorial = Make("Tutorial");
        tutorial.AddComponent<AudioSource>();
        // One controller type serves both tutorials; only gameType tells them apart.
        storyModeTutorialController controller = tutorial.AddComponent<storyModeTutorialController>();
        controller.gameType = gameType;
        controller.howToPlay = Label("howToPlay", tutorial.transform, "HOW TO PLAY");
        controller.nextText = Label("nextText", tutorial.transform, "NEXT");
        // Holding the next button fills a three-second slider.
        controller.nextSlider = HoldSlider("nextSlider", tutorial.transform, 3f);
        Button("next", tutorial.transform, controller.nextEnter, controller.nextExit);
    }

    static void Death() {
        MainCamera();
        GameObject menu = Make("DeathMenu");
        // Source 0 is the click of a finished hold, source 1 plays when the screen opens.
        menu.AddComponent<AudioSource>();
        menu.AddComponent<AudioSource>();
        deathMenuController controller = menu.AddComponent<deathMenuController>();
        // The label starts with only its caption.
        controller.text = Label("result", menu.transform, "BUNNIES KILLED : ");
        controller.slider1 = HoldSlider("slider1", menu.transform, 2f);
        controller.slider2 = HoldSlider("slider2", menu.transform, 2f);
        // Retry and main menu each have their own two-second slider.
        controller.retry = Button("retry", menu.transform, controller.retryEnter, controller.retryExit);
        controller.mainMenu = Button("mainMenu", menu.transform, controller.mainMenuEnter, controller.mainMenuExit);
    }

    static void Win() {
        MainCamera();
        GameObject menu = Make("WinMenu");
        menu.AddComponent<AudioSource>();
        menu.AddComponent<AudioSource>();
        youWinMenuController controller = menu.AddComponent<youWinMenuController>();
        // The title is a plain label that the controller holds no field for.
        Label("title", menu.transform, "YOU WIN");
        controller.slider1 = HoldSlider("slider1", menu.transform, 2f);
        controller.cont = Button("continue", menu.transform, controller.continueEnter, controller.continueExit);
    }

    /// A level: the player with the Cardboard head, three towers with their guns and menus, the HUD,
    /// perks, and the scripted waves of level 1 or the timed waves of the other levels. Story
    /// levels (gameType 0) count kills, couch levels keep the score.
    static void Level(int gameType, bool scripted) {
        // The enemies are built first and turned into prefabs. Engine.Prefab removes them from the
        // scene's objects, so they never wake or get messages. Their indices are 0 Bunny (100
        // health), 1 BlackBunny (120) and 2 GiantBunny (200), which the spawner arrays below rely
        // on.
        GameObject[] enemies = { Enemy("Bunny", 100f), Enemy("BlackBunny", 120f), Enemy("GiantBunny", 200f) };

        // Show finds the player by the Player tag. Its capsule keeps the default 0.5 radius that
        // the trigger overlap test uses.
        GameObject player = Make("Player", null, "Player");
        player.AddComponent<AudioSource>();
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<Rigidbody>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.speed = 3f;
        movement.walkWhenLookDown = true;
        // The two thresholds lie 20 degrees either side of level, written as 0 to 360 angles (340
        // = 360 - 20).
        movement.ForwardthresholdAngle = 20;
        movement.BackwardthresholdAngle = 340;
        movement.freezeYPosition = true;
        // CardboardHead turns this object to the typed pitch. The camera, as its child, turns with
        // it, and StereoController finds the head through its parents.
        GameObject head = Make("CardboardHead", player.transform, "CardboardHeadController");
        head.AddComponent<CardboardHead>();
        GameObject camera = MainCamera(head.transform);
        camera.AddComponent<StereoController>();
        // GunPointer registers itself with this camera's GazeInput in its Start, so in levels the
        // gazed object also reaches the gun.
        camera.AddComponent<GunPointer>();

        // The HUD hangs under the camera, so it moves with the view.
        GameObject hud = Make("HUD", camera.transform);
        PlayerHealth health = player.AddComponent<PlayerHealth>();
        health.startingShield = 50;
        health.healthSlider = Bar("healthSlider", hud.transform, 100f);
        // The shield bar starts at 50, the same as startingShield just above.
        health.shieldSlider = Bar("shieldSlider", hud.transform, 50f);
        health.healthSlider2 = Bar("healthSlider2", hud.transform, 100f);
        health.healthSlider3 = Bar("healthSlider3", hud.transform, 100f);
        health.damageImage = Make("damageImage", hud.transform).AddComponent<Image>();
        // The damage overlay starts fully transparent.
        health.damageImage.color = Color.clear;
        // The score counter gets the same gameType as the level, so story levels and couch levels
        // use the same HUD labels.
        score counter = hud.AddComponent<score>();
        counter.gameType = gameType;
        counter.curentkills = Label("kills", hud.transform);
        counter.curentkills1 = Label("kills1", hud.transform);
        counter.curentkills2 = Label("kills2", hud.transform);

        // Each perk is a trigger sphere with the default 0.5 radius; with the player's 0.5 the two
        // overlap within 1 unit on the ground. Walking along x = 0, the player enters the health
        // perk at z = 13.
        Perk("HealthPerk", new Vector3(0f, 0f, 14f));
        Perk("ShieldPerk", new Vector3(0f, 0f, 30f));

        GameObject[] fenceSets = new GameObject[4], treesSets = new GameObject[4];
        for (int n = 0; n < 4; n++) {
            fenceSets[n] = Make("fences" + n);
            treesSets[n] = Make("trees" + n);
            // Sets 0 and 1 start active and sets 2 and 3 inactive; every tower menu shares these
            // same arrays.
            fenceSets[n].SetActive(n < 2);
            treesSets[n].SetActive(n < 2);
        }
        // Damage and time between bullets per tower: pistol 20 every 0.9 s, shotgun 50 every 1.5
        // s, machine gun 10 every 0.2 s. All three sit at (0, 1, 0) and carry a barrel tagged
        // GunBarrel.
        GameObject[] towers = { Tower("pistol", 20, 0.9f), Tower("shotgun", 50, 1.5f), Tower("machineGun", 10, 0.2f) };
        // The menus are built while all three towers are still active, and each menu is handed all
        // three towers.
        for (int n = 0; n < 3; n++) TowerMenu(towers, n, fenceSets, treesSets);
        // Only the pistol is left active; its barrel is then the only active GunBarrel for the
        // pointer's tag search to find.
        towers[1].SetActive(false);
        towers[2].SetActive(false);

        if (scripted) {
            // Zone k lies 8 units further on than zone k-1; the points of its wave lie 20 units off
            // to each side, 10 units past it.
            level1Spawner spawner = player.AddComponent<level1Spawner>();
            spawner.enemies = enemies;
            // Point p gets x = -20 for even p and +20 for odd p, and z = 8 × wave + 2. For
            // example, p = 6 is in wave 4 at (-20, 0, 34), 10 past zone 4 at z 24.
            int[] waveOfPoint = { 1, 1, 2, 2, 3, 3, 4, 5, 5, 6, 7, 8, 9, 9, 9 };
            spawner.spawnLocations = new GameObject[waveOfPoint.Length];
            for (int p = 0; p < waveOfPoint.Length; p++)
                spawner.spawnLocations[p] = Make("spawnLocation" + p, new Vector3(p % 2 == 0 ? -20f : 20f, 0f, 8f * waveOfPoint[p] + 2f));
            for (int k = 1; k <= 9; k++) {
                // Zones 1 to 9 sit at z 0, 8, … 64 on x = 0, each tagged with its own name.
                BoxCollider zone = Make("spawnTriger" + k, new Vector3(0f, 0f, 8f * (k - 1)), "spawnTriger" + k).AddComponent<BoxCollider>();
                zone.isTrigger = true;
                // The overlap test uses this radius whatever the collider's shape. With the
                // player's 0.5, zone 2 at z 8 is entered once the player, walking on x = 0, comes
                // within 3.5 units, at z 4.5.
                zone.radius = 3f;
            }
        } else {
            Spawner spawner = Make("Spawner").AddComponent<Spawner>();
            // The three enemy pools grow: Bunny alone, then Bunny and BlackBunny, then all three.
            spawner.enemy = new[] { enemies[0] };
            spawner.enemy1 = new[] { enemies[0], enemies[1] };
            spawner.enemy2 = enemies;
            spawner.spawnPos = Make("spawnPos", new Vector3(0f, 0f, 25f));
        }
    }

    static void Perk(string tag, Vector3 position) {
        // Each perk is named and tagged alike.
        SphereCollider collider = Make(tag, position, tag).AddComponent<SphereCollider>();
        collider.isTrigger = true;
    }

    /// A tower with its gun, whose barrel the gaze pointer and the player's health find by tag.
    static GameObject Tower(string name, int damage, float timeBetweenBullets) {
        GameObject tower = Make(name, new Vector3(0f, 1f, 0f));
        // The barrel is a child of the tower, so deactivating a tower hides its barrel, effects
        // and gun too.
        GameObject barrel = Make("GunBarrel", tower.transform, "GunBarrel");
        barrel.AddComponent<ParticleSystem>();
        barrel.AddComponent<LineRenderer>();
        barrel.AddComponent<Light>();
        barrel.AddComponent<AudioSource>();
        GunShooting gun = barrel.AddComponent<GunShooting>();
        gun.damage = damage;
        gun.timeBetweenBullets = timeBetweenBullets;
        // The gun holds the tower root it belongs to.
        gun.gun = tower;
        return tower;
    }

    /// The in-game menu of tower n: buttons to the other towers, back to the main menu and pause.
    static void TowerMenu(GameObject[] towers, int n, GameObject[] fenceSets, GameObject[] treesSets) {
        // The menu is a child of tower n, so it is shown only while that tower is active. The
        // field i tells the controller which tower it sits on.
        GameObject menu = Make("TowerMenu", towers[n].transform);
        menu.AddComponent<AudioSource>();
        towerController controller = menu.AddComponent<towerController>();
        Transform t = menu.transform;
        controller.i = n;
        controller.pistol = towers[0];
        controller.shotgun = towers[1];
        controller.machineGun = towers[2];
        controller.fenceSets = fenceSets;
        controller.treesSets = treesSets;
        // All five hold sliders of a tower menu take one second.
        controller.slider1 = HoldSlider("slider1", t, 1f);
        controller.slider2 = HoldSlider("slider2", t, 1f);
        controller.slider3 = HoldSlider("slider3", t, 1f);
        controller.slider4 = HoldSlider("slider4", t, 1f);
        controller.slider5 = HoldSlider("slider5", t, 1f);
        controller.button1 = Button("pistolButton", t, controller.t1Enter, controller.t1Exit);
        controller.button2 = Button("shotgunButton", t, controller.t2Enter, controller.t2Exit);
        controller.button3 = Button("machineGunButton", t, controller.t3Enter, controller.t3Exit);
        Button("mainMenuButton", t, controller.mEnter, controller.mExit);
        // The pause label is a child of the pause button and starts as "Pause Game".
        controller.pauseText = Label("pauseText", Button("pauseButton", t, controller.pEnter, controller.pExit).transform, "Pause Game");
    }

    /// An enemy prefab: it chases on its agent, attacks within reach of its trigger sphere, and
    /// sinks when the half-second Dead clip's event calls StartSinking.
    static GameObject Enemy(string name, float startingHealth) {
        GameObject enemy = Make(name, null, "Enemy");
        // Each frame Engine.Step moves an agent by speed × 0.02, so at speed 1 an enemy covers 1
        // unit a second toward its destination.
        enemy.AddComponent<NavMeshAgent>().speed = 1f;
        enemy.AddComponent<Rigidbody>();
        enemy.AddComponent<CapsuleCollider>();
        // The reach sphere is the enemy's only trigger. With the player's 0.5 capsule, the two
        // overlap within 1.5 units on the ground. The enemy's own capsule is not a trigger, so it
        // overlaps nothing by itself.
        SphereCollider reach = enemy.AddComponent<SphereCollider>();
        reach.isTrigger = true;
        reach.radius = 1f;
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<AudioSource>();
        // Firing the Dead trigger schedules SendMessage("StartSinking") on the enemy 0.5 s later.
        // The message is skipped if the animator is gone by then.
        enemy.AddComponent<Animator>().AddEvent("Dead", 0.5f, "StartSinking");
        Make("HitParticles", enemy.transform).AddComponent<ParticleSystem>();
        // Renderer.CloneFor copies the materials, so each spawned enemy gets its own two materials
        // to recolour.
        Make("Body", enemy.transform).AddComponent<SkinnedMeshRenderer>().materials = new[] { new Material(), new Material() };
        enemy.AddComponent<EnemyHealth>().startingHealth = startingHealth;
        enemy.AddComponent<EnemyMovement>();
        enemy.AddComponent<EnemyAttack>();
        // Every object below the enemy is taken out of the scene along with it, so nothing in the
        // prefab wakes. Clones are made from it instead.
        return Engine.Prefab(enemy);
    }
}
