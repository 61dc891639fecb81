// Starts the game: does the engine's part. It builds each scene by name, presses the button typed
// on each line (`wait SECONDS` runs that many seconds of frames) and prints the screen as text.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Set before the first LoadScene, because loading a scene clears the engine's objects and then
// builds the new ones only through this callback.
SceneManager.sceneBuilder = Scenes.Build;
SceneManager.LoadScene("start");
// One frame gives the start scene's scripts their Awake and Start calls before the first screen is
// printed.
Engine.Frame();
Scenes.Show();
string line;
// Reading stops at the end of input, or once Application.Quit has been called.
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    // The invariant culture makes "wait 0.5" mean half a second under any locale; a bare "wait"
    // falls through and is pressed as a button named wait.
    if (words[0] == "wait" && words.Length > 1) Scenes.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
    else Scenes.Press(words[0]);
    Scenes.Show();
}

public static class Scenes
{
    /// <summary>
    /// With box set, the object gets a collider one unit high and width units wide, centred on its
    /// position.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, bool box = false, float width = 1)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        if (box) o.AddComponent<BoxCollider2D>().size = new Vector2(width, 1);
        return o;
    }

    /// <summary>
    /// Prefabs are built inactive, so they neither run scripts nor collide; copies made from them
    /// by Instantiate come out active.
    /// </summary>
    static GameObject Prefab(string name, bool box = true)
    {
        var o = Make(name, box: box);
        o.SetActive(false);
        return o;
    }

    public static void Build(string name)
    {
        if (name == "start" || name == "help") Make("menu").AddComponent<StartSence>();
        if (name == "start") Make("advert").AddComponent<guanggao>();
        if (name != "game") return;
        var boom = Prefab("boom", false);
        boom.AddComponent<boomDie>();
        var starBoom = Prefab("starboom", false);
        starBoom.AddComponent<boomDie>();
        var stone = Prefab("stone");
        stone.AddComponent<StoneDie>().boom = boom;
        var deathStone = Prefab("deathstone");
        deathStone.AddComponent<DeathStoneDie>().boom = boom;
        var redStone = Prefab("redstone");
        redStone.AddComponent<RedStoneBoomDie>().boom = boom;
        var fallingStone = Prefab("fallingstone");
        fallingStone.AddComponent<xialuodestone>().boom = boom;
        fallingStone.AddComponent<Rigidbody2D>().gravityScale = 0.1f;
        var star = Prefab("star");
        star.AddComponent<starstone>().starboom = starBoom;
        var spawner = Make("EnemyController").AddComponent<CreateEnemy>();
        spawner.Enemys = new[] { stone, deathStone, redStone, fallingStone, star };
        spawner.initPosValue = new Vector3(4, 5, 0);

        // Twenty wide and centred at y -5, this object's box spans x -10 to 10 and y -5.5 to -4.5,
        // so a one-unit box touches it once its centre drops below y -4.
        Make("dici", 0, -5, true, 20).tag = "dici";
        Make("button");
        var score = Make("fenshu").AddComponent<fenshu>();
        score.txt_fenshu = score.gameObject.AddComponent<Text>();
        var overpad = Make("overpad");
        overpad.SetActive(false);
        overpad.AddComponent<gameoverbtn>();
        var totals = Make("totals");
        // Both totals write into Text components on overpad, so they are printed only while that
        // panel is active.
        totals.AddComponent<fenshu2>().txt_fenshu = overpad.AddComponent<Text>();
        totals.AddComponent<fenshu3>().txt_bestfenshu = overpad.AddComponent<Text>();

        var player = Make("Player", 0, 0, true);
        player.tag = "Player";
        var body = player.AddComponent<Rigidbody2D>();
        body.mass = 0.1f;
        body.gravityScale = 0.1f;
        player.AddComponent<Animator>();
        var move = player.AddComponent<PlayerMove>();
        move.border = new MoveEdge { minX = -4, maxX = 4, minY = -5, maxY = 4.5f };
        move.overpad = overpad;
        move.boom = boom;
        player.AddComponent<Delete>();
    }

    // Presses the button wired to the public method of that name on the scene's active objects.
    public static void Press(string button)
    {
        // Scripts are searched in object creation order and then in component order, and the first
        // match wins; DeclaredOnly keeps inherited methods such as ToString from matching every
        // script.
        var target = Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>())
            .FirstOrDefault(s => s.GetType().GetMethod(button, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null);
        if (target == null) Console.WriteLine("no button " + button);
        else target.GetType().GetMethod(button, Type.EmptyTypes).Invoke(target, null);
        // Each press, whether or not a button was found, is followed by one frame, so its effects
        // appear in the next printed screen.
        Engine.Frame();
    }

    public static void Wait(float seconds)
    {
        // Frames are 0.02 s long, so wait 1 runs 50 frames and any wait shorter than 0.01 s runs
        // none.
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Engine.Frame();
    }

    public static void Show()
    {
        // Time.time keeps counting across scene loads, so this clock runs from the program's
        // start, not the scene's.
        Console.WriteLine($"-- {Time.time:0.00} s");
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
            Console.WriteLine($"{o.name} ({o.transform.position.x:0.0}, {o.transform.position.y:0.0})"
                + string.Concat(o.GetComponents<Text>().Select(t => " " + t.text)));
    }
}
