/*
 * Each frame the stone falls by stoneMoveSpeed times the frame time, so 1.5 × 0.02 s gives 0.03
 * units at 50 fps. When it hits an object named dici, it scores one point, removes itself and
 * explodes.
 */
using UnityEngine;

public class StoneDie : MonoBehaviour
{
    public GameObject boom;//摧毁动画生成
    public float stoneMoveSpeed = 1.5f;//石头下降速度
    public int zishenFenshu=1;//加分
    void Update()
    {
        transform.Translate(0, -stoneMoveSpeed * Time.deltaTime, 0);//石头下降
    }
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
