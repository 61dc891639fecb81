using UnityEngine.UI;
using UnityEngine;

public class fenshu : MonoBehaviour
{
    public Text txt_fenshu;
    public static fenshu gc;
    public int MyFenshu;
    // Start is called before the first frame update
    void Start()
    {
        // Stones add points through gc, which stays null until this Start has run.
        gc = this;
    }

    public void ChangeFenshu(int fen)
    {
        MyFenshu = MyFenshu + fen;
        txt_fenshu.text = MyFenshu.ToString();
    }

}
