/*
 * Game-over button handlers: one reloads the game scene to restart, the other loads the start
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class gameoverbtn : MonoBehaviour
{
//重新开始游戏
    public void rePlayGame()
    {
        SceneManager.LoadScene("game");

    }
//回到开始页面
    public void backstartscene()
    {
        SceneManager.LoadScene("start");
    }
}
