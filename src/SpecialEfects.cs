/*
 * Shakes an object for a while: Shake starts a coroutine that, each frame, moves the target to a
 * random offset of up to range on each axis from its starting position, then returns it there.
 */
using UnityEngine;
using System.Collections;

public class SpecialEfects : MonoBehaviour
{
    //震动：time秒内每帧在原位range内晃动，再放回原位
    public void Shake(GameObject target, float time, float range)
    {
        StartCoroutine(Shaking(target.transform, time, range));
    }

    IEnumerator Shaking(Transform target, float time, float range)
    {
        Vector3 origin = target.position;
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            target.position = origin + new Vector3(Random.Range(-range, range), Random.Range(-range, range), Random.Range(-range, range));
            yield return null;
        }
        target.position = origin;
    }
}
