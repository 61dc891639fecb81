using UnityEngine.UI;
using UnityEngine;

public class fenshu2 : MonoBehaviour
{
    public Text txt_fenshu;
    public static fenshu2 gc;
    public int MyFenshu;
// Start is called before the first frame update
    void Start()
    {
        // This is a separate total from fenshu. Stones reach it through gc, which stays null until
        // this Start has run.
        gc = this;
    }

    public void ChangeFenshu(int fen)
    {
        MyFenshu = MyFenshu + fen;
        txt_fenshu.text = MyFenshu.ToString();
    }
}
