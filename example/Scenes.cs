using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Hooks;
using Space;
using Space.Extra;
using Space.Weapon;

/// <summary>
/// Builds the scenes in code, as the editor would have laid them out.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.Register("Main", BuildMain);
        SceneManager.Register("Level1", () => BuildLevel(1, true));
        SceneManager.Register("Level2", () => BuildLevel(2, false));
    }

    static GameObject Node(string name, Transform parent)
    {
        GameObject node = new GameObject(name);
        node.transform.SetParent(parent, false);
        return node;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Node(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Btn(string name, Transform parent, string text, UnityAction onClick)
    {
        Button button = Node(name, parent).AddComponent<Button>();
        Label(name + "Text", button.transform, text);
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    static Image[] Images(string name, Transform parent, bool enabled)
    {
        Image[] images = new Image[3];
        for (int k = 0; k < images.Length; k++)
        {
            images[k] = Node(name + k, parent).AddComponent<Image>();
            images[k].enabled = enabled;
        }
        return images;
    }

    /// <summary>
    /// Prefabs wait under an inactive object, out of play.
    /// </summary>
    static Transform Prefabs()
    {
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        return prefabs.transform;
    }

    static void BuildMain()
    {
        Transform canvas = Node("Canvas", null).transform;
        ManagerHook manager = Node("ManagerHook", null).AddComponent<ManagerHook>();
        manager.masterMixer = new AudioMixer();
        manager.diamantesText = Label("Diamonds", canvas, "");
        manager.mainMenu = Node("MainMenu", canvas).AddComponent<PanelHook>();
        NivelesHook niveles = Node("Niveles", canvas).AddComponent<NivelesHook>();
        PanelHook settings = Node("Settings", canvas).AddComponent<PanelHook>();

        Btn("Play", manager.mainMenu.transform, "Play", () => manager.CambiarMenu(niveles));
        Btn("Options", manager.mainMenu.transform, "Settings", () => manager.MostrarSubPanel(settings));

        manager.musicConfigText = Label("MusicConfig", settings.transform, "");
        Btn("Music", settings.transform, "Music", manager.CambiarVolumenMusica);
        manager.soundConfigText = Label("SoundConfig", settings.transform, "");
        Btn("Sound", settings.transform, "Sound", manager.CambiarVolumenSonido);
        Btn("SettingsBack", settings.transform, "Back", manager.RetrocederMenus);

        niveles.galaxyTravelText = Label("GalaxyTravel", niveles.transform, "");
        niveles.goToNextLevelBtn = Btn("NextLevel", niveles.transform, "", niveles.PlayNextLevel);
        niveles.registroContent = Node("Registros", niveles.transform).transform;
        Btn("NivelesBack", niveles.transform, "Back", manager.RetrocederMenus);
        niveles.musicBg = Node("MusicBg", null).AddComponent<AudioSource>();
        niveles.musicBg.Play();
        niveles.loadingPanel = Node("Loading", canvas).AddComponent<PanelHook>();
        Label("LoadingText", niveles.loadingPanel.transform, "Loading...");
        niveles.scenas = new string[] { "Level1", "Level2" };

        TravelSok row = Node("TravelSok", Prefabs()).AddComponent<TravelSok>();
        row.levelText = Label("RowLevel", row.transform, "");
        row.scoreText = Label("RowScore", row.transform, "");
        row.stars = Images("RowStar", row.transform, false);
        niveles.registroPrefab = row.gameObject;

        PopInfo pop = Node("PopInfo", canvas).AddComponent<PopInfo>();
        pop.tTitulo = Label("PopTitle", pop.transform, "");
        pop.tInfo = Label("PopText", pop.transform, "");
        pop.firstButton = Btn("PopAccept", pop.transform, "", null);
        pop.secondButton = Btn("PopCancel", pop.transform, "", null);
        pop.extraButton = Btn("PopOk", pop.transform, "Ok", null);
    }

    static GameObject Shot<T>(string name, Transform prefabs, int damage, float speed) where T : Proyectil
    {
        GameObject shot = Node(name, prefabs);
        shot.AddComponent<Rigidbody>();
        shot.AddComponent<Collider>().size = new Vector3(0.3f, 0.3f, 1);
        T proyectil = shot.AddComponent<T>();
        proyectil.damage = damage;
        proyectil.speed = speed;
        return shot;
    }

    /// <summary>
    /// A wave waits off screen, on the right, until SpawnManager sends it towards the ship.
    /// </summary>
    static GameObject Wave(string name)
    {
        GameObject wave = Node(name, null);
        wave.transform.position = new Vector3(12, 0);
        wave.AddComponent<Rigidbody>();
        wave.SetActive(false);
        return wave;
    }

    static void Rock<T>(string name, GameObject wave, float y, int shield, int points) where T : Asteroide
    {
        GameObject rock = Node(name, wave.transform);
        rock.transform.position = new Vector3(12, y);
        rock.AddComponent<Collider>();
        T asteroide = rock.AddComponent<T>();
        asteroide.escudoLife = shield;
        asteroide.points = points;
    }

    static GameObject Point(string name, bool finish)
    {
        GameObject wave = Wave(name);
        wave.AddComponent<Collider>().size = new Vector3(1, 12, 1);
        CheckPoint point = wave.AddComponent<CheckPoint>();
        point.isCheckPoint = !finish;
        point.isFinishPoint = finish;
        return wave;
    }

    static void BuildLevel(int level, bool tutorial)
    {
        Transform canvas = Node("Canvas", null).transform;
        Transform prefabs = Prefabs();

        Player player = Node("Player", null).AddComponent<Player>();
        player.transform.position = new Vector3(-4.6f, 0.5f);
        player.gameObject.AddComponent<Rigidbody>().rotation = Quaternion.Euler(0, 90, -90);
        player.gameObject.AddComponent<Collider>();
        player.weapons = new Weapon[]
        {
            new Weapon { munition = 1000, prefab = Shot<Proyectil>("Shot", prefabs, 1, 12), fireRate = 0.25f },
            new Weapon { munition = 30, prefab = Shot<Proyectil>("Laser", prefabs, 2, 16), fireRate = 0.15f },
            new Weapon { munition = 5, prefab = Shot<MisilArea>("Missile", prefabs, 3, 8), fireRate = 1 }
        };
        prefabs.GetChild(2).GetComponent<MisilArea>().explosionRadius = 2;
        player.audios = new AudioSource[player.weapons.Length];
        for (int k = 0; k < player.audios.Length; k++)
        {
            player.audios[k] = player.gameObject.AddComponent<AudioSource>();
        }
        player.escudoLife = 4;
        player.shotPrefab = player.weapons[0].prefab;
        player.fireRate = player.weapons[0].fireRate;
        player.audioShot = player.audios[0];

        PlayerMovement movement = player.gameObject.AddComponent<PlayerMovement>();
        movement.speed = 5;
        movement.tilt = 4;
        movement.boundary = new Boundary { xMin = -6, xMax = 6, yMin = -4, yMax = 4 };
        movement.touchZone = Node("TouchPad", canvas).AddComponent<SimpleTouchPad>();
        movement.touchZone.smoothing = 0.25f;
        movement.fireZone = Node("FireZone", canvas).AddComponent<FireZone>();

        GameObject boundary = Node("Boundary", null);
        boundary.tag = "Boundary";
        boundary.AddComponent<Collider>().size = new Vector3(16, 12, 1);

        GameObject[] waves = { Wave("Wave1"), Wave("Wave2"), Wave("Wave3"), Point("CheckPoint", false), Wave("Wave4"), Wave("Wave5"), Point("Finish", true) };
        Rock<Asteroide>("Rock1", waves[0], 0.5f, 1, 10);
        Rock<Asteroide>("Rock2", waves[0], 2.5f, 1, 10);
        Rock<Asteroide>("Rock3", waves[0], -1.5f, 1, 10);
        Rock<MeteoroStar>("Star1", waves[1], 0.5f, 3, 20);
        Rock<Asteroide>("Rock4", waves[1], 2.5f, 1, 10);
        Rock<Asteroide>("Rock5", waves[2], 0.5f, 2, 20);
        Rock<Asteroide>("Rock6", waves[2], -1.5f, 1, 10);
        Rock<Asteroide>("Rock7", waves[4], 0.5f, 2, 20);
        Rock<MeteoroStar>("Star2", waves[4], -2, 3, 20);
        Rock<Asteroide>("Rock8", waves[5], 0.5f, 1, 10);
        Rock<Asteroide>("Rock9", waves[5], 2.5f, 1, 10);

        GameObject control = Node("GameController", null);
        SpawnManager spawn = control.AddComponent<SpawnManager>();
        spawn.waves = waves;
        spawn.waveWait = 3;
        spawn.speed = 4;

        GameController game = control.AddComponent<GameController>();
        game.mPlayer = player;
        game.level = level;
        game.scoreForThirdStar = 100;
        game.scoreText = Label("Score", canvas, "");
        game.lifeText = Label("Life", canvas, "");
        game.weaponsButton = new Button[player.weapons.Length];
        game.weaponsValue = new Text[player.weapons.Length];
        string[] names = { "Shot", "Laser", "Missile" };
        for (int k = 0; k < player.weapons.Length; k++)
        {
            int index = k;
            game.weaponsButton[k] = Btn("Weapon" + k, canvas, names[k], () => game.ChangeWeaponOfPlayer(index));
            game.weaponsValue[k] = Label("Munition" + k, canvas, "");
        }

        game.deadPanel = Node("DeadPanel", canvas).AddComponent<PanelHook>();
        Label("DeadText", game.deadPanel.transform, "Destroyed");
        game.restartButton = game.adsRestartBtn = Btn("AdRestart", game.deadPanel.transform, "Watch an ad to go on", game.AdsForRestarGame);
        game.diamondRestartBtn = Btn("DiamondRestart", game.deadPanel.transform, "Go on for a diamond", game.RestartByDiamonts);
        Btn("DeadMenu", game.deadPanel.transform, "Menu", game.BackToMenu);

        FinishGameHook finish = Node("FinishPanel", canvas).AddComponent<FinishGameHook>();
        finish.gameObject.AddComponent<Animator>();
        Label("FinishText", finish.transform, "Galaxy crossed");
        finish.estrellas = Images("FinishStar", finish.transform, false);
        finish.backToMenuButton = Btn("FinishMenu", finish.transform, "Menu", game.BackToMenu);
        game.finishGameHook = finish;

        if (tutorial)
        {
            Tutorial tuto = Node("Tutorial", canvas).AddComponent<Tutorial>();
            string[] prompts = { "Drag on the touch pad to fly", "Press the fire zone to shoot", "Tap a weapon to use it", "Fly through a checkpoint to keep your progress" };
            tuto.touchZoneTuto = new GameObject[prompts.Length];
            for (int k = 0; k < prompts.Length; k++)
            {
                tuto.touchZoneTuto[k] = Node("Tuto" + (k + 1), tuto.transform);
                Label("TutoText" + (k + 1), tuto.touchZoneTuto[k].transform, prompts[k]);
                Btn("TutoOk" + (k + 1), tuto.touchZoneTuto[k].transform, "Ok", tuto.SiguienteTutorial);
                tuto.touchZoneTuto[k].SetActive(false);
            }
        }
    }
}
