/*
 * Holds one flag telling whether the rabbit has been clicked.
 */
using UnityEngine;

public class rabbit : MonoBehaviour
{
    public bool isClick;//是否被点击
}
