/*
 * Destroys this object delay seconds after it starts, one second by default.
 */
using UnityEngine;

public class boomDie : MonoBehaviour
{
    public float delay = 1;
    void Start()
    {
        Destroy(gameObject,delay);
    }
}
