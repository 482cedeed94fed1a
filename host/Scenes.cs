// Builds the game's two scenes in code, as the engine would load them from the game's scene
// files: "Splash", and "Main" with the camera, the six screens, the environments and, under an
// inactive holder, the prefabs. Objects that would carry art are blank placeholders.
using ControlFreak2;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene as a tree of GameObjects, setting the script fields by hand and wiring each
/// button's onClick to a screen method. Start registers the two builders with SceneManager under
/// their scene names and loads Splash; BuildMain runs when the scene named Main is loaded. Small
/// helpers create, name, tag and parent every object. BuildMain fills the static prefab holder and
/// the effect fields before the projectile and weapon helpers read them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Tank and Wall assign these layer numbers; the mask given to Bullet is 1 &lt;&lt; 9 = 512,
    /// which selects only the wall layer.
    /// </summary>
    const int EnemyLayer = 8, WallLayer = 9;

    /// <summary>
    /// BuildMain sets all four before any call to Projectile or Arm, which read them; they hold the
    /// objects of the most recent Main build.
    /// </summary>
    static GameObject prefabs, muzzle, wallStrike, explosion;

    /// <summary>
    /// The root of the screens of the scene that is up.
    /// </summary>
    public static GameObject Canvas { get; private set; }

    /// <summary>
    /// Registers the scenes and loads the first, as the engine does when the game starts.
    /// </summary>
    public static void Start()
    {
        // Reset clears the objects, routines and saved values of an earlier run, so Start can be
        // called again for a fresh one.
        Engine.Reset();
        // The axes are zeroed here because CF2Input keeps them in a static dictionary that
        // Engine.Reset does not clear.
        CF2Input.SetAxis("Horizontal", 0);
        CF2Input.SetAxis("Vertical", 0);
        SceneManager.Register("Splash", BuildSplash);
        SceneManager.Register("Main", BuildMain);
        SceneManager.LoadScene("Splash");
        // A frame of length 0 moves no game time, but it ends with SceneManager.LoadPending, so
        // the load requested just above takes effect before the first command is read.
        Engine.Step(0);
    }

    static void BuildSplash()
    {
        // Each builder reassigns Canvas, so it always points at the screen root of the scene built
        // last.
        Canvas = Make("Canvas");
        var splash = Make("CompanySplash", Canvas).AddComponent<CompanySplash>();
        // GameSplash and Loading start inactive and reach CompanySplash through its fields, not by
        // a search by name.
        splash.GameSplash = Make("GameSplash", splash.gameObject, active: false);
        splash.GameSplash.AddComponent<GameSplash>();
        splash.Loading = Make("Loading", splash.gameObject, active: false);
    }

    static void BuildMain()
    {
        GameObject camera = Make("Main Camera", tag: "MainCamera", y: 25, z: -25);
        // Placed at (0, 25, -25) and pitched 45 degrees down, the camera's forward is (0, -0.71,
        // 0.71), which reaches y 0 after 25 units of z, at the world origin.
        camera.transform.eulerAngles = new Vector3(45, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>().mode = 1;
        Make("Ads").AddComponent<Ads>();
        Make("Origin", tag: "Origin");

        Canvas = Make("Canvas");
        // Only Menu starts active; each screen reaches the next through the GameObject fields set
        // below.
        var menu = Make("Menu", Canvas).AddComponent<Menu>();
        var theme = Make("ThemeSelection", Canvas, active: false).AddComponent<ThemeSelection>();
        var level = Make("LevelSelection", Canvas, active: false).AddComponent<LevelSelection>();
        var tank = Make("TankSelection", Canvas, active: false).AddComponent<TankSelection>();
        var play = Make("GamePlay", Canvas, active: false).AddComponent<GamePlay>();
        var over = Make("GameOver", Canvas, active: false).AddComponent<GameOver>();

        menu.ThemeScreen = theme.gameObject;
        menu.Loading = Make("Loading", menu.gameObject, active: false);
        // Program's click command finds a button by its object name and invokes onClick, so each
        // of these names calls its screen method directly.
        Button(menu.gameObject, "Play", menu.Play);
        Button(menu.gameObject, "RateUs", menu.RateUs);
        Button(menu.gameObject, "MoreApps", menu.MoreApps);
        Button(menu.gameObject, "WatchAd", menu.showAd);
        Button(menu.gameObject, "UnlockAll", menu.unlockall);
        Button(menu.gameObject, "Reset", menu.Reset);
        // Both popups start inactive and share menu.Hide as their close action.
        menu.AdNotAvailable = Popup(menu.gameObject, "AdNotAvailable", "Ad not available", "Hide", menu.Hide);
        menu.CoinsEarned = Popup(menu.gameObject, "CoinsEarned", "You earned 500 coins", "Hide", menu.Hide);

        theme.LevelScreen = level.gameObject;
        theme.MenuScreen = menu.gameObject;
        Button(theme.gameObject, "Forest", theme.BtnClick_ForestTheme);
        Button(theme.gameObject, "Desert", theme.BtnClick_DesertTheme);
        Button(theme.gameObject, "Back", theme.BtnClick_Back);

        level.ForestPanel = Make("ForestPanel", level.gameObject, active: false);
        level.DesertPanel = Make("DesertPanel", level.gameObject, active: false);
        level.Loading = Make("Loading", level.gameObject, active: false);
        level.TankScreen = tank.gameObject;
        level.ThemeScreen = theme.gameObject;
        // The array is filled in level order, so index n - 1 holds the button named Level n.
        level.LevelButton = new Button[20];
        for (int n = 1; n <= 20; n++)
        {
            // C# shares one for-loop variable across all iterations, so a lambda capturing n would
            // see 21 after the loop and every button would call BtnClickSetLevel(21); number is a
            // fresh copy for each button.
            int number = n;
            level.LevelButton[n - 1] = Button(level.gameObject, "Level" + n, () => level.BtnClickSetLevel(number));
            // Program's Print reads a button's text through GetComponentInChildren, so whatever
            // text a script writes into this empty label shows on the button's line.
            Label(level.LevelButton[n - 1].gameObject, "Label");
        }
        Button(level.gameObject, "Back", level.BtnClick_Back);

        tank.Loading = Make("Loading", tank.gameObject, active: false);
        tank.LevelScreen = level.gameObject;
        tank.MainScreen = play.gameObject;
        tank.coinsTxt = Label(tank.gameObject, "Coins");
        tank.TanksObject = Make("Tanks", tank.gameObject);
        // Nine display models, the same count as PlayerTanksPrefabs below; only the first starts
        // active.
        tank.Tanks = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            tank.Tanks[i] = Make("Tank" + (i + 1), tank.TanksObject, active: i == 0);
            tank.Tanks[i].AddComponent<Rotate>();
        }
        tank.priceTxt = Label(tank.TanksObject, "Price");
        // These four are Image components, whose fillAmount Program's look command prints after
        // the name.
        tank.Zoom = Make("Zoom", tank.TanksObject).AddComponent<Image>();
        tank.Damage = Make("Damage", tank.TanksObject).AddComponent<Image>();
        tank.Reload = Make("Reload", tank.TanksObject).AddComponent<Image>();
        tank.Ammo = Make("Ammo", tank.TanksObject).AddComponent<Image>();
        tank.NextBtn = Button(tank.TanksObject, "Next", tank.BtnClick_NextTank).gameObject;
        tank.PreviousBtn = Button(tank.TanksObject, "Previous", tank.BtnClick_PreviousTank).gameObject;
        tank.BuyPanel = Make("BuyPanel", tank.TanksObject);
        Button(tank.BuyPanel, "Buy", tank.BtnClick_BuyTank);
        tank.PlayPanel = Make("PlayPanel", tank.TanksObject);
        Button(tank.PlayPanel, "Select", tank.BtnClick_SelectTank);
        tank.Popup_LessCoins = Popup(tank.gameObject, "LessCoins", "Not enough coins", "Close", tank.BtnClick_ClosePopUp);
        tank.Popup_EarnedCoins = Popup(tank.gameObject, "EarnedCoins", "You earned 500 coins", "Close", tank.BtnClick_ClosePopUp);
        tank.Popup_NoAd = Popup(tank.gameObject, "NoAd", "No ad available", "Close", tank.BtnClick_ClosePopUp);
        Button(tank.gameObject, "WatchVideo", tank.BtnClick_WatchVideo);
        Button(tank.gameObject, "Back", tank.BtnClick_Back);

        // The holder is created inactive, so every template parented under it below is inactive in
        // the hierarchy as well.
        prefabs = Make("Prefabs", active: false);
        // The effects must exist before Projectile and Arm run, since both copy these static
        // fields.
        muzzle = Make("MuzzleEffect", prefabs);
        wallStrike = Make("WallStrikeEffect", prefabs);
        explosion = Make("TankExplodeEffect", prefabs);
        // Order matters: the player loop picks weapons[i % 3] and LevelSet receives weapons[0] and
        // weapons[2]. Shell and Missile share the Bullet tag; only Bomb gets gravity and the Bomb
        // script.
        GameObject[] weapons = { Projectile("Shell", "Bullet", false), Projectile("Missile", "Bullet", true), Projectile("Bomb", "Bomb", false) };
        // The enemy missile is a separate template tagged Missile, while the player's missile is
        // tagged Bullet.
        GameObject enemyMissile = Projectile("EnemyMissile", "Missile", true);

        play.Loading = Make("Loading", play.gameObject, active: false);
        // Both themes get identical ground here; only their names differ.
        play.ForestTheme = Theme("ForestTheme");
        play.DesertTheme = Theme("DesertTheme");
        // Both level sets share the same enemy weapons and layout; the player's missile,
        // weapons[1], is not given to enemies.
        play.ForestLevelsPrefab = LevelSet("ForestLevels", weapons[0], enemyMissile, weapons[2]);
        play.DesertLevelsPrefab = LevelSet("DesertLevels", weapons[0], enemyMissile, weapons[2]);
        play.GameOverScreen = over.gameObject;
        play.MenuScreen = menu.gameObject;
        play.EnemyCount = Label(play.gameObject, "EnemyCount");
        // The joystick is an empty object, since the host feeds the axes through CF2Input.SetAxis.
        play.CFreakCanvas = Make("Controls", play.gameObject);
        Make("Joystick", play.CFreakCanvas);
        Button(play.CFreakCanvas, "Pause", play.BtnClick_Pause);
        play.PauseScreen = Make("PauseScreen", play.gameObject, active: false);
        Button(play.PauseScreen, "Resume", play.BtnClick_Resume);
        Button(play.PauseScreen, "Restart", play.BtnClick_Restart);
        Button(play.PauseScreen, "Home", play.BtnClick_Home);
        play.PlayerTanksPrefabs = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            // Player tanks stay on layer 0 at the origin, parented under the inactive prefab
            // holder rather than under a level.
            GameObject player = Tank("PlayerTank" + (i + 1), "Player", 0, prefabs, 0, 0);
            Make("Body", player, "PlayerBody");
            GameObject gun = Make("Gun", player, "PlayerGun", y: 0.8f);
            player.AddComponent<PlayerController>();
            var shoots = player.AddComponent<TankShoots>();
            shoots.IsPlayer = true;
            // Tanks 1, 4 and 7 fire shells, 2, 5 and 8 homing missiles, 3, 6 and 9 bombs.
            Arm(shoots, gun, weapons[i % 3], 0.4f);
            play.PlayerTanksPrefabs[i] = player;
        }

        over.MenuScreen = menu.gameObject;
        over.MainScreen = play.gameObject;
        over.Loading = Make("Loading", over.gameObject, active: false);
        // Replay and Home are children of the GameOver screen itself, not of either panel, so they
        // are present for both outcomes.
        over.PassPanel = Make("PassPanel", over.gameObject, active: false);
        Label(over.PassPanel, "Message", "Level passed");
        Button(over.PassPanel, "Next", over.BtnClick_Next);
        over.FailPanel = Make("FailPanel", over.gameObject, active: false);
        Label(over.FailPanel, "Message", "Level failed");
        Button(over.gameObject, "Replay", over.BtnClick_Replay);
        Button(over.gameObject, "Home", over.BtnClick_Home);
    }

    /// <summary>
    /// Sets tag, parent, local position and active state in that order. A null parent makes
    /// parent?.transform null, which leaves the object at the root; active false sets only this
    /// object's own flag, yet children made under it later are still inactive in the hierarchy.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var item = new GameObject(name) { tag = tag };
        item.transform.SetParent(parent?.transform);
        item.transform.localPosition = new Vector3(x, y, z);
        item.SetActive(active);
        return item;
    }

    /// <summary>
    /// The label is returned so that callers can keep it in a screen field.
    /// </summary>
    static Text Label(GameObject parent, string name, string text = "")
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The Button is returned for callers that store it, such as the level buttons and the tank
    /// screen's Next and Previous.
    /// </summary>
    static Button Button(GameObject parent, string name, UnityAction click)
    {
        var button = Make(name, parent).AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// The close button is named by close, so the command that dismisses this popup is click
    /// followed by that text.
    /// </summary>
    static GameObject Popup(GameObject parent, string name, string message, string close, UnityAction click)
    {
        GameObject popup = Make(name, parent, active: false);
        Label(popup, "Message", message);
        Button(popup, close, click);
        return popup;
    }

    /// <summary>
    /// An environment with its ground, whose top is at height 0.
    /// </summary>
    static GameObject Theme(string name)
    {
        GameObject theme = Make(name, active: false);
        // A 100 by 1 by 100 box centred at y -0.5 spans y -1 to 0 and x and z -50 to 50.
        Make("Ground", theme, y: -0.5f).AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        return theme;
    }

    /// <summary>
    /// A shell, a homing missile or a lobbed bomb, with the effects it leaves.
    /// </summary>
    static GameObject Projectile(string name, string tag, bool homing)
    {
        // Parented under prefabs, so this must run after BuildMain has set that holder.
        GameObject projectile = Make(name, prefabs, tag);
        // Gravity is on only for the Bomb tag.
        projectile.AddComponent<Rigidbody>().useGravity = tag == "Bomb";
        projectile.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
        projectile.AddComponent<AudioSource>();
        if (tag == "Bomb")
        {
            var bomb = projectile.AddComponent<Bomb>();
            bomb.GunMuzzleEffect = muzzle;
            bomb.WallStrikeEffect = wallStrike;
            bomb.TankExplodeEffect = explosion;
        }
        else
        {
            var bullet = projectile.AddComponent<Bullet>();
            // 1 << 9 = 512, a mask holding only the wall layer.
            bullet.collisionmask = 1 << WallLayer;
            bullet.GunMuzzleEffect = muzzle;
            bullet.WallStrikeEffect = wallStrike;
            bullet.TankExplodeEffect = explosion;
        }
        if (homing)
        {
            projectile.AddComponent<Missilechase>();
            projectile.AddComponent<NavMeshAgent>().speed = 8;
        }
        return projectile;
    }

    static GameObject Tank(string name, string tag, int layer, GameObject parent, float x, float z)
    {
        GameObject tank = Make(name, parent, tag, x: x, z: z);
        tank.layer = layer;
        tank.AddComponent<Rigidbody>().useGravity = false;
        // Centre 0.5 up and height 1 put the box's base at the tank's own origin, so a tank at y 0
        // rests on the ground top.
        var box = tank.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 0.5f, 0);
        box.size = new Vector3(1.6f, 1, 1.6f);
        tank.AddComponent<AudioSource>();
        return tank;
    }

    /// <summary>
    /// One weapon slot whose spawn point sits in front of the gun. Shells fire at ShootSpeed 10,
    /// the speed that Bullet's bounce ray looks one frame ahead for.
    /// </summary>
    static void Arm(TankShoots shoots, GameObject gun, GameObject weapon, float delay)
    {
        // Size is 1 and each array below has one entry, index 0 for the single slot.
        shoots.Size = 1;
        // The spawn point is 1.2 ahead of the gun along the gun's local z.
        shoots.SpawnPoints = new[] { Make("SpawnPoint", gun, z: 1.2f).transform };
        shoots.BulletType = new[] { weapon };
        shoots.BulletDamage = new[] { 1 };
        // Shells get 3 wall collisions and other weapons 1; the test is by template name, so
        // renaming Shell changes this.
        shoots.WallCollisions = new[] { weapon.name == "Shell" ? 3 : 1 };
        // True exactly for templates that carry Missilechase, which Projectile adds only when
        // homing is set.
        shoots.ChaseMode = new[] { weapon.GetComponent<Missilechase>() != null };
        shoots.ShootSpeed = 10;
        shoots.ShootDelay = delay;
        shoots.BulletMuzzleEffect = muzzle;
    }

    /// <summary>
    /// 20 inactive levels. Each has the spawn point near its origin, a wall in front that hides the
    /// enemies from it, a wall behind, and one to three enemies: a shell gunner, then a missile
    /// launcher from the second level of three, then a bomber on every third level.
    /// </summary>
    static GameObject LevelSet(string name, GameObject shell, GameObject missile, GameObject bomb)
    {
        // The set and its twenty inactive levels sit under the prefab holder; ActivateLevel
        // receives them in order, Level n at index n - 1.
        GameObject set = Make(name, prefabs);
        var levels = new GameObject[20];
        for (int n = 1; n <= 20; n++)
        {
            levels[n - 1] = Make("Level" + n, set, active: false);
            // Spawn at z -2, walls at z 7 and -7, enemies at z 14, so the front wall lies between
            // the spawn and the enemies.
            Make("Spawnpoint", levels[n - 1], "Spawnpoint", z: -2);
            // Each wall is 12 wide centred on x 0, spanning x -6 to 6, and 2 high from y 0 to 2.
            Wall(levels[n - 1], 7);
            Wall(levels[n - 1], -7);
            Enemy(levels[n - 1], 0, shell, 1.5f);
            // n % 3 runs 1, 2, 0, so Level 1 has one enemy, Level 2 two and Level 3 three,
            // repeating; Level 20 gives 20 % 3 = 2, a gunner and a launcher.
            if (n % 3 != 1)
            {
                Enemy(levels[n - 1], -6, missile, 1.5f);
            }
            if (n % 3 == 0)
            {
                // The bomber fires every 3 seconds, the other two every 1.5.
                Enemy(levels[n - 1], 6, bomb, 3);
            }
        }
        set.AddComponent<ActivateLevel>().LevelsPrefab = levels;
        return set;
    }

    static void Wall(GameObject level, float z)
    {
        GameObject wall = Make("Wall", level, "Wall", y: 1, z: z);
        // The wall layer is the one selected by the shells' collisionmask.
        wall.layer = WallLayer;
        wall.AddComponent<BoxCollider>().size = new Vector3(12, 2, 1);
    }

    static void Enemy(GameObject level, float x, GameObject weapon, float delay)
    {
        // Enemies stand at z 14 on EnemyLayer, at the x the caller gives: -6, 0 or 6.
        GameObject enemy = Tank("Enemy", "Enemy", EnemyLayer, level, x, 14);
        GameObject gun = Make("EnemyGun", enemy, y: 0.8f);
        // TankShoots comes first, so that it switches the controller off before the controller's
        // first Update.
        var shoots = enemy.AddComponent<TankShoots>();
        enemy.AddComponent<PlayerController>();
        // Set before Arm, which puts the spawn point on this same gun.
        shoots.EnemyGun = gun;
        Arm(shoots, gun, weapon, delay);
    }
}
