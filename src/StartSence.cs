/*
 * Menu button handlers. Each one loads a scene by name, so those scenes must be in the build
 * settings; the last one quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class StartSence : MonoBehaviour
{
    //退出游戏
    public void QuitGame()
    {
        Application.Quit();
    }
    //回到开始页面
    public void Back()
    {
        SceneManager.LoadScene("start");
    }
    //开始游戏
    public void PlayGame()
    {
        SceneManager.LoadScene("game");
    }
    //帮助
    public void help()
    {
         SceneManager.LoadScene("help");
    }
}
