using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns stones picked from Enemys for as long as this object exists.
/// </summary>
public class CreateEnemy : MonoBehaviour
{
    public GameObject enemyPrefab;//生成石头
    public GameObject[] Enemys;//生成石头

    public Vector3 initPosValue;//生成位置
    public int waveCount = 2;//一波生成多少
    public float singleWait = 1.5f;//两个石头生成间隔
 
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(AddWaves());
    }

    /// <summary>
    /// 添加石头
    /// </summary>
    /// <returns></returns>
    IEnumerator AddWaves()
    {//两次石头生成间隔
        // This loop never ends by itself. Spawning stops only when this object is destroyed or
        // deactivated.
        while (true)
        {
            // waveCount must be at least 1. At 0 this loop never yields and the game freezes.
            for(int i=0;i<waveCount ; i++)
            {
                AddEnemys();
                // There is no extra pause between waves, so one stone spawns every singleWait
                // seconds: 2 stones per 3 seconds with the defaults.
                yield return new WaitForSeconds(singleWait);
            }
        }
       
    }

    /// <summary>
    /// 添加石头
    /// </summary>
    void AddEnemys() 
    {
        // Enemys must hold at least one prefab. The int overload excludes the upper bound, so
        // every index is equally likely.
        GameObject go = Enemys[Random.Range(0, Enemys.Length)];//石头
        // x is uniform across plus or minus initPosValue.x, for example -3 to 3 for x = 3. The y
        // comes from initPosValue.y and z is forced to 0.
        Vector3 pos = new Vector3(Random.Range(-initPosValue.x, initPosValue.x), initPosValue.y, 0);//石头生成位置
        Quaternion rotation = Quaternion.identity;//默认0
        Instantiate(go, pos, rotation);//生成石头
    }
}
