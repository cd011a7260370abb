/*
 * Drives the camera this script is on. Start sets a fixed pose and field of view and makes sure a
 * SpecialEfects component exists. Each frame, a short single touch or a left mouse press sets
 * isClick on the rabbit component of the Player-tagged object. A single touch held stationary for
 * a second shakes the camera once, then drags it across the XZ plane through the StartMove
 * coroutine, clamped to a fixed area. Lifting the finger resets the hold. Two moving fingers
 * change the field of view by the change in their spacing, clamped to 39–80.
 */
using UnityEngine;
using System.Collections;

public class theInteractive : MonoBehaviour
{
    private Vector3 CameraPosition;//相机坐标
    private Quaternion CameraRotation;//相机角度
    private Vector3 CameraMove;//相机移动量

    private Vector3 CameraMoveLimit;//相机移动区域

    public float WhellSensitive = 10.0f;//滑轮灵敏度
    public float MoveSensitive = 15.0f;//按钮物体移动灵敏度
    private float TouchStayTime;//触屏的停留时间等于1秒钟内为物体移动，否则为摄像机移动

    public float FingerScaleSensitive = 0.06f;//手势灵敏度
    public float FingerMoveSenstive = 0.02f;//手势移动灵敏度

    private Vector2 OldPosition = new Vector2(0, 0);

    private bool isMove;//是否开启移动
    private bool isStartTiming;//是否开始计时

    private float OldDistance;//记录上一次的双指距离
    private float AddCount;//最新的双指距离和

    private SpecialEfects SE;
    private bool isVibrate=true;

    // Use this for initialization
    void Start()
    {

        CameraPosition = new Vector3(36.42f, 30.97f, 312.95f);//获取摄像机坐标
        CameraRotation = Quaternion.Euler(57.754f,179.656f,0);//获取摄像机角度
        transform.position = CameraPosition;
        transform.rotation = CameraRotation;
        //相机的视野范围-photo
        GetComponent<Camera>().fieldOfView = 58;

        //挂载特效脚本
        SE = GetComponent<SpecialEfects>() == null ? gameObject.AddComponent<SpecialEfects>() : GetComponent<SpecialEfects>();
    }

    // Update is called once per frame
    void Update()
    {
            //判断触摸数量，进行操作
            if (Input.touchCount == 1)//单击
            {
                if (Input.GetTouch(0).phase == TouchPhase.Stationary)
                {
                    // Only stationary frames add to the hold time; moving frames neither add to it
                    // nor reset it.
                    TouchStayTime += Time.deltaTime;
                }
                if (TouchStayTime < 1)
                {
                    // A release before the hold reaches one second counts as a tap.
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        GameObject.FindGameObjectWithTag("Player").GetComponent<rabbit>().isClick = true;
                    TouchStayTime = 0;
                    }
                }
                if (TouchStayTime >= 1)
                {
                //开启震动效果
                if (isVibrate)
                {
                    SE.Shake(gameObject, 0.3f, 0.5f);
                    // The flag limits the shake to once per hold and is set again on release.
                    isVibrate = false;
                }
               

                // A new StartMove coroutine starts on every frame of the hold, and each one acts
                // 0.3 seconds later on the touch state at that moment.
                StartCoroutine(StartMove());
                }
                if (TouchStayTime >= 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        TouchStayTime = 0;
                        // StartMove treats (0,0) as unset, so the next drag takes its start point
                        // afresh.
                        OldPosition = new Vector2(0, 0);

                    isVibrate = true;
                }
            }
            }
            if (Input.touchCount > 1)//多指操控
            {
                //当双指保持移动时,首先相机放缩值增加后放减
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    if (Input.GetTouch(1).phase == TouchPhase.Moved)
                    {
                        // Zero means no earlier frame of this pinch, so AddCount is only
                        // recomputed once a previous distance exists.
                        if (OldDistance > 0)
                        {
                            AddCount = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) - OldDistance;
                        }
                        OldDistance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
                        //相机的视野范围-photo
                        GetComponent<Camera>().fieldOfView -= AddCount * FingerScaleSensitive;
                        GetComponent<Camera>().fieldOfView = Mathf.Clamp(GetComponent<Camera>().fieldOfView, 39, 80);
                    }
                }
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(1).phase == TouchPhase.Ended)
                {
                    OldDistance = 0;
                }

            }

        // for PC

        if (Input.touchCount == 0 && Input.GetMouseButtonDown(0))
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<rabbit>().isClick = true;
        }
        }

    //控制移动的协程序
    IEnumerator StartMove()
    {
        yield return new WaitForSeconds(0.3f);

        // The check runs after the wait, so a finger that has lifted or stopped by then moves
        // nothing.
        if (TouchStayTime >= 1 && Input.GetTouch(0).phase == TouchPhase.Moved)//长按松开后不再移动
        {
            //单独指移动
            if (OldPosition == new Vector2(0, 0))
            {
                OldPosition = Input.GetTouch(0).position;
            }
            // Screen x maps to world x and screen y to world z; for example, a 50 pixel swipe at
            // 0.02 moves the camera 1 unit.
            transform.Translate(new Vector3(Input.GetTouch(0).position.x - OldPosition.x, 0, Input.GetTouch(0).position.y - OldPosition.y) * FingerMoveSenstive, Space.World);//通过滑动屏幕的值控制摄像机移动

            OldPosition = Input.GetTouch(0).position;
            //相机移动的范围控制
            CameraMoveLimit = transform.position;
            // Only x and z are clamped, and y keeps its Start height because the translation has
            // no y part.
            CameraMoveLimit.x = Mathf.Clamp(CameraMoveLimit.x, 26f, 52f);
            CameraMoveLimit.z = Mathf.Clamp(CameraMoveLimit.z, 280f, 315f);
            transform.position = CameraMoveLimit;//现实确定移动的范围控制

        }

    }

}
