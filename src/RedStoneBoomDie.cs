/*
 * Moves the stone down its local Y axis each frame. Unlike the other stones, it checks tags rather
 * than names: on hitting Player or dici it adds two points by default to all three counters,
 * removes itself and explodes.
 */
using UnityEngine;

//石头碰到爆炸物死亡
public class RedStoneBoomDie : MonoBehaviour
{
    public GameObject boom;//石头死亡动画生成
    public float stoneMoveSpeed = 1.5f;//石头速度
    public int zishenFenshu = 2;//加分
    void Update()
    {
        transform.Translate(0, -stoneMoveSpeed * Time.deltaTime, 0);//石头下落
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        //碰到玩家或者爆炸物
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "dici")
        {
            fenshu3.gc.ChangeFenshu(zishenFenshu);//加分
            fenshu2.gc.ChangeFenshu(zishenFenshu);
            fenshu.gc.ChangeFenshu(zishenFenshu);
            Destroy(gameObject);//清除
            Instantiate(boom, transform.position, default(Quaternion));//在物件创建动画
        }

    }
}
