/*
 * Holds the remaining timer seconds and the life count for other scripts.
 */
using UnityEngine;

public class DataCache : MonoBehaviour
{
    public int ResTime = 300;//缓存的剩余计时
    public int LifeNum;//缓存的生命数
}
