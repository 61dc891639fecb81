/*
 * A bonus item that removes itself after ten seconds. Touching an object named Player adds ten
 * points to all three counters, removes the item and spawns its star explosion.
 */
using UnityEngine;

public class starstone : MonoBehaviour
{
    public GameObject starboom;
    public int zishenFenshu =10;//分数
    void Start()
    {
        Destroy(gameObject,10);
    }

    void OnCollisionEnter2D(Collision2D other)
    {//碰到玩家
        if (other.gameObject.name == "Player")
        {
            fenshu3.gc.ChangeFenshu(zishenFenshu);//加分
            fenshu2.gc.ChangeFenshu(zishenFenshu);
            fenshu.gc.ChangeFenshu(zishenFenshu);

            Destroy(gameObject);//摧毁
            Instantiate(starboom, transform.position, default(Quaternion));//动画生成
        }
    }
}
