// The example host's assets and scene loader: for each scene, just the objects that the scripts
// look up, named and nested as they look them up, with the components that they use. The art is
// blank; objects start where the scripts send them when hidden.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    static readonly string[] races = { "city", "jungle", "bridge", "snow", "dry" };

    public static void RegisterAssets()
    {
        Resources.Add("mats/CastleDracustein", new Material());
        Resources.Add("mats/CastleDracusteinLight", new Material());
        for (int i = 0; i < 3; i++)
        {
            Resources.Add("airplaneTex/airplane_" + i, new Texture());
        }
        for (int i = 0; i < 10; i++)
        {
            GameObject car = Box("playercar0" + i, null, 2, 1, 4);
            car.AddComponent<carscript>();
            Resources.Add("prefabs/playercars/playercar0" + i, car);
        }
        GameObject finishLine = Box("finishline", null, 1, 1, 1, "finishline");
        finishLine.transform.localScale = new Vector3(16, 0.1f, 6);
        Resources.Add("prefabs/finishline", finishLine);
        string[] collectibles = { "apple", "collect_100", "cake", "collect_200", "kiwi", "collect_100", "pizza", "collect_500", "sodacan", "collect_200", "coin", "collect_500", "timepower", "timepower" };
        for (int i = 0; i < collectibles.Length; i += 2)
        {
            Resources.Add("prefabs/collectibles/collectibles_" + collectibles[i], Box("collectibles_" + collectibles[i], null, 1, 1, 1, collectibles[i + 1]));
        }
        for (int i = 0; i < 4; i++)
        {
            Resources.Add("prefabs/explosions/carcollision" + i, new GameObject("carcollision" + i));
        }
    }

    /// <summary>The host's scene loader.</summary>
    public static void Load(string name)
    {
        Debug.Log("scene " + name);
        GameObject camera = Make("Main Camera", null, 0, 0, 0);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var buttons = new List<ObserverCollider>();
        if (name == "splash")
        {
            GameObject splashiPad = Make("splashiPad", null, 0, 0, 5);
            splashiPad.AddComponent<Renderer>().material.color.a = 0;
            Make("splash", null, 0, 0, 0).AddComponent<CompanySplash>().trSplashiPad = splashiPad.transform;
        }
        else if (name == "loading")
        {
            Make("loading", null, 0, 0, 0).AddComponent<loading>();
        }
        else if (name == "levelselection")
        {
            levelselection screen = camera.AddComponent<levelselection>();
            screen.goLoading = Selection(buttons);
            Make("lock", null, 0, 14, 8);
            screen.levels = Enumerable.Range(1, 16).Select(i => Card("level" + i, 0, new Vector3(0.001f, 0.001f, 0.001f), buttons, "target", "time", "bonus")).ToArray();
            screen.allColliders = buttons.ToArray();
        }
        else if (name == "carselection")
        {
            carselection screen = camera.AddComponent<carselection>();
            screen.goLoading = Selection(buttons);
            Make("lock", null, 0, 8, 8);
            Button("unlock", null, buttons).transform.localPosition = new Vector3(0, -15, 8);
            GameObject window = Menu("purchasewindow", 11, buttons, "btnok", "btncancel");
            Text("TotalPoints", window);
            Text("unlockvalue", window);
            Text("pointsafterunlock", window);
            Menu("purchasemessage", 11, buttons, "messageok");
            Menu("freepoints", -4, buttons, "btnFreePoints1", "btnFreePoints2");
            screen.cars = Enumerable.Range(0, 10).Select(i => Card("playercar0" + i, 25, new Vector3(0.3f, 0.3f, 1), buttons, "handlingvalue", "speedvalue", "unlockvalue")).ToArray();
            screen.allColliders = buttons.ToArray();
        }
        else if (races.Contains(name))
        {
            Race(name, camera, buttons);
        }
    }

    static void Race(string name, GameObject camera, List<ObserverCollider> buttons)
    {
        camera.transform.position = new Vector3(0, 4, 210);
        camera.AddComponent<Smoothfollow>().enabled = false;
        GameObject scripts = Make("scripts", null, 0, 0, 0);
        gameplayUI ui = scripts.AddComponent<gameplayUI>();
        createtrack track = scripts.AddComponent<createtrack>();
        scripts.AddComponent<addcar>();
        Sounds("scenesounds", "snd_carrun", "snd_collect", "snd_btnclick", "snd_bg1", "snd_bg2", "snd_bg3", "snd_bg4", "snd_carcrash", "snd_levelcleared",
            "snd_vroom", "snd_gameover", "snd_timeout", "snd_three", "snd_two", "snd_one", "snd_go", "snd_airplane");
        Text("countdown", null);
        GameObject hud = Make("gameplayUI", null, 0, 0, 0);
        GameObject disp = Make("disp", hud.transform, 0, 0, 0);
        Text("time", disp);
        Text("speed", disp);
        Text("points", disp);
        GameObject pause = Make("PauseButton1", hud.transform, 0, 0, 0);
        Button("PauseButton", pause.transform, buttons).SetActiveRecursively(false);
        Button("speedupleft", hud.transform, buttons).transform.localPosition = new Vector3(-10, -91, 0);
        Button("speedupright", hud.transform, buttons).transform.localPosition = new Vector3(10, -91, 0);
        Make("disabled", null, 0, 0, 0);
        Menu("pausemenu", -45, buttons, "PResume", "PRestart", "PMainMenu");
        Menu("gameover", -45, buttons, "GOPlayAgain", "GOMainMenu");
        Menu("gamecompleted", -45, buttons, "GCMainMenu");
        GameObject cleared = Menu("levelcleared", -45, buttons, "LCNextLevel", "LCPlayAgain", "LCMainMenu");
        Text("levelscore", cleared);
        Text("totalscore", cleared);
        if (name == "snow" || name == "jungle")
        {
            Make(name == "snow" ? "Snow" : "Rain", null, 0, 10, 172);
        }
        track.trackPatch = Enumerable.Range(0, 3).Select(i => Make("road" + i, null, 0, 0, 516 - 516 * i)).ToArray();
        track.trackProps = Enumerable.Range(0, 2).Select(i => Make("prop" + i, null, 0, 0, 0)).ToArray();
        track.trafficCars = Enumerable.Range(0, 12).Select(i => Box("trafficcar" + i, null, 2, 1, 4)).ToArray();
        foreach (GameObject trafficCar in track.trafficCars)
        {
            trafficCar.SetActiveRecursively(false);
        }
        track.airplane = Make("airplane", null, 0, 10, 0);
        track.airplane.AddComponent<Renderer>();
        track.airplane.AddComponent<airplane>();
        track.airplane.SetActiveRecursively(false);
        ui.allColliders = buttons.ToArray();
    }

    /// <summary>What both selection screens share; returns the hidden loading notice.</summary>
    static GameObject Selection(List<ObserverCollider> buttons)
    {
        Sounds("sounds", "buttonclick", "selection");
        Menu("btns", 0, buttons, "buttonback", "buttonnext", "buttonprev");
        Make("mainbg", null, 0, 0, 10);
        Text("totalpoints", null);
        GameObject notice = Make("loadingnotice", null, 0, 0, 0);
        notice.SetActiveRecursively(false);
        return notice;
    }

    /// <summary>A level card or a car: a button at x, with its three texts.</summary>
    static GameObject Card(string name, float x, Vector3 scale, List<ObserverCollider> buttons, params string[] texts)
    {
        GameObject card = Button(name, null, buttons);
        card.transform.localPosition = new Vector3(x, 0, 9);
        card.transform.localScale = scale;
        foreach (string text in texts)
        {
            Text(text, card);
        }
        return card;
    }

    static GameObject Menu(string name, float y, List<ObserverCollider> buttons, params string[] names)
    {
        GameObject menu = Make(name, null, 0, y, 0);
        foreach (string button in names)
        {
            Button(button, menu.transform, buttons);
        }
        return menu;
    }

    static GameObject Button(string name, Transform parent, List<ObserverCollider> buttons)
    {
        GameObject button = Box(name, parent, 1, 1, 1);
        buttons.Add(button.AddComponent<ObserverCollider>());
        return button;
    }

    static GameObject Box(string name, Transform parent, float x, float y, float z, string tag = "Untagged")
    {
        GameObject box = Make(name, parent, 0, 0, 0);
        box.tag = tag;
        box.AddComponent<Collider>().size = new Vector3(x, y, z);
        box.AddComponent<Renderer>();
        return box;
    }

    static void Text(string name, GameObject parent)
    {
        GameObject text = Make(name, parent?.transform, 0, 0, 0);
        text.AddComponent<TextMesh>();
        text.AddComponent<Renderer>();
    }

    static void Sounds(string name, params string[] sounds)
    {
        GameObject root = Make(name, null, 0, 0, 0);
        foreach (string sound in sounds)
        {
            Make(sound, root.transform, 0, 0, 0).AddComponent<AudioSource>();
        }
    }

    static GameObject Make(string name, Transform parent, float x, float y, float z)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }
}
