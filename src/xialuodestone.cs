/*
 * Has no movement of its own. When it hits an object named dici, it adds one point to all three
 * counters, removes itself and spawns its explosion.
 */
using UnityEngine;

public class xialuodestone : MonoBehaviour
{
    public  GameObject boom;
    public int zishenFenshu = 1;
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name == "dici") //如果石头碰到地图
        {
            fenshu3.gc.ChangeFenshu(zishenFenshu);//加分
            fenshu2.gc.ChangeFenshu(zishenFenshu);
            fenshu.gc.ChangeFenshu(zishenFenshu);

            Destroy(gameObject);//摧毁
            Instantiate(boom, transform.position, default(Quaternion));//动画生成
        }

    }
}
