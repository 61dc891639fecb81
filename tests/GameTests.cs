using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static void Load(string scene)
    {
        // Tests don't run the example program, so the builder must be set here before the scene
        // loads.
        SceneManager.sceneBuilder = Scenes.Build;
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    static StringWriter Output()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        return output;
    }

    // Places one of the game's stones (stone, deathstone, redstone, fallingstone, star) at x, y.
    static GameObject Spawn(int enemy, float x, float y) => UnityEngine.Object.Instantiate(
        GameObject.Find("EnemyController").GetComponent<CreateEnemy>().Enemys[enemy], new Vector3(x, y, 0), Quaternion.identity);

    static string Score() => GameObject.Find("fenshu").GetComponent<fenshu>().txt_fenshu.text;

    static int Count(string name) => Engine.objects.Count(o => o.activeSelf && o.name == name);

    [Fact]
    public void Spawner_makes_one_stone_each_singleWait_inside_its_range()
    {
        // A scene name that Build doesn't handle only clears the engine, leaving an empty scene
        // for hand-made objects.
        SceneManager.LoadScene("none");
        var a = new GameObject("a");
        var b = new GameObject("b");
        a.SetActive(false);
        b.SetActive(false);
        var spawner = new GameObject("EnemyController").AddComponent<CreateEnemy>();
        spawner.Enemys = new[] { a, b };
        spawner.initPosValue = new Vector3(3, 5, 7);
        Engine.Frame();
        Assert.Equal(1, Count("a") + Count("b"));
        // Wait(1.4f) runs 70 frames and Wait(0.2f) 10 more, so the second copy must appear between
        // 1.4 s and 1.6 s after the frame that started the spawner.
        Scenes.Wait(1.4f);
        Assert.Equal(1, Count("a") + Count("b"));
        Scenes.Wait(0.2f);
        Assert.Equal(2, Count("a") + Count("b"));
        Scenes.Wait(30);
        var stones = Engine.objects.Where(o => o.activeSelf && o.name != "EnemyController").ToList();
        Assert.Equal(22, stones.Count);
        Assert.Contains(stones, s => s.name == "a");
        Assert.Contains(stones, s => s.name == "b");
        Assert.All(stones, s => Assert.True(s.transform.position.x >= -3 && s.transform.position.x <= 3 && s.transform.position.y == 5 && s.transform.position.z == 0));
        // Destroy takes effect at the end of the next frame, when the engine also drops the
        // spawner's routines and stops calling it; the 22 copies are then all that remain.
        UnityEngine.Object.Destroy(spawner.gameObject);
        Scenes.Wait(3);
        Assert.Equal(22, Engine.objects.Count(o => o.activeSelf));
    }

    [Fact]
    public void Best_score_is_kept_across_runs_and_a_lower_score_leaves_it()
    {
        SceneManager.LoadScene("none");
        // The PlayerPrefs file outlives the test run, so the best score is reset before the test
        // relies on it.
        PlayerPrefs.SetInt("best", 0);
        var first = new GameObject("best").AddComponent<fenshu3>();
        first.txt_bestfenshu = first.gameObject.AddComponent<Text>();
        Engine.Frame();
        first.ChangeFenshu(5);
        Assert.Equal("5", first.txt_bestfenshu.text);
        Assert.Equal(5, PlayerPrefs.GetInt("best"));

        SceneManager.LoadScene("none");
        var second = new GameObject("best").AddComponent<fenshu3>();
        second.txt_bestfenshu = second.gameObject.AddComponent<Text>();
        Engine.Frame();
        second.ChangeFenshu(2);
        Assert.Equal("5", second.txt_bestfenshu.text);
        Assert.Equal(5, PlayerPrefs.GetInt("best"));
    }

    [Fact]
    public void Menu_buttons_load_their_scenes_and_quit()
    {
        Load("start");
        Scenes.Press("PlayGame");
        Assert.NotNull(GameObject.Find("Player"));
        Load("start");
        // After the help button, the scene must have the menu but no advert, which is what Build
        // gives the scene named help.
        Scenes.Press("help");
        Assert.Null(GameObject.Find("advert"));
        Assert.NotNull(GameObject.Find("menu"));
        Scenes.Press("Back");
        Assert.NotNull(GameObject.Find("advert"));
        Scenes.Press("QuitGame");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void Start_scene_shows_a_ready_advert_and_prints_its_line()
    {
        var output = Output();
        Load("start");
        // The stub SDK reports an ad as ready only after Initialize and then PreloadAd, and its
        // ShowAd prints the ad line; the expected line must follow that line directly.
        Assert.Contains("ad shown: YOUR_AD_SCENE_ID" + Environment.NewLine + "广告播放成功", output.ToString());
    }

    [Fact]
    public void Stones_score_on_dici_in_all_three_totals_and_their_explosions_vanish()
    {
        PlayerPrefs.SetInt("best", 0);
        Load("game");
        // A one-unit box touches dici once its centre is below y -4, so each stone starts 0.2
        // above the point where it first overlaps.
        var stones = new[] { Spawn(0, -3, -3.8f), Spawn(1, -1.5f, -3.8f), Spawn(3, 2, -3.8f) };
        Scenes.Wait(1);
        Assert.All(stones, s => Assert.DoesNotContain(s, Engine.objects));
        var totals = GameObject.Find("totals");
        Assert.Equal("7", Score());
        Assert.Equal("7", totals.GetComponent<fenshu2>().txt_fenshu.text);
        Assert.Equal("7", totals.GetComponent<fenshu3>().txt_bestfenshu.text);
        Assert.Equal(3, Count("boom"));
        Scenes.Wait(1);
        Assert.Equal(0, Count("boom"));
    }

    [Fact]
    public void Red_stone_scores_on_the_player_and_on_dici()
    {
        Load("game");
        // At 0.9 above the player's centre, the red stone's box already overlaps the player's, and
        // at y -4.2 the second one already overlaps dici, so one frame settles both.
        var red = Spawn(2, 0, 0.9f);
        var onDici = Spawn(2, 3, -4.2f);
        Engine.Frame();
        Assert.DoesNotContain(red, Engine.objects);
        Assert.DoesNotContain(onDici, Engine.objects);
        Assert.Equal("4", Score());
        Assert.Equal(2, Count("boom"));
    }

    [Fact]
    public void Star_scores_on_the_player_or_expires_after_ten_seconds()
    {
        Load("game");
        var star = Spawn(4, 0, 0.9f);
        var untouched = Spawn(4, 3, 3);
        Engine.Frame();
        Assert.DoesNotContain(star, Engine.objects);
        Assert.Equal("10", Score());
        Assert.Equal(1, Count("starboom"));
        // After 495 frames and then 10 more, the untouched star, three units from the player in x,
        // must still exist at about 9.9 s and be gone by about 10.1 s.
        Scenes.Wait(9.9f);
        Assert.Contains(untouched, Engine.objects);
        Scenes.Wait(0.2f);
        Assert.DoesNotContain(untouched, Engine.objects);
    }

    [Fact]
    public void Player_turns_runs_jumps_once_until_a_collision_and_stays_inside_border()
    {
        Load("game");
        var player = GameObject.Find("Player");
        var body = player.GetComponent<Rigidbody2D>();
        var animator = player.GetComponent<Animator>();
        Scenes.Press("right");
        Assert.Equal(180, player.transform.eulerAngles.y);
        Assert.True(body.velocity.x > 0 && animator.GetBool("Run"));
        Scenes.Press("left");
        Assert.Equal(0, player.transform.eulerAngles.y);
        Assert.Equal(0, body.velocity.x, 3);
        Scenes.Press("stoprun");
        Assert.False(animator.GetBool("Run"));
        Scenes.Press("jump");
        // Each Press runs a frame, so rising is the speed after the jump minus one step of
        // gravity; a second jump before any collision must only lose more speed to gravity.
        var rising = body.velocity.y;
        Assert.True(rising > 0 && animator.GetBool("Jump"));
        Scenes.Press("jump");
        Assert.True(body.velocity.y < rising);
        Spawn(0, player.transform.position.x, player.transform.position.y + 0.9f);
        Engine.Frame();
        Assert.False(animator.GetBool("Jump"));
        Scenes.Press("jump");
        Assert.True(body.velocity.y > rising);
        for (int i = 0; i < 30; i++) Scenes.Press("left");
        Scenes.Wait(1);
        // Each step starts back on the border and then moves by one physics step's velocity.
        Assert.Equal(-4 + body.velocity.x * 0.02f, player.transform.position.x, 3);
        Assert.Equal(4.5f + body.velocity.y * 0.02f, player.transform.position.y, 3);
    }

    [Fact]
    public void Player_removes_what_it_touches()
    {
        Load("game");
        var stone = Spawn(0, 0, 0.9f);
        Engine.Frame();
        Assert.DoesNotContain(stone, Engine.objects);
        Assert.Equal("", Score());
    }

    [Fact]
    public void Falling_onto_dici_ends_the_game()
    {
        var output = Output();
        Load("game");
        // Under gravity alone, the player, one unit tall at y 0 with gravityScale 0.1, falls
        // 0.0003924·n in its nth frame and first overlaps dici in frame 143 after the scene is
        // built, about 2.84 s into this wait.
        Scenes.Wait(3.5f);
        Assert.Contains("ad shown: YOUR_AD_SCENE_ID", output.ToString());
        foreach (var name in new[] { "button", "fenshu", "EnemyController", "dici", "Player" })
            Assert.Null(GameObject.Find(name));
        Assert.NotNull(GameObject.Find("overpad"));
        Assert.Equal(2, Count("boom"));
    }

    [Fact]
    public void Game_over_panel_replays_or_goes_back_to_start()
    {
        Load("game");
        Scenes.Wait(3.5f);
        // Press can find rePlayGame only because the game-over panel is now active; afterwards the
        // rebuilt scene has a Player again and an inactive overpad, which Find skips.
        Scenes.Press("rePlayGame");
        Assert.NotNull(GameObject.Find("Player"));
        Assert.Null(GameObject.Find("overpad"));
        Scenes.Wait(3.5f);
        Scenes.Press("backstartscene");
        Assert.NotNull(GameObject.Find("advert"));
    }
}
