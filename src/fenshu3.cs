/*
 * Keeps a running score and the best score, which is stored in PlayerPrefs under the key best. A
 * missing key reads as 0. Each ChangeFenshu call adds the points and refreshes the best-score
 * text.
 */
using UnityEngine.UI;
using UnityEngine;

public class fenshu3 : MonoBehaviour
{
    public Text txt_bestfenshu;//最好成绩
    public static fenshu3 gc;
    public int MyFenshu;
    public int bestfen;//最佳分数
    // Start is called before the first frame update
    void Start()
    {
        gc = this;
        bestfen = PlayerPrefs.GetInt("best");
    }

    public void ChangeFenshu(int fen)
    {
        MyFenshu = MyFenshu + fen;
        //如果当前分数大于最佳成绩
        if (MyFenshu > bestfen)
        {        
            bestfen = MyFenshu;
            //将当前分数设置为最佳分数
            PlayerPrefs.SetInt("best", MyFenshu);
            txt_bestfenshu.text = bestfen.ToString();
        }
        else 
        {
            // If the best is not beaten, it is read again so the text still shows it. With a best
            // of 20 and a score of 15, the text shows 20.
            bestfen = PlayerPrefs.GetInt("best");
            txt_bestfenshu.text = bestfen.ToString();
        }

    }
}
