/*
 * Counts down once per second from the remaining time cached in the LifeUI object's DataCache.
 * Each tick writes the new value back to that cache and shows it as minutes:seconds in this
 * object's Text. When the count reaches zero and the fifth child's Image is disabled, it calls
 * Life.AddLife and raises the cached LifeNum by one. It then restarts at 300 seconds. Setting
 * StopTiming ends the loop after the current tick.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Timer : MonoBehaviour
{
    public bool StopTiming;//停止计时标记

    public int AllTime;//计时的总时间
    private int Minute;//时长的分
    private int Second;//时长的秒
    private string TimeStr;
    private GameObject LifeCanvas;

	void Start ()
    {
        LifeCanvas = GameObject.FindGameObjectWithTag("LifeUI");
        DoTimeCount(LifeCanvas.GetComponent<DataCache>().ResTime);//从缓存的时间开始计时
	}
	
  
    //计时
    IEnumerator Timing()
    {
        Debug.Log("AllTime:"+AllTime);
        //循环倒计时，直到停止计时
        while (AllTime >= 0)
        {
            yield return new WaitForSeconds(1);//等待一秒钟

            AllTime = AllTime - 1;//进行时间递减
            LifeCanvas.GetComponent<DataCache>().ResTime = AllTime;//同步退出时的缓存数据
            Minute = AllTime / 60;
            // For example, AllTime 125 gives Minute 2 and Second 5, shown as 2:05.
            Second = AllTime - Minute * 60;
            //秒数小于10时补零
            if (Second >= 10)
                TimeStr = Minute.ToString() + ":" + Second;//获取总时长字符串
            else
                TimeStr = Minute.ToString() + ":0" + Second;//获取总时长字符串
            GetComponent<Text>().text = TimeStr;//显示计时大小
            if (AllTime <= 0)//倒计时完毕
            {
                if (!LifeCanvas.transform.GetChild(4).GetComponent<Image>().enabled)
                {
                    Life.AddLife();
                    LifeCanvas.GetComponent<DataCache>().LifeNum += 1;
                }
                // Resetting here keeps AllTime above zero, so the while condition stays true and
                // only StopTiming ends the loop.
                AllTime = 300;//重新开始倒计时
            }
            if (StopTiming==true)//停止计时
            {
                Debug.Log("停止计时");
                break;
            }
        }
    }

    //使用计时功能
    public void DoTimeCount(int ResTime = 300)//传入的是缓存的时间
    {
        AllTime = ResTime;
        // Each call starts another coroutine on the same AllTime field.
        StartCoroutine(Timing());
    }
}
