/*
 * Moves this object toward a fixed point so that 30 units take MoveTime seconds, stops once the
 * GameManager reports success, and tells the GameManager the game is lost when it touches an
 * object named Destination.
 */
using UnityEngine;

public class TimeMouse : MonoBehaviour
{

    private GameManager GM;

    private Vector3 Destination = new Vector3(24.96f, -10f, 300);
    public float MoveTime;
    private float MoveSpeed;//老鼠移动速度

    void Start()
    {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        // For example, a MoveTime of 10 gives 3 units per second.
        MoveSpeed = 30f / MoveTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (!GM.IsGameSuccess)//游戏未胜利时继续移动
            transform.position = Vector3.MoveTowards(transform.position, Destination, MoveSpeed * Time.deltaTime);
    }

    //到达目的
    private void OnTriggerEnter(Collider other)
    {
        if (other.name == "Destination")
            GameObject.Find("GameManager").SendMessage("GameOver", "老鼠溜进了你家，你输了!");
    }
}
