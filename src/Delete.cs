/*
 * Destroys any object that collides with this one, whatever its name or tag.
 */
using UnityEngine;

public class Delete : MonoBehaviour
{
    //摧毁玩家碰到的物体
    void OnCollisionEnter2D(Collision2D other)
    {
        Destroy(other.gameObject);
    }
}
