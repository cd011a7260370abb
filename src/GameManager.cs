/*
 * Holds a win flag and ends the game by logging a message and setting the time scale to zero.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public bool IsGameSuccess;//游戏是否胜利

    //游戏结束：显示消息并暂停游戏
    public void GameOver(string message)
    {
        Debug.Log(message);
        Time.timeScale = 0;
    }
}
