using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static void Wait(float seconds)
    {
        for (int i = 0; i < seconds / 0.02f; i++) Engine.Frame();
    }

    static int Count(string name) => Engine.objects.Count(o => o.activeSelf && o.name == name);

    [Fact]
    public void Spawner_makes_one_stone_each_singleWait_inside_its_range()
    {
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
        Wait(1.4f);
        Assert.Equal(1, Count("a") + Count("b"));
        Wait(0.2f);
        Assert.Equal(2, Count("a") + Count("b"));
        Wait(30);
        var stones = Engine.objects.Where(o => o.activeSelf && o.name != "EnemyController").ToList();
        Assert.Equal(22, stones.Count);
        Assert.Contains(stones, s => s.name == "a");
        Assert.Contains(stones, s => s.name == "b");
        Assert.All(stones, s => Assert.True(s.transform.position.x >= -3 && s.transform.position.x <= 3 && s.transform.position.y == 5 && s.transform.position.z == 0));
        Object.Destroy(spawner.gameObject);
        Wait(3);
        Assert.Equal(22, Engine.objects.Count(o => o.activeSelf));
    }

    [Fact]
    public void Best_score_is_kept_across_runs_and_a_lower_score_leaves_it()
    {
        SceneManager.LoadScene("none");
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
}
