/*
 * Moves the stone down each frame. When it hits an object named dici, it adds its points (5 by
 * default) to all three score counters, removes itself and spawns its explosion.
 */
using UnityEngine;

public class DeathStoneDie : MonoBehaviour
{
    public GameObject boom;//死亡爆炸
    public float stoneMoveSpeed = 1.5f;//石头速度
    public int zishenFenshu = 5;//加分
    void Update()
    {
        transform.Translate(0, -stoneMoveSpeed * Time.deltaTime, 0);//石头下落
    }
    void OnCollisionEnter2D(Collision2D other)
    {//如果石头碰到地图
        if (other.gameObject.name == "dici")
        {        
            //加分
            fenshu2.gc.ChangeFenshu(zishenFenshu);
            fenshu.gc.ChangeFenshu(zishenFenshu);
            fenshu3.gc.ChangeFenshu(zishenFenshu);
            Destroy(gameObject);//摧毁
            // Destroy takes effect at the end of the frame, so transform.position can still be
            // read here.
            Instantiate(boom, transform.position, default(Quaternion));//爆炸动画生成
        }

    }
}
